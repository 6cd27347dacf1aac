/*
 * Loads the item rows of a charge for a metal and plant, either as a DataTable or, per plan and
 * batch, as a list of the caller's type T.
 */
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

namespace DAL
{
    public partial class ChargeDataProvider
    {
        /// <summary>The items of the metal's default charge (initialLoad 1) or of the named charge, with their stock in the plant.</summary>
        public DataTable GetChargeEntryDetails(int initialLoad, long metalId, string chargeName, int plantId, int cm) =>
            GetDataTable("GetChargeEntryDetails", p =>
            {
                p.AddWithValue("@InitialLoad", initialLoad); p.AddWithValue("@MetalId", metalId); p.AddWithValue("@ChargeName", chargeName);
                p.AddWithValue("@PlantId", plantId); p.AddWithValue("@CM", cm);
            });

        /// <summary>
        /// Takes the same first three inputs as GetChargeEntryDetails plus plan, entity and batch.
        /// It returns the task from GetListAsync directly, so that helper maps the rows to T
        /// instead of the caller reading a DataTable.
        /// </summary>
        public Task<IEnumerable<T>> GetPlanWiseChargeEntryDetailsAsync<T>(int initialLoad, long metalId, string chargeName, int planMasterId, int plantId, int cm, int entityId, long batchId) =>
            GetListAsync<T>("GetPlanWiseChargeEntryDetails", p =>
            {
                p.AddWithValue("@InitialLoad", initialLoad); p.AddWithValue("@MetalId", metalId); p.AddWithValue("@ChargeName", chargeName);
                p.AddWithValue("@PlanMasterId", planMasterId); p.AddWithValue("@PlantId", plantId); p.AddWithValue("@CM", cm);
                p.AddWithValue("@EntityId", entityId); p.AddWithValue("@BatchId", batchId);
            });
    }
}
