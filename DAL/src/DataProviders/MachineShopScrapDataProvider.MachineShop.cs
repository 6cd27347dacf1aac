/*
 * Runs the GetChargingRRItem lookup for one entity synchronously and returns the table in an
 * already completed task.
 */
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;

namespace DAL
{
    public partial class MachineShopScrapDataProvider
    {
        public Task<DataTable> GetChargingRRItem(MachineShopScrapRequestContext obj) =>
            Task.FromResult(GetDataTable("GetChargingRRItem", p => p.AddWithValue("@EntityId", obj.entityId)));
    }
}
