/*
 * Request model for an investment casting report, keyed by casting, with a plant string and an
 * order-number print switch.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetInvestmentCastingReport
    {
        public Guid castingID { get; set; }
        public string PlantIdString { get; set; }
        public Boolean printOrderNo { get; set; }
    }
}
