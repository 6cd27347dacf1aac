/*
 * Request model for an in-house costing report using PascalCase names. Its fields match
 * GetFetchInhouseCostingReport one for one.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetInhouseCostingReport
    {
        public int Parameter { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        /// <summary>
        /// RateType is a string. The metal is given both by MetalID and by the MetalName and
        /// MetalGroup strings.
        /// </summary>
        public string RateType { get; set; }
        public int MetalID { get; set; }
        public Guid CastingID { get; set; }
        public string MetalName { get; set; }
        public string MetalGroup { get; set; }
        public bool IsInwardBatchWise { get; set; }
        public bool IsFoundryReturnCostAuto { get; set; }
        public int EntityID { get; set; }
        public string PlantIdString { get; set; }
        public int PageType { get; set; }
        public int IsPOPlantWiseUser { get; set; }
    }
}
