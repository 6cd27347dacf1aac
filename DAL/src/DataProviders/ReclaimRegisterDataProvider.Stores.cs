/*
 * Reads the reclaim register, reusing BOQConsumptionRegisterDataProvider.Filters with true for the
 * grid query and false for its total count, so both send the same filter values. The item and
 * batch lookups take no parameters.
 */
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;

namespace DAL
{
    public partial class ReclaimRegisterDataProvider
    {
        public Task<DataTable> GetReclaimData(BOQConsumptionRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("GetReclaimData", p => BOQConsumptionRegisterDataProvider.Filters(p, obj, true)));

        public Task<int> GetTotalRecords(BOQConsumptionRegisterRequestContext obj) =>
            Task.FromResult(System.Convert.ToInt32(ExecuteScalar("ReclaimTotalRecords", p => BOQConsumptionRegisterDataProvider.Filters(p, obj, false))));

        public Task<DataTable> GetItemNameItemCode() => Task.FromResult(GetDataTable("ReclaimGetItemNameItemCode"));

        public Task<DataTable> GetBatchNo() => Task.FromResult(GetDataTable("ReclaimGetBatchNo"));
    }
}
