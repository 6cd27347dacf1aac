/*
 * Reads quotation comparisons by RFQ, supplier and item, fetches a comparison's image, and deletes
 * a comparison. Every call takes the request object and reads only the fields its procedure needs.
 * Table reads return DataTable directly, while the PO check and delete wrap synchronous results in
 * completed tasks.
 */
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;

namespace DAL
{
    public partial class QuotationCompareRegisterDataProvider
    {
        public DataTable GetAllFRQNo(QuotationCompareRegisterRequestContest obj) =>
            GetDataTable("GetAllFRQNo", p => p.AddWithValue("@EntityId", obj.EntityId));

        public DataTable GetSupplierName(QuotationCompareRegisterRequestContest obj) =>
            GetDataTable("GetQuotationCompareSupplierName", p => { p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@RFQId", obj.RFQId); });

        /// <summary>
        /// Sends the same three parameters as GetQuotationCompareReport below; only the procedure
        /// differs.
        /// </summary>
        public DataTable GetQuotationCompare(QuotationCompareRegisterRequestContest obj) =>
            GetDataTable("GetQuotationCompare", p => { p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@RFQId", obj.RFQId); p.AddWithValue("@PurchaseItemId", obj.PurchaseItemId); });

        public DataTable GetImage(QuotationCompareRegisterRequestContest obj) =>
            GetDataTable("GetQuotationCompareImage", p => p.AddWithValue("@QuotationCompareId", obj.QuotationCompareId));

        public DataTable GetQuotationCompareReport(QuotationCompareRegisterRequestContest obj) =>
            GetDataTable("GetQuotationCompareReport", p => { p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@RFQId", obj.RFQId); p.AddWithValue("@PurchaseItemId", obj.PurchaseItemId); });

        /// <summary>
        /// Returns the raw scalar as an int, not a bool, and a null scalar becomes 0.
        /// DeleteQuotationCompare does not run this check itself.
        /// </summary>
        public Task<int> IsAnyPOPreparedAgainstQuotationCompare(QuotationCompareRegisterRequestContest obj) =>
            Task.FromResult(System.Convert.ToInt32(ExecuteScalar("IsAnyPOPreparedAgainstQuotationCompare", p => p.AddWithValue("@QuotationCompareId", obj.QuotationCompareId))));

        /// <summary>
        /// Sends the acting user along with the comparison id; the result is whatever
        /// ExecuteNonQuery reports.
        /// </summary>
        public Task<int> DeleteQuotationCompare(QuotationCompareRegisterRequestContest obj) =>
            Task.FromResult(ExecuteNonQuery("DeleteQuotationCompare", p => { p.AddWithValue("@QuotationCompareId", obj.QuotationCompareId); p.AddWithValue("@UserId", obj.UserId); }));
    }
}
