using System.Data;
using System.Threading.Tasks;
using DAL.Models;

namespace DAL
{
    public partial class ProductionDataProvider
    {
        /// <summary>
        /// The item's stock in the plant batch by batch, oldest first (RawBatchId, BatchStock, TransactionQty).
        /// </summary>
        public Task<DataTable> GetItemwiseBatchwiseStock(GetMachineShopEntry obj) =>
            Task.FromResult(GetDataTable("GetItemwiseBatchwiseStock", p =>
            {
                p.AddWithValue("@PurchaseItemId", obj.purchaseItemId);
                p.AddWithValue("@PageName", obj.PageName);
                p.AddWithValue("@PlantId", obj.PlantId);
                p.AddWithValue("@IsEditMode", obj.IsEditMode);
                p.AddWithValue("@ProductionBatchId", obj.ProductionBatchId);
                p.AddWithValue("@EntityId", obj.EntityID);
            }));
    }
}
