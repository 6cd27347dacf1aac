/*
 * Adds CastingId and a plant id kept as text to HeatNumber.
 */
using System;

namespace DAL.Models
{
    public partial class HeatNumber
    {
        public Guid CastingId { get; set; }
        public string PlantId { get; set; }
    }
}
