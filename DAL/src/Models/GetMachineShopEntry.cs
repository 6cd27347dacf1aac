/*
 * Adds page, plant, edit-mode and batch fields to GetMachineShopEntry; PlantId and IsEditMode are
 * ints here.
 */
using System;

namespace DAL.Models
{
    public partial class GetMachineShopEntry
    {
        public Guid purchaseItemId { get; set; }
        public string PageName { get; set; }
        public int PlantId { get; set; }
        public int IsEditMode { get; set; }
        public Guid ProductionBatchId { get; set; }
        public int EntityID { get; set; }
    }
}
