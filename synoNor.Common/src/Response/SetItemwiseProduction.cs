/*
 * Item-wise production row for one casting, holding its metal, produced quantity and weight,
 * per-piece weight, rejected quantity and weight, and a file path; System is imported for the Guid
 * CastingId.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetItemwiseProduction
    {
        public long RowNo { get; set; }
        public string CastingCode { get; set; }
        public string CastingName { get; set; }
        public int MetalId { get; set; }
        public string MetalName { get; set; }
        public long TotalQty { get; set; }
        public decimal TotalWeight { get; set; }
        public decimal PerPcWeight { get; set; }
        public long RejQty { get; set; }
        public decimal Weight { get; set; }
        public Guid CastingId { get; set; }
        public string FilePath { get; set; }
    }
}
