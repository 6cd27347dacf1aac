/*
 * Casting master shapes: a flat casting row, a casting with nested lists of per-metal details,
 * customers and images, and two small ID-and-code pairs. SetCastingMetalDetail is the only type
 * here whose constructor prepares its lists, so consumers can add to them straight away.
 */
using System;
using System.Collections.Generic;

namespace synoNor.Common.Models.Response
{
    /// <summary>
    /// Flat casting row with weights as doubles; IsSelected is an int flag, and Weight is a
    /// separate double from the named weights.
    /// </summary>
    public class SetCastingDetail
    {
        public Guid CastingId { get; set; }
        public string CastingName { get; set; }
        public string castingNameCode { get; set; }
        public string CastingCode { get; set; }
        public string DrawingNo { get; set; }
        public double CastingNetWeight { get; set; }
        public double GrossWeight { get; set; }
        public double AfterMachiningWeight { get; set; }
        public double RoughMachiningWeight { get; set; }
        public int IsSelected { get; set; }
        public double Weight { get; set; }
        public long Stock { get; set; }
    }
    public class SetCastingMetalDetail
    {
        /// <summary>
        /// Starting each list empty lets callers append or iterate without null checks, though a
        /// setter can still replace a list with null.
        /// </summary>
        public SetCastingMetalDetail()
        {
            MetalDetails = new List<MetalDetail>();
            CustomerDetails = new List<CustomerDetail>();
            CastingImages = new List<CastingImage>();
        }
        public Guid CastingId { get; set; }
        public string CastingName { get; set; }
        public string CastingCode { get; set; }
        public string OtherName { get; set; }
        public Guid PatternId { get; set; }
        public string PatternCode { get; set; }
        public List<MetalDetail> MetalDetails { get; set; }
        public List<CustomerDetail> CustomerDetails { get; set; }
        public List<CastingImage> CastingImages { get; set; }
    }
    /// <summary>
    /// Per-metal row for one casting with weights and yield as doubles, drawing references as
    /// strings and SafetyStock as a long.
    /// </summary>
    public class MetalDetail
    {
        public Guid CastingId { get; set; }
        public long MetalId { get; set; }
        public double CastingNetWeight { get; set; }
        public double GrossWeight { get; set; }
        public double AfterMachiningWeight { get; set; }
        public double RoughMachiningWeight { get; set; }
        public string RoughMachineDrawing { get; set; }
        public string FullMachineDrawing { get; set; }
        public double Yeild { get; set; }
        public long SafetyStock { get; set; }
        public string MetalName { get; set; }
        public string CastingDwgNo { get; set; }
    }
    /// <summary>
    /// Links a pattern to a customer and holds no casting ID, so this type reaches a casting only
    /// through PatternId.
    /// </summary>
    public class CustomerDetail
    {
        public Guid PatternId { get; set; }
        public Guid CustomerId { get; set; }
        public string CustomerName { get; set; }
    }
    public class CastingImage
    {
        public string FilePath { get; set; }
        public string DownloadableUrl { get; set; }
    }
    /// <summary>
    /// This type and the one below each carry a casting GUID with its code; only
    /// CastingNameCastingCode adds the name.
    /// </summary>
    public class SetCastingConvertPart
    {
        public Guid CastingId { get; set; }
        public string CastingCode { get; set; }
    }
    public class CastingNameCastingCode
    {
        public Guid CastingId { get; set; }
        public string CastingName { get; set; }
        public string CastingCode { get; set; }
    }
}
