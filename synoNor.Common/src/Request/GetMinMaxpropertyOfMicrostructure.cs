/*
 * Request model for minimum and maximum microstructure properties by metal and casting.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetMinMaxpropertyOfMicrostructure
    {
        public int metalId { get; set; }
        public Guid castingId { get; set; }
        public bool isCasting { get; set; }
    }
}
