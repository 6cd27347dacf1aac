/*
 * Holds rows of casting rate history per customer and metal, a shorter per-date rate row, and a
 * query that names a casting, a customer, a metal and a date range.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class CastingRateHistory
    {
        public long SrNo { get; set; }
        public string CastingName { get; set; }
        public string CustomerName { get; set; }
        public int CastingCode { get; set; }
        public string MetalName { get; set; }
        public double Rate { get; set; }
        public double MachiningRate { get; set; }
        public double Currency { get; set; }
        public DateTime EffectiveDate { get; set; } 
    }


    public class CastingSubRateHistory
    {
        public long SrNo { get; set; }
        public double Rate { get; set; }
        public double MachiningRate { get; set; }
        public  DateTime EffectiveDate { get; set; }
    }

    public class CastingRateSub
    {
        public Guid CastingId { get; set; }
        public Guid CustomerId { get; set; }
        public int MetalID { get; set; }
        /// <summary>
        /// FromDate and ToDate are plain DateTime values with no check that FromDate comes first;
        /// if unset, each is DateTime.MinValue.
        /// </summary>
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
    }
}
