/*
 * Holds the fields of a casting master record, its ids, code, name, metal, customer, drawing,
 * weights, specification and quantity, plus a SearchText filter.
 */
using System;

namespace DAL.Models.Request
{
    public partial class CastingMasterRequestContext
    {
        public Guid CastingId { get; set; }
        public Guid PartId { get; set; }
        public Guid ComponentId { get; set; }
        public string CastingCode { get; set; }
        public string CastingName { get; set; }
        public long MetalId { get; set; }
        public string MetalType { get; set; }
        public Guid CustomerId { get; set; }
        public string DrawingNo { get; set; }
        /// <summary>
        /// Weights and quantity are decimal, so decimal fractions are kept exactly rather than as
        /// binary approximations.
        /// </summary>
        public decimal GrossWeight { get; set; }
        public decimal NetWeight { get; set; }
        public string Specification { get; set; }
        public decimal Quantity { get; set; }
        public string SearchText { get; set; }
        public int EntityId { get; set; }
        /// <summary>
        /// PlantId is an int here, where several other request classes carry it as a string.
        /// </summary>
        public int PlantId { get; set; }
        public int UserId { get; set; }
    }
}
