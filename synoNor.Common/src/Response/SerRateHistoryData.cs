/*
 * Holds one applied rate for a set and a customer, with its currency as text and its apply date.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SerRateHistoryData
    {
        public string CustomerName { get; set; }
        public String SetName { get; set; }
        public string SetCode { get; set; }
        public Guid SetId { get; set; }
        public float Rate { get; set; }
        public string Currency { get; set; }
        public DateTime ApplyDate { get; set; }
        public Guid CustomerId { get; set; }
    }
}
