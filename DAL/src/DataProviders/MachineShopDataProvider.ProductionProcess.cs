/*
 * Saves an edited machine-shop entry through one non-query and returns its int result in a
 * completed Task.
 */
using System.Threading.Tasks;
using DAL.Models;

namespace DAL
{
    public partial class MachineShopDataProvider
    {
        public Task<int> UpdateMachineShopEntryAsync(GetMachineShopEntry _getMachineShopEntry, string xMLConsumption, string xMLMaintenance, bool isConsumptionMethod, bool isInwardBatchWise, bool isCastCodeEnable) =>
            Task.FromResult(ExecuteNonQuery("UpdateMachineShopEntry", p =>
            {
                // Entry fields come from ProductionDataProvider.AddMachineShopEntry; the two XML
                // strings pass through XmlRows before binding as @ConsumptionRows and @TimeRows.
                ProductionDataProvider.AddMachineShopEntry(p, _getMachineShopEntry);
                p.AddWithValue("@ConsumptionRows", XmlRows.ConsumptionBatchRows(xMLConsumption)); p.AddWithValue("@TimeRows", XmlRows.ToJson(xMLMaintenance, "XMLMaintenance"));
                p.AddWithValue("@IsConsumptionMethod", isConsumptionMethod); p.AddWithValue("@IsInwardBatchWise", isInwardBatchWise); p.AddWithValue("@IsCastCodeEnable", isCastCodeEnable);
            }));
    }
}
