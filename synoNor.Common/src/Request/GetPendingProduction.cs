/*
 * Carries the wide set of filters and switches for a pending production request. Every member is a
 * settable property with no logic, so unset ones keep C# defaults.
 */
using System;

namespace synoNor.Common.Models.Request
{

    public class GetPendingProduction
    {
        #region Public Properties

        public bool isOrderWise { get; set; }
        public bool orderWisePouring { get; set; }
        public Guid dieId { get; set; }
        public Guid castingId { get; set; }
        /// <summary>
        /// metalId is numeric while metalType is free text; the two travel side by side.
        /// </summary>
        public int metalId { get; set; }
        public string metalType { get; set; }
        public string orderNo { get; set; }
        public string castingName { get; set; }
        public Guid customerId { get; set; }
        public Guid patternId { get; set; }
        public Guid moldlineId { get; set; }
        public Guid customerOrderId { get; set; }
        public int priority { get; set; }
        public int sandTypeId { get; set; }
        public int core { get; set; }
        public bool availPattern { get; set; }
        public bool active { get; set; }
        public bool includeSaftyStock { get; set; }
        public int entityId { get; set; }
        public string plantId { get; set; }
        public bool IsExcessReport { get; set; }
        public bool ShowAll { get; set; }
        public bool excludeScheduleOrder { get; set; }
        public bool isCustomerWiseGrouping { get; set; }
        public bool excludePendingQty { get; set; }
        /// <summary>
        /// StartDate is nullable and so stays null when not set, whereas EndDate is a plain
        /// DateTime and falls back to DateTime.MinValue.
        /// </summary>
        public DateTime? StartDate { get; set; }
        public DateTime EndDate { get; set; }
        /// <summary>
        /// parameter is a bare int with no meaning fixed in this type.
        /// </summary>
        public int parameter { get; set; }
        public bool OrderApprovalRequire { get; set; }
        public bool MoldPlanAuto { get; set; }

        /// <summary>
        /// includePreviousDayPlanning and PatternTypeId behave like the rest: false and 0 when
        /// omitted.
        /// </summary>
        public bool includePreviousDayPlanning { get; set; }
        public int PatternTypeId { get; set; }

        #endregion
    }
}
