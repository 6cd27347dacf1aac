/*
 * Bill pass register: a filtered invoice list, two filter lookups, the detail of one bill pass and
 * its deletion.
 */
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;

namespace DAL
{
    public partial class BillPassRegisterDataProvider
    {
        public DataTable GetInvoicePass(BillPassRegisterRequestContext obj) =>
            GetDataTable("GetInvoicePass", p =>
            {
                // The entity comes from obj.entityId, the lower-case member, and is sent with the
                // invoice, the inward and the date range.
                p.AddWithValue("@EntityId", obj.entityId); p.AddWithValue("@PurchaseInvoiceId", obj.PurchaseInvoiceId); p.AddWithValue("@InwardId", obj.InwardId);
                p.AddWithValue("@StartDate", obj.StartDate); p.AddWithValue("@EndDate", obj.EndDate);
            });

        public DataTable GetInvoiceNoRegisterFilter() => GetDataTable("GetInvoiceNoRegisterFilter");

        public DataTable GetGrnNoRegisterFilter() => GetDataTable("GetGrnNoRegisterFilter");

        public DataTable BillPassDetail(BillPassRegisterRequestContext obj) =>
            GetDataTable("BillPassDetail", p => p.AddWithValue("@BillPassId", obj.BillPassId));

        /// <summary>
        /// Returns the affected-row count; the user id is sent along with the bill pass id.
        /// </summary>
        public Task<int> DeleteInvoiceBillPass(BillPassRegisterRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("DeleteInvoiceBillPass", p => { p.AddWithValue("@BillPassId", obj.BillPassId); p.AddWithValue("@UserId", obj.UserId); }));
    }
}
