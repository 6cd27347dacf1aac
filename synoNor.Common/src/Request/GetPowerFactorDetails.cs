/*
 * Selects power factor readings for one meter over a date range.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetPowerFactorDetails
    {
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public int MeterId { get; set; }
    }
}
