/*
 * Groups the keys, search text, date range, plant and paging that a production register request
 * carries. Every member is a plain settable property with no logic.
 */
using System;

namespace DAL.Models.Request
{
    public partial class ProductionRegisterRequestContext
    {
        public Guid EntryId { get; set; }
        public Guid DieId { get; set; }
        public Guid CastingId { get; set; }
        public int MetalId { get; set; }
        public long BatchId { get; set; }
        public string SearchText { get; set; }
        /// <summary>
        /// DateFrom and DateTo are non-nullable, so an unset bound reads as DateTime.MinValue
        /// rather than null.
        /// </summary>
        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }
        public int EntityId { get; set; }
        public string PlantId { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
        public int UserId { get; set; }
    }
}
