/*
 * Allowed microstructure ranges for one grade property, tied to a casting and a metal. Each
 * measure comes as a _Min and _Max pair, and every bound is a string. A range check must parse
 * both bounds and the measured value before comparing, because compared as text "9" ranks above
 * "10". A null or empty bound cannot be parsed and needs separate handling by the caller.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetMinMaxpropertyOfMicrostructure
    {
        public long GradePropertyId { get; set; }
        public Guid CastingId { get; set; }
        public long MetalId { get; set; }
        public string MS_Nodularity_Min { get; set; }
        public string MS_Nodularity_Max { get; set; }
        public string MS_Perlite_Min { get; set; }
        public string MS_Perlite_Max { get; set; }
        public string MS_Ferrite_Min { get; set; }
        public string MS_Ferrite_Max { get; set; }
        public string MS_Nodule_Count_Min { get; set; }
        public string MS_Nodule_Count_Max { get; set; }
        public string MS_NodulePerMMSquare_Min { get; set; }
        public string MS_NodulePerMMSquare_Max { get; set; }
        public string MS_M6_Min { get; set; }
        public string MS_M6_Max { get; set; }
        public string MS_M7_Min { get; set; }
        public string MS_M7_Max { get; set; }
        public string MS_M8_Min { get; set; }
        public string MS_M8_Max { get; set; }
        public string MS_M9_Min { get; set; }
        public string MS_M9_Max { get; set; }
        public string MS_M10_Min { get; set; }
        public string MS_M10_Max { get; set; }
    }
}
