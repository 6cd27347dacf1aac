/*
 * Stores numbering parts: proforma and raw-material flags, prefix, separator and suffix strings,
 * and the DateTime from which they apply. The class holds these values and joins none of them.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetPrefixSuffixSeparator
    {
        public bool IsProforma { get; set; }
        public bool IsRawMaterial { get; set; }
        public string Prefix { get; set; }
        public string Separator { get; set; }
        public string Suffix { get; set; }
        public DateTime Applydate { get; set; }
    }
}
