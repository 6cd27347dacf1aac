/*
 * Pairs a metal name with its Int64 metal id.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class SetMetalName
    {
        public string MetalName { get; set; }
        public Int64 MetalID { get; set; }
    }
}
