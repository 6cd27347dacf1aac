using System;

namespace DAL.Models.Request
{
    /// <summary>
    /// Filters and paging of the molding rejection register, and the mold assembly (cavity) row
    /// that InsertAssemblyDetail stores and DeleteCavityDetails removes.
    /// </summary>
    public partial class MoldingRegisterRegisterRequestContext
    {
        public int EntityId { get; set; }
        public string PlantId { get; set; }
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        public Guid? CastingId { get; set; }
        public Guid? PatternId { get; set; }
        public int SandTypeId { get; set; }
        public Guid MoldingEntryId { get; set; }
        public string HeatCode { get; set; }
        public long AssemblyId { get; set; }
        public int Cavity { get; set; }
        public int AssembledQty { get; set; }
        public int RejectedQty { get; set; }
        public long ReasonId { get; set; }
        public string Remarks { get; set; }
        public int UserId { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
    }
}
