/*
 * Pairs an Int64 metal id with its metal name.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class SetMetalNameOfCasting
    {
        public Int64 MetalId { get; set; }
        public string MetalName { get; set; }
    }
}
