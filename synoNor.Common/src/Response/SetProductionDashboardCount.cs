/*
 * Holds monthly production dashboard rows in one list. Each row is keyed by year and month number
 * with the month name, and carries melting, pouring, OK and rejected weights plus ratio and unit
 * figures as decimals.
 */
using System.Collections.Generic;

namespace synoNor.Common.Models.Response
{
    public class SetProductionDashboardCount
    {
        public List<ProductionDashboardCount> ProductionDashboardCount { get; set; }
    }
    public class ProductionDashboardCount
    {
        public long NameYear { get; set; }

        public int MonthInt { get; set; }
        public string NameMonth { get; set; }

        public decimal TotalMelting { get; set; }

        public decimal TotalPouring { get; set; }        

        public decimal OKWeight { get; set; }

        public decimal RejWt { get; set; }

        /// <summary>
        /// RejPer, RR, Yield and LossPer are stored as given; this class computes none of them from
        /// the other fields.
        /// </summary>
        public decimal RejPer { get; set; }

        public decimal Unit { get; set; }

        public decimal RR { get; set; }

        public decimal Yield { get; set; }
        
        public decimal LossPer { get; set; }
    }
}
