/*
 * Serves the mold production register: lookups for its filters, the paged entry list and mold
 * total, entry details, the edit log, and the checks and deletion for a molding entry. Table reads
 * go through GetDataTableAsync, while scalar and DataSet calls are wrapped in Task.FromResult and
 * so finish on the calling thread. Two helpers build parameters: Entity sends the entity and
 * plant, and Filters adds the register's search and paging values on top of it. Flags that shape
 * the edit and delete checks come in as method arguments, not from the request object.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;

namespace DAL
{
    public partial class MoldProductionRegisterDataProvider
    {
        /// <summary>
        /// Both the distinct-name and distinct-code lookups send the entity and plant through
        /// Entity.
        /// </summary>
        public Task<DataTable> FetchCastingNameAllDistinct(MoldProductionRegisterRequestContext obj) => GetDataTableAsync("MoldRegisterFetchCastingNameAllDistinct", p => Entity(p, obj));

        public Task<DataTable> FetchCastingCodeAllDistinct(MoldProductionRegisterRequestContext obj) => GetDataTableAsync("MoldRegisterFetchCastingCodeAllDistinct", p => Entity(p, obj));

        /// <summary>Table 0: the method (pattern) numbers molded; table 1: their castings.</summary>
        public Task<DataSet> FetchMethodNo(MoldProductionRegisterRequestContext obj) => Task.FromResult(GetDataSet("MoldRegisterFetchMethodNo", p => Entity(p, obj)));

        /// <summary>
        /// Keyed by entity only, with no plant; FetchMoldType, the rejection reasons and the shifts
        /// are read the same way.
        /// </summary>
        public Task<DataTable> FetchMoldboxName(MoldProductionRegisterRequestContext obj) => GetDataTableAsync("FetchMoldboxName", p => p.AddWithValue("@EntityId", obj.EntityId));

        public Task<DataTable> HeatCodeByMoldingCastingHeatCode(MoldProductionRegisterRequestContext obj) =>
            GetDataTableAsync("HeatCodeByMoldingCastingHeatCode", p => { p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@HeatCode", obj.HeatCode); });

        /// <summary>1 when the entry's castings have gone past molding (poured), else 0.</summary>
        public Task<int> LostFoamMoldLastProcess(MoldProductionRegisterRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("LostFoamMoldLastProcess", p => p.AddWithValue("@MoldingEntryId", obj.MoldingEntryId))));

        /// <summary>Table 0: the entry; table 1: its pattern rows and heat codes.</summary>
        public Task<DataSet> FetchInspectionEntryReport(MoldProductionRegisterRequestContext obj) =>
            Task.FromResult(GetDataSet("MoldRegisterFetchInspectionEntryReport", p => p.AddWithValue("@MoldingEntryId", obj.MoldingEntryId)));

        /// <summary>1 when the entry may still be edited, 0 when its heat codes are used further on.</summary>
        public Task<int> EditTimeCheckMoldingCastingHeatCodeEntry(MoldProductionRegisterRequestContext obj, bool processEntryStartFromMolding) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("EditTimeCheckMoldingCastingHeatCodeEntry", p =>
            {
                // The caller's ProcessEntryStartFromMolding flag goes with the entry id, and the
                // procedure's 1 or 0 is turned into an int.
                p.AddWithValue("@MoldingEntryId", obj.MoldingEntryId);
                p.AddWithValue("@ProcessEntryStartFromMolding", processEntryStartFromMolding);
            })));

        public Task<DataTable> FetchMoldType(MoldProductionRegisterRequestContext obj) => GetDataTableAsync("FetchMoldType", p => p.AddWithValue("@EntityId", obj.EntityId));

        public Task<DataTable> FetchMoldProductionEntryDeleteList(MoldProductionRegisterRequestContext obj, bool printOrderNo) =>
            GetDataTableAsync("FetchMoldProductionEntryDeleteList", p => { p.AddWithValue("@MoldingEntryId", obj.MoldingEntryId); p.AddWithValue("@PrintOrderNo", printOrderNo); });

        /// <summary>Flags the entry deleted and takes its molds back out of stock; 1 when deleted.</summary>
        public Task<int> DeleteMoldingEntryDetails(MoldProductionRegisterRequestContext obj, bool isInwardBatchWise, bool isConsumptionMethod, bool processEntryStartFromMolding) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("DeleteMoldingEntryDetails", p =>
            {
                // Four values go with the entry id: the acting user and three caller flags, which
                // the procedure receives on every delete.
                p.AddWithValue("@MoldingEntryId", obj.MoldingEntryId);
                p.AddWithValue("@UserId", obj.UserId);
                p.AddWithValue("@IsInwardBatchWise", isInwardBatchWise);
                p.AddWithValue("@IsConsumptionMethod", isConsumptionMethod);
                p.AddWithValue("@ProcessEntryStartFromMolding", processEntryStartFromMolding);
            })));

        public Task<DataTable> FetchMoldingHelperDetails(MoldProductionRegisterRequestContext obj) => GetDataTableAsync("FetchMoldingHelperDetails", p => p.AddWithValue("@MoldingEntryId", obj.MoldingEntryId));

        /// <summary>
        /// The edit log, helper details and transactions are each fetched by molding entry id
        /// alone.
        /// </summary>
        public Task<DataTable> FetcheditlogMoldingEntry(MoldProductionRegisterRequestContext obj) => GetDataTableAsync("FetchEditLogMoldingEntry", p => p.AddWithValue("@MoldingEntryId", obj.MoldingEntryId));

        public Task<DataTable> FetchMoldingEntryTrans(MoldProductionRegisterRequestContext obj) => GetDataTableAsync("FetchMoldingEntryTrans", p => p.AddWithValue("@MoldingEntryId", obj.MoldingEntryId));

        /// <summary>
        /// The register page and the mold total both use Filters, so they match the same rows.
        /// </summary>
        public Task<DataTable> FetchMoldingEntryDetailsForRegister(MoldProductionRegisterRequestContext obj) => GetDataTableAsync("FetchMoldingEntryDetailsForRegister", p => Filters(p, obj));

        /// <summary>
        /// Filters sends PageNumber and PageSize here as well, the same values the page query gets.
        /// </summary>
        public Task<int> FetchMoldQty(MoldProductionRegisterRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("FetchMoldQty", p => Filters(p, obj))));

        /// <summary>
        /// A null scalar is replaced by 0 before conversion, so the caller gets 0 in that case.
        /// </summary>
        public Task<int> FetchPlanMasterIdByMolding(MoldProductionRegisterRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("FetchPlanMasterIdByMolding", p => p.AddWithValue("@MoldingEntryId", obj.MoldingEntryId)) ?? 0));

        /// <summary>
        /// Reads through the core production procedure CoreProductionGetCastingAllDetailsById,
        /// keyed by casting id alone.
        /// </summary>
        public Task<DataTable> FetchCastingAllDetailsById(MoldProductionRegisterRequestContext obj) => GetDataTableAsync("CoreProductionGetCastingAllDetailsById", p => p.AddWithValue("@CastingId", obj.CastingId));

        public Task<DataTable> FetchRejectionReasonForMolding(MoldProductionRegisterRequestContext obj) => GetDataTableAsync("FetchRejectionReasonForMolding", p => p.AddWithValue("@EntityId", obj.EntityId));

        public Task<DataTable> GetShiftForMold(MoldProductionRegisterRequestContext obj) => GetDataTableAsync("GetShiftForMold", p => p.AddWithValue("@EntityId", obj.EntityId));

        /// <summary>
        /// Entity and plant form the scope shared by the distinct lookups, FetchMethodNo and,
        /// through Filters, the register queries.
        /// </summary>
        private static void Entity(MySqlParameterCollection p, MoldProductionRegisterRequestContext obj)
        {
            p.AddWithValue("@EntityId", obj.EntityId);
            p.AddWithValue("@PlantId", obj.PlantId);
        }

        /// <summary>
        /// Calls Entity first, then adds the dates, casting, pattern, shift and paging. A change
        /// here alters both FetchMoldingEntryDetailsForRegister and FetchMoldQty.
        /// </summary>
        private static void Filters(MySqlParameterCollection p, MoldProductionRegisterRequestContext obj)
        {
            Entity(p, obj);
            p.AddWithValue("@FromDate", obj.FromDate);
            p.AddWithValue("@ToDate", obj.ToDate);
            p.AddWithValue("@CastingId", obj.CastingId);
            p.AddWithValue("@PatternId", obj.PatternId);
            p.AddWithValue("@ShiftId", obj.ShiftId);
            p.AddWithValue("@PageNumber", obj.PageNumber);
            p.AddWithValue("@PageSize", obj.PageSize);
        }
    }
}
