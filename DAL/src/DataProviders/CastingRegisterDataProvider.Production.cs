/*
 * Reads the casting register in three variants (all, plain, Sand). Each variant has a paged
 * search, a matching row count, and an unpaged export that reuses the search procedure. All three
 * kinds build their parameters through AddFilters, so a page and its total always filter on the
 * same seven fields; AddPaged and AddAllPages only append the two paging values after them. The
 * other methods fetch details, images, remarks and codes for one casting or pattern, or block and
 * unblock a casting. Task-returning methods wrap a finished synchronous call in Task.FromResult,
 * so errors surface when the method is called, not when the task is awaited.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;

namespace DAL
{
    public partial class CastingRegisterDataProvider
    {
        /// <summary>
        /// Pairs with GetTotalCastingRecords_ALL, which counts the rows matching the same filters
        /// without paging.
        /// </summary>
        public DataTable SearchingCastingRegister_ALL(CastingRegisterRequestContext obj) => GetDataTable("SearchingCastingRegister_ALL", p => AddPaged(p, obj));

        public Task<int> GetTotalCastingRecords_ALL(CastingRegisterRequestContext obj) => Count("GetTotalCastingRecords_ALL", obj);

        public DataTable GetSearchingCastingRegister(CastingRegisterRequestContext obj) => GetDataTable("GetSearchingCastingRegister", p => AddPaged(p, obj));

        public Task<int> GetTotalCastingRecords(CastingRegisterRequestContext obj) => Count("GetTotalCastingRecords", obj);

        public DataTable SearchingCastingRegisterSand(CastingRegisterRequestContext obj) => GetDataTable("SearchingCastingRegisterSand", p => AddPaged(p, obj));

        public Task<int> GetTotalCastingRecordsSand(CastingRegisterRequestContext obj) => Count("GetTotalCastingRecordsSand", obj);

        /// <summary>
        /// Calls the same procedure as SearchingCastingRegister_ALL, but sends zero paging values
        /// in place of the caller's page.
        /// </summary>
        public DataTable GetCastingAccessDetailsFromCastingMaster_All(CastingRegisterRequestContext obj) => GetDataTable("SearchingCastingRegister_ALL", p => AddAllPages(p, obj));

        public DataTable GetCastingAccessDetailsFromCastingMaster(CastingRegisterRequestContext obj) => GetDataTable("GetSearchingCastingRegister", p => AddAllPages(p, obj));

        public DataTable GetCastingAccessDetailsFromCastingMasterSand(CastingRegisterRequestContext obj) => GetDataTable("SearchingCastingRegisterSand", p => AddAllPages(p, obj));

        public DataTable SelectCastingMetalDetailsByCastingID(CastingRegisterRequestContext obj) => GetDataTable("SelectCastingMetalDetailsByCastingID", p => p.AddWithValue("@CastingId", obj.CastingId));

        /// <summary>
        /// Takes the filter fields only, with no paging parameters.
        /// </summary>
        public DataTable GetCastingDetailExcel(CastingRegisterRequestContext obj) => GetDataTable("GetCastingDetailExcel", p => AddFilters(p, obj));

        public DataTable GetCastingDetailWithCore(CastingRegisterRequestContext obj) => GetDataTable("GetCastingDetailWithCore", p => AddFilters(p, obj));

        public DataTable GetImage(CastingRegisterRequestContext obj) => GetDataTable("GetFetchImageFiles", p => p.AddWithValue("@CastingId", obj.CastingId));

        /// <summary>
        /// Needs EntityId as well as CastingId, unlike the other single-casting lookups here.
        /// </summary>
        public Task<DataTable> GetPartsDetailsForReports(CastingRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("GetPartsDetailsForReports", p => { p.AddWithValue("@CastingId", obj.CastingId); p.AddWithValue("@EntityId", obj.EntityId); }));

        /// <summary>
        /// Takes the Guid directly rather than a request context.
        /// </summary>
        public DataTable GetCastingRemark(Guid castingId) => GetDataTable("GetCastingRemark", p => p.AddWithValue("@CastingId", castingId));

        public DataTable Fetch_CastingCode_From_PatternID(CastingRegisterRequestContext obj) =>
            GetDataTable("Fetch_CastingCode_From_PatternID", p => { p.AddWithValue("@PatternId", obj.PatternId); p.AddWithValue("@EntityId", obj.EntityId); });

        /// <summary>Blocks the casting (inactive); UnBlock_From_CastingMaster makes it active again. Returns the rows changed.</summary>
        public Task<int> Delete_From_CastingMaster(CastingRegisterRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("Delete_From_CastingMaster", p => { p.AddWithValue("@CastingId", obj.CastingId); p.AddWithValue("@UserId", obj.UserId); }));

        /// <summary>
        /// Mirrors Delete_From_CastingMaster: the same CastingId and UserId pair, sent to the
        /// unblocking procedure.
        /// </summary>
        public Task<int> UnBlock_From_CastingMaster(CastingRegisterRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("UnBlock_From_CastingMaster", p => { p.AddWithValue("@CastingId", obj.CastingId); p.AddWithValue("@UserId", obj.UserId); }));

        /// <summary>
        /// Shared by the three total-count methods: it sends filters only, with no paging, and the
        /// scalar goes through Convert.ToInt32, which turns a null result into 0.
        /// </summary>
        private Task<int> Count(string procedure, CastingRegisterRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar(procedure, p => AddFilters(p, obj))));

        private static void AddPaged(MySqlParameterCollection p, CastingRegisterRequestContext obj)
        {
            // Reuses the count filters, so a page and its total never disagree on which filter
            // values were sent.
            AddFilters(p, obj);
            p.AddWithValue("@PageNumber", obj.PageNumber);
            p.AddWithValue("@PageSize", obj.PageSize);
        }

        /// <summary>The paged register procedures with page size 0 give every row.</summary>
        private static void AddAllPages(MySqlParameterCollection p, CastingRegisterRequestContext obj)
        {
            AddFilters(p, obj);
            p.AddWithValue("@PageNumber", 0);
            p.AddWithValue("@PageSize", 0);
        }

        /// <summary>
        /// Every one of the seven fields is sent on every call, whether or not the caller set it.
        /// </summary>
        private static void AddFilters(MySqlParameterCollection p, CastingRegisterRequestContext obj)
        {
            p.AddWithValue("@CastingId", obj.CastingId);
            p.AddWithValue("@CastingCode", obj.CastingCode);
            p.AddWithValue("@CastingName", obj.CastingName);
            p.AddWithValue("@CustomerId", obj.CustomerId);
            p.AddWithValue("@MetalId", obj.MetalId);
            p.AddWithValue("@EntityId", obj.EntityId);
            p.AddWithValue("@PlantId", obj.PlantId);
        }
    }
}
