/*
 * Reads core inward grid rows, the core list, inward numbers, one GRN slip and report rows.
 * Filters is internal so that the core transfer provider can send the same parameter set, and the
 * grid and report both get paging values through it.
 */
using System.Data;
using System.Threading.Tasks;
using DAL.Models;
using MySqlConnector;

namespace DAL
{
    public partial class InterplantCoreInwardRegisterDataProvider
    {
        public Task<DataTable> GetCoreInwardGrid(InterplantCoreInwardRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("CoreInwardGetGrid", p => Filters(p, obj)));

        public Task<DataTable> GetAllCore(InterplantCoreInwardRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("CoreInwardGetAllCore", p => p.AddWithValue("@EntityId", obj.EntityId)));

        public Task<DataTable> GetCoreInwwardInwardNo(InterplantCoreInwardRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("CoreInwardGetInwardNo", p => { p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PlantId", obj.PlantId); }));

        public Task<DataTable> GetCoreInwardGRNSlip(InterplantCoreInwardRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("CoreInwardGetGRNSlip", p => p.AddWithValue("@InwardId", obj.InwardId)));

        public Task<DataTable> GetCoreInwardReport(InterplantCoreInwardRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("CoreInwardGetReport", p => Filters(p, obj)));

        /// <summary>
        /// Editing this also changes the core transfer grid and report, because they call it too.
        /// </summary>
        internal static void Filters(MySqlParameterCollection p, InterplantCoreInwardRegisterRequestContext obj)
        {
            p.AddWithValue("@EntityId", obj.EntityId);
            p.AddWithValue("@PlantId", obj.PlantId);
            p.AddWithValue("@FromDate", obj.FromDate);
            p.AddWithValue("@ToDate", obj.ToDate);
            p.AddWithValue("@CoreId", obj.CoreId);
            // @No takes InwardNo when it is not null, otherwise ChallanNo; for example, InwardNo
            // null and ChallanNo set sends the challan number.
            p.AddWithValue("@No", obj.InwardNo ?? obj.ChallanNo);
            // Paging is part of the shared filters, so the report call sends PageNumber and
            // PageSize as well.
            p.AddWithValue("@PageNumber", obj.PageNumber);
            p.AddWithValue("@PageSize", obj.PageSize);
        }
    }
}
