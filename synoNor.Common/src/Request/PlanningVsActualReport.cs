/*
 * Holds a filter for the planning versus actual report and a row type with plan and actual
 * quantities per casting and metal.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetPlanningVsActualReport
    {
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public bool Active { get; set; }
        public Guid CastingID { get; set; }
        public long MetalID { get; set; }
        public string CastingName { get; set; }

        public int EntityID { get; set; }
        public string PlantId { get; set; }
        /// <summary>
        /// IsApp is an int, not a bool, so it can carry more than two values.
        /// </summary>
        public int IsApp { get; set; }
    }

    public class SetPlanningVsActualReport
    {
        public long SrNo { get; set; }
        /// <summary>
        /// Plandate is text rather than DateTime. PlanQty and ActualQty are whole-number longs, so
        /// a difference such as 120 - 95 = 25 stays exact.
        /// </summary>
        public string Plandate { get; set; } 
        public long PlanQty { get; set; }
        public string CastingCode { get; set; }
        public string CastingName { get; set; }
        public string MetalName { get; set; }
        public long ActualQty { get; set; }
        public string MetalType { get; set; }
        public string NameOfOrganization { get; set; } // Plants
        public int C1 { get; set; } // PageCount
        public string CustomerName { get; set; }
    }
}
