/*
 * Serves the sales quotation screens with a paged register, matching total and download calls,
 * per-quotation and per-item detail tables, a report DataSet, and removal. The register trio
 * shares AddQuotationFilters, so the count and export use the same nine filters as the page. The
 * two IsAny checks and DeleteQuotationRegister are separate calls, and the delete procedure runs
 * whether or not a caller ran the checks first.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;

namespace DAL
{
    public partial class QuotationDataProvider
    {
        public DataTable GetQuotationNo(Guid customerId, int entityId) => GetDataTable("GetQuotationNo", p => { p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@EntityId", entityId); });

        public DataTable GetQuotationRecord(int pageNumber, int pageSize, int initialLoad, DateTime startDate, DateTime endDate, bool active, int seriesId, bool ifActiveCustomerNameCode, Guid customerId, long quotationId, int entityId, string plantId) =>
            GetDataTable("GetQuotationRecord", p =>
            {
                p.AddWithValue("@PageNumber", pageNumber);
                p.AddWithValue("@PageSize", pageSize);
                p.AddWithValue("@InitialLoad", initialLoad);
                AddQuotationFilters(p, startDate, endDate, active, seriesId, ifActiveCustomerNameCode, customerId, quotationId, entityId, plantId);
            });

        /// <summary>
        /// Convert.ToInt32 turns a null scalar into 0 and throws on DBNull.
        /// </summary>
        public int GetQuotationTotalNumberRecord(DateTime startDate, DateTime endDate, bool active, int seriesId, bool ifActiveCustomerNameCode, Guid customerId, long quotationId, int entityId, string plantId) =>
            Convert.ToInt32(ExecuteScalar("GetQuotationTotalNumberRecord", p => AddQuotationFilters(p, startDate, endDate, active, seriesId, ifActiveCustomerNameCode, customerId, quotationId, entityId, plantId)));

        public DataTable GetQuotationRecordDownload(DateTime startDate, DateTime endDate, bool active, int seriesId, bool ifActiveCustomerNameCode, Guid customerId, long quotationId, int entityId, string plantId) =>
            GetDataTable("GetQuotationRecordDownload", p => AddQuotationFilters(p, startDate, endDate, active, seriesId, ifActiveCustomerNameCode, customerId, quotationId, entityId, plantId));

        public DataTable GetQuotationItemWise(long quotationId) => GetDataTable("GetQuotationItemWise", p => p.AddWithValue("@QuotationId", quotationId));

        /// <summary>
        /// This and the next two lookups key on the quotation item transaction id, not the
        /// quotation id.
        /// </summary>
        public DataTable GetQuotationProcessItemDetails(long quotationItemTransId) => GetDataTable("GetQuotationProcessItemDetails", p => p.AddWithValue("@QuotationItemTransId", quotationItemTransId));

        public DataTable GetQuotationItemParameterDetails(long quotationItemTransId) => GetDataTable("GetQuotationItemParameterDetails", p => p.AddWithValue("@QuotationItemTransId", quotationItemTransId));

        public DataTable GetAllQuotationProcessNotesDetails(long quotationItemTransId) => GetDataTable("GetAllQuotationProcessNotesDetails", p => p.AddWithValue("@QuotationItemTransId", quotationItemTransId));

        /// <summary>The quotation (Tables[0]), its items (Tables[1]) and the company (Tables[2]) for the report.</summary>
        public DataSet GetQuotationReports(bool isActive, long quotationId, int entityId, string pageType) =>
            GetDataSet("GetQuotationReports", p =>
            {
                p.AddWithValue("@IsActive", isActive);
                p.AddWithValue("@QuotationId", quotationId);
                p.AddWithValue("@EntityId", entityId);
                p.AddWithValue("@PageType", pageType);
            });

        /// <summary>
        /// Both checks return the raw count as an int rather than a bool; a null scalar becomes 0.
        /// </summary>
        public Task<int> IsAnyQuotationCompare(QuotationRegister obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("IsAnyQuotationCompare", p => p.AddWithValue("@QuotationId", obj.QuotationId))));

        public Task<int> IsAnyPOPreparedAgainstQuotation(QuotationRegister obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("IsAnyPOPreparedAgainstQuotation", p => p.AddWithValue("@QuotationId", obj.QuotationId))));

        /// <summary>
        /// Sends the acting user along with the quotation id and runs no check of its own before
        /// the procedure.
        /// </summary>
        public Task<int> DeleteQuotationRegister(QuotationRegister obj) =>
            Task.FromResult(ExecuteNonQuery("DeleteQuotationRegister", p => { p.AddWithValue("@QuotationId", obj.QuotationId); p.AddWithValue("@UserId", obj.UserId); }));

        /// <summary>
        /// Adds nine filters in fixed order. Dates, Guids, flags and ids are value types sent as
        /// they are, so Guid.Empty or a zero quotation id arrives as an ordinary value.
        /// </summary>
        private static void AddQuotationFilters(MySqlParameterCollection p, DateTime startDate, DateTime endDate, bool active, int seriesId, bool ifActiveCustomerNameCode, Guid customerId, long quotationId, int entityId, string plantId)
        {
            p.AddWithValue("@StartDate", startDate);
            p.AddWithValue("@EndDate", endDate);
            p.AddWithValue("@Active", active);
            p.AddWithValue("@SeriesId", seriesId);
            p.AddWithValue("@IfActiveCustomerNameCode", ifActiveCustomerNameCode);
            p.AddWithValue("@CustomerId", customerId);
            p.AddWithValue("@QuotationId", quotationId);
            p.AddWithValue("@EntityId", entityId);
            p.AddWithValue("@PlantId", plantId);
        }
    }
}
