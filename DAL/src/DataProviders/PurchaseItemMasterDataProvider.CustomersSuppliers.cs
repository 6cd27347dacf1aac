/*
 * Lists units of measure through FetchUOM, sending only the request's IsAll flag and returning an
 * already completed task.
 */
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;

namespace DAL
{
    public partial class PurchaseItemMasterDataProvider
    {
        public Task<DataTable> FetchUOMAsync(PurchaseItemMasterRequestContext obj) =>
            Task.FromResult(GetDataTable("FetchUOM", p => p.AddWithValue("@IsAll", obj.IsAll)));
    }
}
