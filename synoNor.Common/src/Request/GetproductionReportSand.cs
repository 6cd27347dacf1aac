/*
 * Bundles paging and many filters for a sand production report request as plain properties with no
 * logic.
 */
using System;

namespace synoNor.Common.Models.Request
{
    #region Method : GetproductionReportSand

    /// <summary>
    /// Get productionReportSand List.
    /// </summary>
    public class GetproductionReportSand
    {
        #region Public Properties
        /// <summary>
        /// pageNumber, pageSize and initialLoad are ints with no bounds set here; all three are 0
        /// if omitted.
        /// </summary>
        public int pageNumber { get; set; }
        public int pageSize { get; set; }
        public int initialLoad { get; set; }
        /// <summary>
        /// startDate and endDate are non-nullable, so an unset bound reads as DateTime.MinValue.
        /// </summary>
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        public Guid dieId { get; set; }
        public Guid castingId { get; set; }
        public int operatorId { get; set; }
        public int metalId { get; set; }
        public int batchId { get; set; }
        public string furnace { get; set; }
        public string shift { get; set; }
        public string heatCode { get; set; }
        public string customerCode { get; set; }
        public string metalType { get; set; }
        public string castingName { get; set; }
        public Guid customerId { get; set; }
        public Guid moldlineId { get; set; }
        public int entityId { get; set; }
        public string plantId { get; set; }
        /// <summary>
        /// IsWithheatProperty is an int, while NonCoreCasting is a bool.
        /// </summary>
        public int IsWithheatProperty { get; set; }
        public bool NonCoreCasting { get; set; }

        #endregion //Public Properties
    }

    #endregion //Method : GetproductionReportSand
}
