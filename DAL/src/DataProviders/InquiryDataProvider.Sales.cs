/*
 * Runs inquiry queries by procedure name, building the MySQL parameters in a callback handed to
 * GetDataTable or ExecuteScalar. Each paged list shares AddInquiryFilters with its count method,
 * so a page and its total use the same eight filters, and only the lists add paging through
 * AddPaging. The all-inquiries list, its count and the download also send @IsAll. The other
 * methods look up by a single id or by entity and plant.
 */
using System;
using System.Data;
using MySqlConnector;

namespace DAL
{
    public partial class InquiryDataProvider
    {
        /// <summary>
        /// Returns one page of closed inquiries; call GetClosedInquiryTotalNumberOfRecords with the
        /// same filter values so the page count matches these rows.
        /// </summary>
        public DataTable GetClosedInquiryRecords(int pageNumber, int pageSize, int initialLoad, DateTime startDate, DateTime endDate, bool active, int seriesId, Guid customerId, long inquiryId, int entityId, string plantId) =>
            GetDataTable("GetClosedInquiryRecords", p => { AddPaging(p, pageNumber, pageSize, initialLoad); AddInquiryFilters(p, startDate, endDate, active, seriesId, customerId, inquiryId, entityId, plantId); });

        /// <summary>
        /// Convert.ToInt32 turns a null scalar into 0 but throws on DBNull or on a value outside
        /// the int range.
        /// </summary>
        public int GetClosedInquiryTotalNumberOfRecords(DateTime startDate, DateTime endDate, bool active, int seriesId, Guid customerId, long inquiryId, int entityId, string plantId) =>
            Convert.ToInt32(ExecuteScalar("GetClosedInquiryTotalNumberOfRecords", p => AddInquiryFilters(p, startDate, endDate, active, seriesId, customerId, inquiryId, entityId, plantId)));

        public DataTable GetAllInquiries(int pageNumber, int pageSize, int initialLoad, DateTime startDate, DateTime endDate, bool active, int seriesId, Guid customerId, long inquiryId, int entityId, string plantId, bool isAll) =>
            GetDataTable("GetAllInquiries", p => { AddPaging(p, pageNumber, pageSize, initialLoad); AddInquiryFilters(p, startDate, endDate, active, seriesId, customerId, inquiryId, entityId, plantId); p.AddWithValue("@IsAll", isAll); });

        public int GetAllInquiriesTotalNumberOfRecords(DateTime startDate, DateTime endDate, bool active, int seriesId, Guid customerId, long inquiryId, int entityId, string plantId, bool isAll) =>
            Convert.ToInt32(ExecuteScalar("GetAllInquiriesTotalNumberOfRecords", p => { AddInquiryFilters(p, startDate, endDate, active, seriesId, customerId, inquiryId, entityId, plantId); p.AddWithValue("@IsAll", isAll); }));

        /// <summary>
        /// Unpaged: the download gets every row that the filters and isAll select, not one page.
        /// </summary>
        public DataTable GetInquiryDetailsDownload(DateTime startDate, DateTime endDate, bool active, int seriesId, Guid customerId, long inquiryId, int entityId, string plantId, bool isAll) =>
            GetDataTable("GetInquiryDetailsDownload", p => { AddInquiryFilters(p, startDate, endDate, active, seriesId, customerId, inquiryId, entityId, plantId); p.AddWithValue("@IsAll", isAll); });

        public DataTable GetInquiryItemWiseQuatationDetails(long inquiryId) => GetDataTable("GetInquiryItemWiseQuatationDetails", p => p.AddWithValue("@InquiryId", inquiryId));

        public DataTable GetInquiryProcessDetails(long inquiryTransId) => GetDataTable("GetInquiryProcessDetails", p => p.AddWithValue("@InquiryTransId", inquiryTransId));

        /// <summary>
        /// Calls the procedure GetInquiryItemDetails, whose name differs from the method's.
        /// </summary>
        public DataTable GetItemDetails(long inquiryTransId) => GetDataTable("GetInquiryItemDetails", p => p.AddWithValue("@InquiryTransId", inquiryTransId));

        public DataTable GetAllInquiryNo(int entityId, string plantId) => GetDataTable("GetAllInquiryNo", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        /// <summary>
        /// Adds the three paging values; only the two list methods call it, never the counts or the
        /// download.
        /// </summary>
        private static void AddPaging(MySqlParameterCollection p, int pageNumber, int pageSize, int initialLoad)
        {
            p.AddWithValue("@PageNumber", pageNumber);
            p.AddWithValue("@PageSize", pageSize);
            p.AddWithValue("@InitialLoad", initialLoad);
        }

        /// <summary>
        /// The eight filters shared by both lists, both counts and the download, so a change here
        /// alters all five queries.
        /// </summary>
        private static void AddInquiryFilters(MySqlParameterCollection p, DateTime startDate, DateTime endDate, bool active, int seriesId, Guid customerId, long inquiryId, int entityId, string plantId)
        {
            p.AddWithValue("@StartDate", startDate);
            p.AddWithValue("@EndDate", endDate);
            p.AddWithValue("@Active", active);
            p.AddWithValue("@SeriesId", seriesId);
            p.AddWithValue("@CustomerId", customerId);
            p.AddWithValue("@InquiryId", inquiryId);
            p.AddWithValue("@EntityId", entityId);
            p.AddWithValue("@PlantId", plantId);
        }
    }
}
