/*
 * Holds a single casting GUID and nothing else.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetIsPOPlantWiseUser
    {
        public Guid CastingId { get; set; }
    }
}
