/*
 * Request model for a job work payment report over a date range, with casting, customer, job and
 * process fields.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetJobWorkPaymentReport
    {
        /// <summary>
        /// SrNo and jobId are Int64, while JONO carries the job order number as text.
        /// </summary>
        public Int64 SrNo { get; set; }
        public DateTime startDate { get; set; }
        public string JONO { get; set; }
        public DateTime endDate { get; set; }
        public Guid castingId { get; set; }
        public Guid customerId { get; set; }
        public Int64 jobId { get; set; }
        public string castingName { get; set; }
        public int entityId { get; set; }
        public string plantId { get; set; }
        public Guid processId { get; set; }
    }
}
