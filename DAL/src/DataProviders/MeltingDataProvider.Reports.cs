/*
 * Runs the GetStdVsActualConsumption procedure for one entity, plant, batch and metal over a
 * start-to-end date range, and returns the table as an already completed task.
 */
using System.Data;
using System.Threading.Tasks;
using DAL.Models;

namespace DAL
{
    public partial class MeltingDataProvider
    {
        public Task<DataTable> GetStdVsActualConsumption(MeltingMasterEntries obj) =>
            Task.FromResult(GetDataTable("GetStdVsActualConsumption", p => { p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PlantId", obj.PlantId); p.AddWithValue("@Batchid", obj.Batchid); p.AddWithValue("@MetalID", obj.MetalID); p.AddWithValue("@StartDate", obj.StartDate); p.AddWithValue("@EndDate", obj.EndDate); }));
    }
}
