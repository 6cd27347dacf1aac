/*
 * Holds an entity id and a DateFrom to DateTo range.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetChalanNo
    {
        public int entityId { get; set; }
        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }
    }
}
