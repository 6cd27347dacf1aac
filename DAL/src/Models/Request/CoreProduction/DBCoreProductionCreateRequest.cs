using System;

namespace DAL.Models.Request.CoreProduction
{
    /// <summary>
    /// A core production entry as the data layer stores it; the core rows, sand wastage, planning
    /// reasons and helpers travel as the XML documents the service serialises.
    /// </summary>
    public partial class DBCoreProductionCreateRequest
    {
        public int EntityId { get; set; }
        public string EntryNo { get; set; }
        public string CoreName { get; set; }
        public DateTime CoreDate { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public Guid CastingId { get; set; }
        public int CoreMakerId { get; set; }
        public int SandTypeId { get; set; }
        public Guid CoreBoxId { get; set; }
        public int CoreShiftId { get; set; }
        public Guid MachineId { get; set; }
        public int CoreProductionType { get; set; }
        public double ApproxConsumedSandWeight { get; set; }
        public decimal NewSandWeight { get; set; }
        public int ShotsNumber { get; set; }
        public decimal SandWastage { get; set; }
        public int SandReasonId { get; set; }
        public DateTime CreatedOn { get; set; }
        public DateTime ModifiedOn { get; set; }
        public string Remarks { get; set; }
        public long CorePlantId { get; set; }
        public int PlantMasterId { get; set; }
        public int UserId { get; set; }
        public bool IsInwardBatchWise { get; set; }
        public bool IsConsumptionMethod { get; set; }
        public string XmlCoreDetails { get; set; }
        public string XmlReturnSandWastageDetails { get; set; }
        public string XmlReasonDelay { get; set; }
        public string XmlMoldingHelper { get; set; }
    }

    /// <summary>
    /// The stored entry being changed: the create fields plus its master id and the client's
    /// modification time.
    /// </summary>
    public partial class DBCoreProductionUpdateRequest : DBCoreProductionCreateRequest
    {
        public Guid CoreProductionMasterId { get; set; }
        public string ModifiedDateTime { get; set; }
    }
}
