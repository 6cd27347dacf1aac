/*
 * Request model for a casting's metal name, by casting Guid or name and by metal id.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetMetalNameOfCasting
    {
        public Guid castingId { get; set; }
        public int metalId { get; set; }
        public bool withoutProductionGrade { get; set; }

        public String castingName { get; set; }
    }
}
