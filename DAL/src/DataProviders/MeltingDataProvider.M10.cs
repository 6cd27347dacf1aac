using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using DAL.Models;
using DAL.Models.Request;
using DAL.Entities;

namespace DAL
{
    public partial class MeltingDataProvider
    {
        public Task<DataTable> GetStdVsActualConsumption(MeltingMasterEntries obj) =>
            Task.FromResult(GetDataTable("GetStdVsActualConsumption", p => { p.AddWithValue("@Furnace", obj.furnace); p.AddWithValue("@MeltingDate", obj.meltingDate); p.AddWithValue("@Shift", obj.shift); p.AddWithValue("@HeatNo", obj.heatNo); p.AddWithValue("@Metal", obj.metal); p.AddWithValue("@Melter", obj.melter); p.AddWithValue("@MetalCharge", obj.metalCharge); p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PlantId", obj.PlantId); p.AddWithValue("@Batchid", obj.Batchid); p.AddWithValue("@MetalID", obj.MetalID); p.AddWithValue("@ChargeName", obj.ChargeName); p.AddWithValue("@ConsumptionMethod", obj.ConsumptionMethod); p.AddWithValue("@InitialLoad", obj.InitialLoad); p.AddWithValue("@ChkBoxCCtoRR", obj.ChkBoxCCtoRR); p.AddWithValue("@PassOut", obj.PassOut); p.AddWithValue("@ValueRR", obj.ValueRR); p.AddWithValue("@LnkTotalPourText", obj.lnkTotalPourText); p.AddWithValue("@LnkNetWtText", obj.lnkNetWtText); p.AddWithValue("@LnkLossText", obj.lnkLossText); p.AddWithValue("@LblperText", obj.lblperText); p.AddWithValue("@LnkRRText", obj.lnkRRText); p.AddWithValue("@ROWINDEX", obj.ROWINDEX); p.AddWithValue("@VALUECHANGE", obj.VALUECHANGE); p.AddWithValue("@PURCHASEITEMID", obj.PURCHASEITEMID); p.AddWithValue("@StartDate", obj.StartDate); p.AddWithValue("@EndDate", obj.EndDate); }));
    }
}
