/*
 * Holds die name, code and Guid with entity and plant text as lookup filters.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetDieCodeDieName
    {
        public string dieName { get; set; }
        public string dieCode { get; set; }
        public Guid dieId { get; set; }
        public int entityId { get; set; }
        public string plantIdString { get; set; }
    }
}
