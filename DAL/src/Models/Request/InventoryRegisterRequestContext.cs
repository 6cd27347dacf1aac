/*
 * Plain settable values with no checks; when unset, each Guid filter reads as Guid.Empty and each
 * bool as false.
 */
using System;

namespace DAL.Models.Request
{
    /// <summary>
    /// Filters of the core and mould inventory.
    /// </summary>
    public partial class InventoryRegisterRequestContext
    {
        public Guid PatternId { get; set; }
        public Guid CastingId { get; set; }
        public string CastingName { get; set; }
        public bool IncludeZero { get; set; }
        public int EntityId { get; set; }
        public bool UsedForProduction { get; set; }
        public Guid CoreId { get; set; }
        /// <summary>
        /// This is held as a string, not a number.
        /// </summary>
        public string PlantId { get; set; }
        public bool ProcessEntryStartFromMolding { get; set; }
        /// <summary>
        /// This is a Guid here, while InterplantMoldInwardRequestContext types SandTypeId as an
        /// int.
        /// </summary>
        public Guid SandTypeId { get; set; }
        public Guid MoldingTypeId { get; set; }
    }
}
