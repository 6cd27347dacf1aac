/*
 * Reads core transfer challan numbers, grid rows, one slip and report rows. The grid and report
 * borrow InterplantCoreInwardRegisterDataProvider.Filters, so they send that provider's entity,
 * plant, date, core, number and paging values.
 */
using System.Data;
using System.Threading.Tasks;
using DAL.Models;

namespace DAL
{
    public partial class InterplantCoreITransferRegisterDataProvider
    {
        public Task<DataTable> GetCoreTransferChallanNo(InterplantCoreInwardRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("CoreTransferGetChallanNo", p => { p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PlantId", obj.PlantId); }));

        public Task<DataTable> GetCoreTransferGrid(InterplantCoreInwardRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("CoreTransferGetGrid", p => InterplantCoreInwardRegisterDataProvider.Filters(p, obj)));

        public Task<DataTable> GetCoreTransferSlip(InterplantCoreInwardRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("CoreTransferGetSlip", p => p.AddWithValue("@TransferId", obj.TransferId)));

        public Task<DataTable> GetCoreTransferReport(InterplantCoreInwardRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("CoreTransferGetReport", p => InterplantCoreInwardRegisterDataProvider.Filters(p, obj)));
    }
}
