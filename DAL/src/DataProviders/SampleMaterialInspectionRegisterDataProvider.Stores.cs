/*
 * Reads sample-material inspection data: item names and codes, GRN numbers, and inspection details
 * filtered by plant, date range, item and GRN number, all scoped to the request's entity. Each
 * method runs its query synchronously on the calling thread and wraps the table in
 * Task.FromResult. The returned task is therefore already complete and does no work concurrently.
 */
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;

namespace DAL
{
    public partial class SampleMaterialInspectionRegisterDataProvider
    {
        public Task<DataTable> GetOnlySampleItemNameCode(SampleMaterialInspectionRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("GetOnlySampleItemNameCode", p => p.AddWithValue("@EntityId", obj.EntityId)));

        public Task<DataTable> GetGRNNo(SampleMaterialInspectionRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("SampleInspectionGetGRNNo", p => p.AddWithValue("@EntityId", obj.EntityId)));

        public Task<DataTable> GetMaterialSampleInspectionDetail(SampleMaterialInspectionRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("GetMaterialSampleInspectionDetail", p =>
            {
                p.AddWithValue("@EntityId", obj.EntityId);
                p.AddWithValue("@PlantId", obj.PlantId);
                p.AddWithValue("@FromDate", obj.FromDate);
                p.AddWithValue("@ToDate", obj.ToDate);
                p.AddWithValue("@PurchaseItemId", obj.PurchaseItemId);
                p.AddWithValue("@GRNNo", obj.GRNNo);
            }));
    }
}
