using System;

namespace DAL.Models.Request
{
    /// <summary>
    /// Filters and paging of the melting entry register, and the batch an action works on.
    /// </summary>
    public partial class MeltingRegisterRequestContext
    {
        public int EntityID { get; set; }
        public string PlantIdString { get; set; }
        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }
        public int OperatorID { get; set; }
        public int Batch_Id { get; set; }
        public string Furnace { get; set; }
        public string Shift { get; set; }
        public bool AssemblyNotFetch { get; set; }
        public int type { get; set; }
        public string HeatCode { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
    }
}
