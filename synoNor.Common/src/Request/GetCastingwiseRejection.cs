/*
 * Request model for casting-wise rejection data over a date range, with casting, customer,
 * component, mold line, heat code and batch fields.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetCastingwiseRejection
    {
        public int EntityId { get; set; }
        public Guid CastingId { get; set; }
        public Guid CustomerId { get; set; }
        public Guid ComponentId { get; set; }
        public int MetalId { get; set; }
        public string CastingName { get; set; }
        /// <summary>
        /// flagReasonGroup and flagoperatorGroup are independent, so both may be true at once.
        /// </summary>
        public bool flagReasonGroup { get; set; }
        public bool flagoperatorGroup { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string MetalType { get; set; }
        public string PlantId { get; set; }        
        /// <summary>
        /// A separate switch that sits beside the HeatCode and BatchId fields below.
        /// </summary>
        public bool isHeatWiseDetail { get; set; }
        public Guid MoldLineId { get; set; }
        public string HeatCode { get; set; }
        public int BatchId { get; set; }
    }
}
