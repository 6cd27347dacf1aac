/*
 * Request model for job order numbers, with customer, casting, process, supplier and item fields.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetJONo
    {
        public Guid customerID { get; set; }
        public DateTime joDateFrom { get; set; }
        public DateTime joDateTo { get; set; }
        /// <summary>
        /// jOID is an Int32 here, while SetJONo carries JOID as an Int64.
        /// </summary>
        public Int32 jOID { get; set; }
        public Guid castingID { get; set; }
        public string castingName { get; set; }
        public string plantIdString { get; set; }
        public int entityId { get; set; }
        public Guid processId { get; set; }
        public string reportType { get; set; }
        public Guid supplierId { get; set; }
        public Guid itemId { get; set; }
        /// <summary>
        /// A second date range beside joDateFrom and joDateTo. The two pairs are set independently.
        /// </summary>
        public DateTime dateFrom { get; set; }
        public DateTime dateTo { get; set; }
    }
}
