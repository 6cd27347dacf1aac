/*
 * Adds the members that the pouring actions share: entity, plant and casting keys, switches for
 * the calculation, display texts for weights and losses, and the BOQ and batch-stock tables. Some
 * keys also appear as text, with CastingidString beside CastingId and MetalIDString beside
 * MetalId, and these are separate members.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAL.Models.Request
{
    /// <summary>
    /// The pouring entry's state: request values, the weights and losses worked out for display, and the batch-stock tables of the consumption.
    /// </summary>
    public partial class PouringRequestContext
    {
        public int EntityId { get; set; }
        public long PlantId { get; set; }
        public long PatternCastingPlantId { get; set; }
        public long BatchId { get; set; }
        public Guid CastingId { get; set; }
        public long MetalId { get; set; }
        public string DieCode { get; set; }
        public Guid PurchaseItemId { get; set; }
        public Guid ReferenceID { get; set; }
        public string FORMNAME { get; set; }
        public string Chargename { get; set; }
        public string CastingidString { get; set; }
        public string MetalIDString { get; set; }
        public bool PassOut { get; set; }
        public double ValueRR { get; set; }
        public bool Isupdated { get; set; }
        public bool SeparateFoundry { get; set; }
        public bool LossActorFix { get; set; }
        public bool IsFirstFifo { get; set; }
        /// <summary>
        /// The lnk members and lblper are strings, so the weights and losses they show are
        /// formatted text, not numbers to compute with.
        /// </summary>
        public string lnkGrossWt { get; set; }
        public string lnkNetWt { get; set; }
        public string lnkTotalPour { get; set; }
        public string lnkLoss { get; set; }
        public string lnkRR { get; set; }
        public string lblper { get; set; }
        public bool BOQInsertOrEdit { get; set; }
        public bool REASSIGNSTOCK { get; set; }
        public int RowIndex { get; set; }
        public DataTable DTBOQ { get; set; }
        public DataTable DTBATCHWISESTOCK { get; set; }
        /// <summary>
        /// Maps a string key to a DataTable. With the default comparer the keys are case-sensitive,
        /// and reading a missing key through the indexer throws KeyNotFoundException, so
        /// TryGetValue fits lookups that may miss.
        /// </summary>
        public Dictionary<string, DataTable> DTBATCHSTOCKCACHE { get; set; }
    }
}
