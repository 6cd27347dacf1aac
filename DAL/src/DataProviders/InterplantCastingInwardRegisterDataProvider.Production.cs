using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;

namespace DAL
{
    /// <summary>Inward of castings transferred from another plant: a transfer is a dispatch to a plant (ToPlantId); its inward number and date mark it received.</summary>
    public partial class InterplantCastingInwardRegisterDataProvider
    {
        /// <summary>Tables: [0] the page of inward rows, [1] their total.</summary>
        public Task<DataSet> RegisterInwardData(InterplantCastingInwardRegisterRequestContext obj) =>
            Task.FromResult(GetDataSet("RegisterInwardData", p => { AddFilters(p, obj); p.AddWithValue("@PageNumber", obj.PageNumber); p.AddWithValue("@PageSize", obj.PageSize); }));

        public Task<DataTable> CheckstockInwardData(InterplantCastingInwardRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("CheckstockInwardData", p => { p.AddWithValue("@InwardNoId", obj.InwardNoId); p.AddWithValue("@EntityId", obj.EntityID); }));

        /// <summary>Tables: [0] transfers to the plant not yet inwarded, [1] their items.</summary>
        public Task<DataSet> GetInwardData(InterplantCastingInwardRegisterRequestContext obj) =>
            Task.FromResult(GetDataSet("GetInterplantInwardData", p => { p.AddWithValue("@EntityId", obj.EntityID); p.AddWithValue("@ToPlant", obj.ToPlant); p.AddWithValue("@FromPlant", obj.FromPlant); }));

        /// <summary>Tables: [0] the inward header, [1] its items.</summary>
        public Task<DataSet> GetCastingInwardDetailById(InterplantCastingInwardRegisterRequestContext obj) =>
            Task.FromResult(GetDataSet("GetCastingInwardDetailById", p => p.AddWithValue("@InwardNoId", obj.InwardNoId)));

        public Task<DataTable> InterPlant_HeatNo_HeatCode(InterplantCastingInwardRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("InterPlant_HeatNo_HeatCode", p => AddFilters(p, obj)));

        private static void AddFilters(MySqlParameterCollection p, InterplantCastingInwardRegisterRequestContext obj)
        {
            p.AddWithValue("@InwardNoId", obj.InwardNoId); p.AddWithValue("@DateFrom", obj.DateFrom); p.AddWithValue("@DateTo", obj.DateTo);
            p.AddWithValue("@CastingId", obj.CastingID); p.AddWithValue("@CastingName", obj.CastingName); p.AddWithValue("@CheckedBy", obj.CheckedBy);
            p.AddWithValue("@EntityId", obj.EntityID); p.AddWithValue("@PlantId", obj.PlantIdString); p.AddWithValue("@FromPlant", obj.FromPlant);
            p.AddWithValue("@ToPlant", obj.ToPlant); p.AddWithValue("@HeatNo", obj.heatid); p.AddWithValue("@HeatCode", obj.HeatCode);
        }
    }
}
