/*
 * Request model for an in-house costing report, carrying a date range, rate type, metal and
 * casting fields, and costing switches.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetFetchInhouseCostingReport
    {
        /// <summary>
        /// Holds the same fields as GetInhouseCostingReport under different names: para matches
        /// Parameter, and plantId matches PlantIdString.
        /// </summary>
        public int para { get; set; }
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        public string rateType { get; set; }
        public int metalID { get; set; }
        public Guid castingID { get; set; }
        public string metalName { get; set; }
        public string metalGroup { get; set; }
        public bool isInwardBatchWise { get; set; }
        public bool isFoundryReturnCostAuto { get; set; }
        public int entityID { get; set; }
        public string plantId { get; set; }
        public int pageType { get; set; }
        public int IsPOPlantWiseUser { get; set; }

    }
}
