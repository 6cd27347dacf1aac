using System;

namespace DAL.Models.Request
{
    /// <summary>
    /// Filters of the job return register for castings, and the job return its detail and edit-log calls act on.
    /// </summary>
    public partial class JobReturnForCastingRRequestContext
    {
        public int pageNumber { get; set; }
        public int pageSize { get; set; }
        public int initialLoad { get; set; }
        public Guid castingId { get; set; }
        public Guid supplierId { get; set; }
        public Guid processId { get; set; }
        public long jrId { get; set; }
        public long joId { get; set; }
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        public int entityId { get; set; }
        public string plantId { get; set; }
        public int SeriesId { get; set; }
        public long batchId { get; set; }
        public string HeatCode { get; set; }
        public int withOutHeat { get; set; }
        public int itcTable { get; set; }
        public string pageName { get; set; }
        public int isPending { get; set; }
        public int pageType { get; set; }
    }
}
