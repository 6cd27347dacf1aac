/*
 * Request model for a machine shop report over a date range, with casting, operator, machine and
 * customer fields.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetMachineShopReport
    {
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        public Guid castingId { get; set; }
        /// <summary>
        /// operatorId is an int, while the other filters in this class are Guids.
        /// </summary>
        public int operatorId { get; set; }
        public Guid machineId { get; set; }
        public Guid customerId { get; set; }
        public int entityId { get; set; }
        public string plantIdString { get; set; }
    }
}
