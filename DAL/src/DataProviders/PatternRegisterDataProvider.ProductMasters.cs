/*
 * Reads pattern master data for the pattern register. Most lookups go through two helpers:
 * ByEntity passes only the entity id and ByPattern only the pattern id. The public methods that
 * call them differ only in the command they name. The filtered list, its count and the Excel
 * export share AddFilters, and only the list adds paging. The DataSet methods return related
 * tables together in one call, and GetPatternMethodCard takes its keys as plain arguments rather
 * than from the request.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;

namespace DAL
{
    public partial class PatternRegisterDataProvider
    {
        /// <summary>
        /// Filters come first, then page number and size. The count below applies the same filters,
        /// so the total fits the pages.
        /// </summary>
        public DataTable GetFilterdDetailsAll(PatternRegisterRequestContex obj) =>
            GetDataTable("PatternRegister_GetFilterdDetailsAll", p => { AddFilters(p, obj); p.AddWithValue("@PageNumber", obj.PageNumber); p.AddWithValue("@PageSize", obj.PageSize); });

        /// <summary>
        /// ExecuteScalar completes before Task.FromResult wraps it, so the awaited task is already
        /// finished. Convert.ToInt32 maps a null result to 0 and throws if the value is past int
        /// range.
        /// </summary>
        public Task<int> GetTotalRecords(PatternRegisterRequestContex obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("PatternRegister_GetTotalRecords", p => AddFilters(p, obj))));

        public DataTable GetCustomerName(PatternRegisterRequestContex obj) => ByEntity("PatternRegister_GetCustomerName", obj);

        public DataTable GetCastingNameForPatternDieRegister(PatternRegisterRequestContex obj) => ByEntity("GetCastingNameForPatternDieRegister", obj);

        public DataTable GetCastingCodeForPatternDieRegister(PatternRegisterRequestContex obj) => ByEntity("GetCastingCodeForPatternDieRegister", obj);

        public DataTable GetPatternMatchPlateSize(PatternRegisterRequestContex obj) => ByEntity("GetPatternMatchPlateSize", obj);

        public DataTable GetPatternStoreLocation(PatternRegisterRequestContex obj) => ByEntity("GetPatternStoreLocation", obj);

        public DataTable GetStore(PatternRegisterRequestContex obj) => ByEntity("PatternRegister_GetStore", obj);

        public DataTable GetDrawingNo(PatternRegisterRequestContex obj) => ByEntity("PatternRegister_GetDrawingNo", obj);

        public DataTable GetCustomersFromCustomerPatternMapping(PatternRegisterRequestContex obj) => ByPattern("GetCustomersFromCustomerPatternMapping", obj);

        /// <summary>
        /// Uses the same filters as the list, with no page number or size passed.
        /// </summary>
        public DataTable PatternMasterExcel(PatternRegisterRequestContex obj) => GetDataTable("PatternMasterExcel", p => AddFilters(p, obj));

        /// <summary>
        /// Runs GetPatternDimention. GetFetchDimnDetail below runs a different command with the
        /// same key.
        /// </summary>
        public DataTable GetDimention(PatternRegisterRequestContex obj) => ByPattern("GetPatternDimention", obj);

        /// <summary>The pattern's mold box, then the mold lines it runs on.</summary>
        public DataSet GetMoldBoxDetail(PatternRegisterRequestContex obj) =>
            GetDataSet("GetMoldBoxDetail", p => p.AddWithValue("@PatternId", obj.PatternId));

        public DataTable GetPatternSpecification(PatternRegisterRequestContex obj) => ByPattern("GetPatternSpecification", obj);

        public DataTable GetPatternDetails(PatternRegisterRequestContex obj) => ByPattern("GetPatternDetails", obj);

        public DataTable GetPatternCustomers(PatternRegisterRequestContex obj) => ByPattern("GetPatternCustomers", obj);

        public DataTable GetCoreBoxDetails(PatternRegisterRequestContex obj) => ByEntity("GetCoreBoxDetails", obj);

        /// <summary>The pattern's casting, then its mold line.</summary>
        public DataSet GetFetchItemMoldDetail(PatternRegisterRequestContex obj) =>
            GetDataSet("GetFetchItemMoldDetail", p => p.AddWithValue("@PatternId", obj.PatternId));

        public DataTable GetFetchDimnDetail(PatternRegisterRequestContex obj) => ByPattern("GetFetchDimnDetail", obj);

        /// <summary>The method card: the pattern with its casting, then its customers, then the casting's route card.</summary>
        public DataSet GetPatternMethodCard(Guid patternId, int entityId, int ifActive, int userId, bool printCustomerCode) =>
            GetDataSet("GetPatternMethodCard", p =>
            {
                // IfActive is an int argument here, while the list's @IfActive comes from the
                // request. UserId and PrintCustomerCode are passed as given.
                p.AddWithValue("@PatternId", patternId); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@IfActive", ifActive);
                p.AddWithValue("@UserId", userId); p.AddWithValue("@PrintCustomerCode", printCustomerCode);
            });

        public DataTable GetMethodSpecification(PatternRegisterRequestContex obj) => ByPattern("GetMethodSpecification", obj);

        private DataTable ByEntity(string procedureName, PatternRegisterRequestContex obj) =>
            GetDataTable(procedureName, p => p.AddWithValue("@EntityId", obj.EntityId));

        private DataTable ByPattern(string procedureName, PatternRegisterRequestContex obj) =>
            GetDataTable(procedureName, p => p.AddWithValue("@PatternId", obj.PatternId));

        /// <summary>
        /// Eight filters shared by the list, the count and the Excel export, so a change here moves
        /// all three together.
        /// </summary>
        private static void AddFilters(MySqlParameterCollection p, PatternRegisterRequestContex obj)
        {
            p.AddWithValue("@PatternId", obj.PatternId); p.AddWithValue("@PatternCode", obj.PatternCode); p.AddWithValue("@CastingId", obj.CastingId);
            p.AddWithValue("@CustomerId", obj.CustomerId); p.AddWithValue("@DrawingNo", obj.DrawingNo); p.AddWithValue("@IfActive", obj.IfActive);
            p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PlantId", obj.PlantId);
        }
    }
}
