/*
 * Holds one chart point: a DateTime and its double delivered amount.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetSalesAnalysisChart
    {
        public DateTime Date { get; set; }
        public double TotalDeliverdAmount { get; set; }
    }
}
