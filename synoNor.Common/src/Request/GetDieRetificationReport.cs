/*
 * Filter for the die report: a die Guid, a die name and an entity number.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetDieRetificationReport
    {
        public Guid dieId { get; set; }
        public string dieName { get; set; }
        public int entityID { get; set; }
    }
}
