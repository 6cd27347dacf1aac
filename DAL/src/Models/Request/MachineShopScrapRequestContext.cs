using System;

namespace DAL.Models.Request
{
    /// <summary>
    /// Filters of the machine shop scrap register.
    /// </summary>
    public partial class MachineShopScrapRequestContext
    {
        public int entityId { get; set; }
        public string plantID { get; set; }
        public Guid itemID { get; set; }
        public DateTime fromDate { get; set; }
        public DateTime toDate { get; set; }
    }
}
