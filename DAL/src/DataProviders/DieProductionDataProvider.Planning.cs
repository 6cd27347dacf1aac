using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;

namespace DAL
{
    public partial class DieProductionDataProvider
    {
        /// <summary>The batches the consumption took the item from, with the stock each still holds.</summary>
        public Task<DataTable> FetchConsumptionBatchDetail(DieProductionRequestContext obj) =>
            Task.FromResult(GetDataTable("FetchConsumptionBatchDetail", p =>
            {
                p.AddWithValue("@PlantId", obj.PlantId);
                p.AddWithValue("@PurchaseItemId", obj.PurchaseItemId);
                p.AddWithValue("@ReferenceId", obj.ReferanceId);
                p.AddWithValue("@EntityId", obj.EntityId);
            }));
    }
}
