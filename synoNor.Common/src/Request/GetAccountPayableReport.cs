/*
 * Request model for an account payable report, carrying a date range, a customer Guid, three
 * due-state flags, entity, plant and creator.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetAccountPayableReport
    {
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        public Guid customerId { get; set; }
        /// <summary>
        /// all, due and overDue are separate bools, so any combination can be sent, including none
        /// set.
        /// </summary>
        public bool all { get; set; }
        public bool due { get; set; }
        public bool overDue { get; set; }
        public int entityId { get; set; }
        public string plantId { get; set; }
        public String CreatedBy { get; set; }
    }
}
