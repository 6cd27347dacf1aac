/*
 * Models castings with their per-metal weights, drawings and safety stock. It also has a
 * company-scoped request that wraps a list of castings, and a metal lookup pair.
 */
using System;
using System.Collections.Generic;

namespace synoNor.Common.Models.Response
{
    /// <summary>
    /// Adds no members, so it has exactly Casting's fields and constructor behavior, including the
    /// empty metal list.
    /// </summary>
    public class SetCasting : Casting
    {
    }
    public class RequestCastingMetal
    {
        public string CompanyName { get; set; }
        public List<Casting> Castings { get; set; }
    }
    public class Casting
    {
        /// <summary>
        /// Starts CastingMetals as an empty list so callers can add metals at once; the setter can
        /// still replace it with null.
        /// </summary>
        public Casting()
        {
            CastingMetals = new List<CastingMetal>();
        }
        public Guid CastingId { get; set; }
        public string CastingName { get; set; }
        public string CastingCode { get; set; }
        public string PatternCode { get; set; }
        public string OtherName { get; set; }
        public List<CastingMetal> CastingMetals { get; set; }
    }
    public class CastingMetal
    {
        /// <summary>
        /// Repeats the owning casting's id, and nothing here keeps it equal to the parent's
        /// CastingId.
        /// </summary>
        public Guid CastingId { get; set; }
        public string MetalName { get; set; }
        public double GrossWeight { get; set; }
        public double NetWeight { get; set; }
        public double InvoiceWeight { get; set; }
        public double RoughMachiningWeight { get; set; }
        public double AfterMachiningWeight { get; set; }
        public string CastingDwgNo { get; set; }
        public string RoughMachineDrawing { get; set; }
        public string FullMachineDrawing { get; set; }
        public long SafetyStock { get; set; }
    }
    public class MetalLookup
    {
        public long MetalId { get; set; }
        public string MetalName { get; set; }
    }
}
