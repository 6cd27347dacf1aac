/*
 * Holds one historical rate with its unit of measure, currency text and date.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetRateSubHistoryData
    {
        public double Rate { get; set; }
        public string UOM { get; set; }
        public string Currency { get; set; }
        public DateTime Date { get; set; }
    }
}
