using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models;
using DAL.Models.Request;
using MySqlConnector;

namespace DAL
{
    public partial class ProductionDataProvider
    {
        public DataTable GetRejectionHeatNo(HeatNumber obj) =>
            GetDataTable("GetRejectionHeatNo", p => { p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PageType", obj.PageType); });

        /// <summary>Per batch and casting: the castings produced and the charge material the batch consumed.</summary>
        public Task<DataTable> GetMaterialProductionConsumptionReport(MaterialProductionRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("GetMaterialProductionConsumptionReport", p =>
            {
                p.AddWithValue("@CastingId", obj.CastingId); p.AddWithValue("@MetalId", obj.MetalId); p.AddWithValue("@DateFrom", obj.DateFrom);
                p.AddWithValue("@DateTo", obj.DateTo); p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PlantId", obj.PlantId);
            }));
    }
}
