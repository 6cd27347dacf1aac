using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using DAL.Models;
using DAL.Models.Request;
using Newtonsoft.Json;

namespace DAL
{
    public partial class MachineShopDataProvider
    {
        public Task<int> UpdateMachineShopEntryAsync(GetMachineShopEntry _getMachineShopEntry, string xMLConsumption, string xMLMaintenance, bool isConsumptionMethod, bool isInwardBatchWise, bool isCastCodeEnable) =>
            Task.FromResult(ExecuteNonQuery("UpdateMachineShopEntry", p =>
            {
                ProductionDataProvider.AddMachineShopEntry(p, _getMachineShopEntry);
                p.AddWithValue("@ConsumptionRows", CastingDataProvider.ConsumptionBatchRows(xMLConsumption)); p.AddWithValue("@TimeRows", XmlRows.ToJson(xMLMaintenance, "XMLMaintenance"));
                p.AddWithValue("@IsConsumptionMethod", isConsumptionMethod); p.AddWithValue("@IsInwardBatchWise", isInwardBatchWise); p.AddWithValue("@IsCastCodeEnable", isCastCodeEnable);
            }));
    }
}
