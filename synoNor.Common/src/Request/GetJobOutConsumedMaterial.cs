/*
 * Request model for job-out consumed material over a date range, with supplier, job order and item
 * fields.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetJobOutConsumedMaterial
    {
        public string plantId { get; set; }
        public int entityId { get; set; }
        public Guid supplierId { get; set; }
        /// <summary>
        /// The job order is carried twice: as this int joId and as the Guid JOBOrderID below.
        /// </summary>
        public int joId { get; set; }
        public Guid itemId { get; set; }
        public DateTime dateFrom { get; set; }
        public DateTime dateTo { get; set; }
        public Guid JOBOrderID { get; set; }
        public string PageName { get; set; }
    }
}
