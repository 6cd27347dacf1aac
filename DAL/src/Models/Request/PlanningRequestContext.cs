using System;
using System.Data;

namespace Dal.Models.Request
{
    /// <summary>
    /// Filters of the mold and core planning screens and reports, the planning reason that the
    /// reason master stores, and the plan rows CheckPlanningDifferences compares.
    /// </summary>
    public partial class PlanningRequestContext
    {
        public int ENTITYID { get; set; }
        public string PLANTID { get; set; }
        public DateTime? FROMDATE { get; set; }
        public DateTime? TODATE { get; set; }
        public DateTime? PLANDATE { get; set; }
        public int PLAN_TYPE { get; set; }
        public long PLANMASTERID { get; set; }
        public Guid? CASTINGID { get; set; }
        public long PLANNINGREASONID { get; set; }
        public string REASONNAME { get; set; }
        public string SEARCHTEXT { get; set; }
        public int USERID { get; set; }
        public DataTable DTPLANNINGDETAILS { get; set; }
    }
}
