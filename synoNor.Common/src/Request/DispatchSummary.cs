/*
 * Defines property-only dispatch shapes: a detail-report filter, a paged record query, a
 * slip-number range query, a slip-number lookup and a slip-number/dispatch pair. None of them has
 * logic or initializers. Every unset Guid is therefore Guid.Empty, every unset DateTime is
 * DateTime.MinValue, numbers are zero and strings are null.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetDispatchDetailReport
    {
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        public bool active { get; set; }
        public Guid castingId { get; set; }
        public Guid customerId { get; set; }
        public int dispatchId { get; set; }
        public string castingName { get; set; }
        public int entityId { get; set; }
        public string plantId { get; set; }
        public int condOfSupply { get; set; }
        public string itemName { get; set; }
        public int SeriesId { get; set; }
        public bool ExcludeZeroValues { get; set; }
    }

    /// <summary>
    /// The paging inputs pageNumber, pageSize and initialLoad default to zero when the caller omits
    /// them, and nothing here bounds them.
    /// </summary>
    public class GetDispatchRecords
    {
        public int initialLoad { get; set; }
        public int pageNumber { get; set; }
        public int pageSize { get; set; }
        public Guid customerId { get; set; }
        public Guid castingId { get; set; }
        public int dispatchId { get; set; }
        public string challanNo { get; set; }
        public string castingName { get; set; }
        public int seriesId { get; set; }
        public DateTime dateFrom { get; set; }
        public DateTime dateTo { get; set; }
        public bool isExport { get; set; }
        public bool isCustomerCode { get; set; }
        public int entityId { get; set; }
        public string plantIdString { get; set; }
        public string PageName { get; set; }
        public bool isCancel { get; set; }
        public int condOfSupply { get; set; }
        public Guid purchaseItemId { get; set; }
        public string itemName { get; set; }
        /// <summary>
        /// isProforma is an int, unlike the bool flags isExport and isCancel, so it can carry more
        /// values than true or false.
        /// </summary>
        public int isProforma { get; set; }
        public int accessType { get; set; }
        public int userId { get; set; }
    }

    public class GetDispatchSlipNo
    {
        public int entityID { get; set; }
        public string pageName { get; set; }
        public string plantId { get; set; }
        public DateTime dateFrom { get; set; }
        public DateTime dateTo { get; set; }
        public bool IsExport { get; set; }
        /// <summary>
        /// ISProforma is likewise an int, while IsExport is a bool.
        /// </summary>
        public int ISProforma { get; set; }
    }
    public class GetDispatchSlipNumber
    {
        public int entityId { get; set; }
        public string plantId { get; set; }
    }

    public class SetDispatchSlipNumber
    {
        public string Dispatchslipno { get; set; }
        /// <summary>
        /// DispatchID is a long while the query classes hold dispatchId as an int, so copying it
        /// back into them needs an explicit narrowing cast.
        /// </summary>
        public long DispatchID { get; set; }
    }
}
