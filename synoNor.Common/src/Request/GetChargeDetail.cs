/*
 * Request model for charge detail, keyed by metal, charge name, plan master and batch.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetChargeDetail
    {
        public int initialLoad { get; set; }
        public Int64 MetalId { get; set; }
        public String ChargeName { get; set; }
        public int PlanMasterID { get; set; }
        /// <summary>
        /// PlantId is an int here, not the string used by most of these request models.
        /// </summary>
        public int PlantId { get; set; }
        public int CM { get; set; }
        public int EntityId { get; set; }
        public Int64 BatchId { get; set; }
    }
}
