/*
 * Plain settable values with no checks. They cover register filters (dates, casting, supplier,
 * process, status), paging (pageNumber, pageSize, initialLoad) and the ids of one job-out and its
 * links (joId, poId, bomId, batchId, seriesId).
 */
using System;

namespace DAL.Models.Request
{
    /// <summary>
    /// Filters of the job-out register, its lookups and the job-out its challan, e-way and edit-log calls act on.
    /// </summary>
    public partial class JobOutCastingRRequestContext
    {
        public int entityId { get; set; }
        public string plantId { get; set; }
        public string customerFlag { get; set; }
        public bool codeOrName { get; set; }
        public int IsAllCustomers { get; set; }
        public int ifActive { get; set; }
        public int pageType { get; set; }
        public int isPending { get; set; }
        public string PageName { get; set; }
        public string Type { get; set; }
        public int pageNumber { get; set; }
        public int pageSize { get; set; }
        public int initialLoad { get; set; }
        public Guid castingId { get; set; }
        public Guid SupplierID { get; set; }
        public Guid processId { get; set; }
        /// <summary>
        /// startDate and endDate are not nullable, so an unset range reads as DateTime.MinValue for
        /// both.
        /// </summary>
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        public int jobOutStatus { get; set; }
        public bool showAll { get; set; }
        public int giPage { get; set; }
        public long seriesId { get; set; }
        /// <summary>
        /// This is a Guid, whereas poId, seriesId and batchId are longs and bomId is an int.
        /// </summary>
        public Guid itemId { get; set; }
        public int bomId { get; set; }
        public long poId { get; set; }
        /// <summary>
        /// This is an int, while showAll, codeOrName and isCastCodeEnable are bools.
        /// </summary>
        public int IsCancel { get; set; }
        public long batchId { get; set; }
        public string HeatCode { get; set; }
        public long joId { get; set; }
        public bool isCastCodeEnable { get; set; }
        public int parameter { get; set; }
    }
}
