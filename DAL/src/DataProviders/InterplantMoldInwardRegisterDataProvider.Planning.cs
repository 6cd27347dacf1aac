/*
 * Reads mold inward and mold transfer data: inward and challan numbers, sand types, grids, GRN and
 * transfer slips, reports, and sand density and consumption. The inward and transfer grid and
 * report queries all go through the private Filters, so those four send the same eight values,
 * paging included. The number lookups send entity and plant only, the slip queries send a single
 * id, and the sand queries send the entity, plus the sand type for density and consumption.
 */
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;

namespace DAL
{
    public partial class InterplantMoldInwardRegisterDataProvider
    {
        public Task<DataTable> GetMoldInwardInwardNo(InterplantMoldInwardRequestContext obj) =>
            Task.FromResult(GetDataTable("MoldInwardGetInwardNo", p => { p.AddWithValue("@EntityId", obj.EntityID); p.AddWithValue("@PlantId", obj.PlantIdString); }));

        public Task<DataTable> GetSandTypeList(InterplantMoldInwardRequestContext obj) =>
            Task.FromResult(GetDataTable("MoldInwardGetSandTypeList", p => p.AddWithValue("@EntityId", obj.EntityID)));

        public Task<DataTable> GetMoldInwardGrid(InterplantMoldInwardRequestContext obj) =>
            Task.FromResult(GetDataTable("MoldInwardGetGrid", p => Filters(p, obj)));

        public Task<DataTable> GetMoldInwardGRNSlip(InterplantMoldInwardRequestContext obj) =>
            Task.FromResult(GetDataTable("MoldInwardGetGRNSlip", p => p.AddWithValue("@InwardId", obj.InwardId)));

        public Task<DataTable> GetMoldInwardReport(InterplantMoldInwardRequestContext obj) =>
            Task.FromResult(GetDataTable("MoldInwardGetReport", p => Filters(p, obj)));

        public Task<DataTable> GetMoldTransferGrid(InterplantMoldInwardRequestContext obj) =>
            Task.FromResult(GetDataTable("MoldTransferGetGrid", p => Filters(p, obj)));

        /// <summary>
        /// Sends the same entity and plant pair as the inward number lookup.
        /// </summary>
        public Task<DataTable> GetMoldTransferChallanNo(InterplantMoldInwardRequestContext obj) =>
            Task.FromResult(GetDataTable("MoldTransferGetChallanNo", p => { p.AddWithValue("@EntityId", obj.EntityID); p.AddWithValue("@PlantId", obj.PlantIdString); }));

        public Task<DataTable> GetMoldTransferSlip(InterplantMoldInwardRequestContext obj) =>
            Task.FromResult(GetDataTable("MoldTransferGetSlip", p => p.AddWithValue("@TransferId", obj.TransferId)));

        public Task<DataTable> GetMoldTransferReport(InterplantMoldInwardRequestContext obj) =>
            Task.FromResult(GetDataTable("MoldTransferGetReport", p => Filters(p, obj)));

        public Task<DataTable> FetchSandDensityAndConsumption(InterplantMoldInwardRequestContext obj) =>
            Task.FromResult(GetDataTable("FetchSandDensityAndConsumption", p => { p.AddWithValue("@EntityId", obj.EntityID); p.AddWithValue("@SandTypeId", obj.SandTypeId); }));

        /// <summary>
        /// Private to this class, unlike the core provider's Filters; PatternId takes the place of
        /// CoreId.
        /// </summary>
        private static void Filters(MySqlParameterCollection p, InterplantMoldInwardRequestContext obj)
        {
            p.AddWithValue("@EntityId", obj.EntityID);
            p.AddWithValue("@PlantId", obj.PlantIdString);
            p.AddWithValue("@FromDate", obj.FromDate);
            p.AddWithValue("@ToDate", obj.ToDate);
            p.AddWithValue("@PatternId", obj.PatternId);
            // InwardNo wins when it is not null, so a transfer grid or report request that carries
            // an InwardNo is filtered by it rather than by ChallanNo.
            p.AddWithValue("@No", obj.InwardNo ?? obj.ChallanNo);
            p.AddWithValue("@PageNumber", obj.PageNumber);
            p.AddWithValue("@PageSize", obj.PageSize);
        }
    }
}
