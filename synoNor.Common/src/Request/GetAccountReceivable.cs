/*
 * Holds account receivable filters: a date range, customer Guid, entity, plant text and three
 * switches named all, due and overDue, each false unless set.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetAccountReceivable
    {
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        public Guid customerId { get; set; }
        public bool all { get; set; }
        public bool due { get; set; }
        public bool overDue { get; set; }
        public int entityId { get; set; }
        public string plantId { get; set; }

    }
}
