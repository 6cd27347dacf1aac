/*
 * Turns core production register requests into calls to named database procedures. Each public
 * method fills a MySqlParameterCollection in a lambda and hands it, with a procedure name, to
 * GetDataTable or ExecuteScalar from DataProviderBase. It then wraps the finished value in
 * Task.FromResult. Because the database work runs before the task is built, callers get a task
 * that has already completed, and a database exception is thrown from the call itself rather than
 * from an await. The paged list, the count and the report share Filters so they filter alike, and
 * insert and update share Save so both send the same entry fields.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;
using DAL.Models.Request.CoreProduction;
using MySqlConnector;

namespace DAL
{
    public partial class CoreProductionRegisterDataProvider
    {
        public Task<DataTable> GetCoreEntryDetails(CoreProductionRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("CoreProductionGetEntryDetails", p => Filters(p, obj, true)));

        /// <summary>
        /// Counts the rows behind the paged list using the same seven filters and no paging. For
        /// example, 45 matching rows at a PageSize of 20 would need 3 pages. Convert.ToInt32 turns
        /// a null scalar into 0 and throws OverflowException for a value outside the int range.
        /// </summary>
        public Task<int> GetTotalRecords(CoreProductionRegisterRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("CoreProductionTotalRecords", p => Filters(p, obj, false))));

        /// <summary>
        /// Runs unpaged over the same filters as the list, so it returns every matching row instead
        /// of a single page.
        /// </summary>
        public Task<DataTable> GetCoreProductionReport(CoreProductionRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("CoreProductionGetReport", p => Filters(p, obj, false)));

        /// <summary>
        /// Sends only the entity and casting ids from the request and ignores its date and paging
        /// fields.
        /// </summary>
        public Task<DataTable> GetPatternDieCode(CoreProductionRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("CoreProductionGetPatternDieCode", p => { p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@CastingId", obj.CastingId); }));

        public Task<DataTable> GetReason(CoreProductionRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("CoreProductionGetReason", p => p.AddWithValue("@EntityId", obj.EntityId)));

        /// <summary>
        /// Unlike its neighbours, takes plain values instead of the request context, so it can be
        /// called without building a CoreProductionRegisterRequestContext.
        /// </summary>
        public Task<DataTable> FetchReasonByDepartment(int entityId, string departmentCode) =>
            Task.FromResult(GetDataTable("FetchReasonByDepartment", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@DepartmentCode", departmentCode); }));

        public Task<DataTable> GetCoreHelper(CoreProductionRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("CoreProductionGetHelper", p => p.AddWithValue("@EntityId", obj.EntityId)));

        public Task<DataTable> GetCastingAllDetailsById(CoreProductionRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("CoreProductionGetCastingAllDetailsById", p => p.AddWithValue("@CastingId", obj.CastingId)));

        /// <summary>
        /// All four arguments go through unchanged. usedForProduction is sent as a bool and not
        /// converted to a number.
        /// </summary>
        public Task<DataTable> FetchAllCoreBox(Guid castingId, Guid patternId, int entityId, bool usedForProduction) =>
            Task.FromResult(GetDataTable("FetchAllCoreBox", p =>
            {
                p.AddWithValue("@CastingId", castingId);
                p.AddWithValue("@PatternId", patternId);
                p.AddWithValue("@EntityId", entityId);
                p.AddWithValue("@UsedForProduction", usedForProduction);
            }));

        /// <summary>
        /// Looks up stock by entity, plant and core. These are the same three ids Filters sends,
        /// but without dates.
        /// </summary>
        public Task<DataTable> FetchCoreAvailableStock(CoreProductionRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("FetchCoreAvailableStock", p => { p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PlantId", obj.PlantId); p.AddWithValue("@CoreId", obj.CoreId); }));

        /// <summary>Flags the entry deleted and takes its cores back out of stock; 1 when deleted.</summary>
        public Task<int> DeleteCoreProductionDetails(CoreProductionRegisterRequestContext obj, bool isInwardBatchWise, bool isConsumptionMethod) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("DeleteCoreProductionDetails", p =>
            {
                // Only the entry id and the acting user come from the request. The two flags are
                // separate arguments, so the caller decides them on each delete.
                p.AddWithValue("@CoreProductionMasterId", obj.CoreProductionMasterId);
                p.AddWithValue("@UserId", obj.UserId);
                p.AddWithValue("@IsInwardBatchWise", isInwardBatchWise);
                p.AddWithValue("@IsConsumptionMethod", isConsumptionMethod);
            })));

        /// <summary>Table of the entry with its core rows.</summary>
        public Task<DataTable> FetchCoreEntryDetails(CoreProductionRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("FetchCoreEntryDetails", p => p.AddWithValue("@CoreProductionMasterId", obj.CoreProductionMasterId)));

        /// <summary>
        /// sandProductionModule is passed as a plain int, the same way
        /// FetchCoreSandConsumptionMaster passes it.
        /// </summary>
        public Task<DataTable> FetchConsumptionDetail(Guid coreProductionId, int sandProductionModule) =>
            Task.FromResult(GetDataTable("FetchCoreConsumptionDetail", p => { p.AddWithValue("@CoreProductionId", coreProductionId); p.AddWithValue("@SandProductionModule", sandProductionModule); }));

        public Task<DataTable> FetchPlanningDetails(Guid coreProductionId) =>
            Task.FromResult(GetDataTable("FetchCorePlanningDetails", p => p.AddWithValue("@CoreProductionId", coreProductionId)));

        public Task<DataTable> FetchCoreSandConsumptionMaster(Guid coreProductionMasterId, int sandProductionModule) =>
            Task.FromResult(GetDataTable("FetchCoreSandConsumptionMaster", p => { p.AddWithValue("@CoreProductionMasterId", coreProductionMasterId); p.AddWithValue("@SandProductionModule", sandProductionModule); }));

        /// <summary>
        /// Here the plant id is a string and isPOPlantWiseUser is an int rather than a bool. Both
        /// go to the procedure exactly as given.
        /// </summary>
        public Task<DataTable> FetchCoreEntryDetailsByDate(int entityId, DateTime date, string plantId, int isPOPlantWiseUser) =>
            Task.FromResult(GetDataTable("FetchCoreEntryDetailsByDate", p =>
            {
                p.AddWithValue("@EntityId", entityId);
                p.AddWithValue("@CoreDate", date);
                p.AddWithValue("@PlantId", plantId);
                p.AddWithValue("@IsPOPlantWiseUser", isPOPlantWiseUser);
            }));

        public Task<DataTable> FetchCoreBoxDetails(Guid coreMasterId) =>
            Task.FromResult(GetDataTable("FetchCoreBoxDetails", p => p.AddWithValue("@CoreMasterId", coreMasterId)));

        /// <summary>
        /// The scalar is coalesced to 0 before conversion, so a null result gives 0. The int
        /// returned widens without loss to the long planMasterId that FetchPlanningRecord takes.
        /// </summary>
        public Task<int> FetchPlanMasterIdByCoreProduction(CoreProductionRegisterRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("FetchPlanMasterIdByCoreProduction", p => p.AddWithValue("@CoreProductionMasterId", obj.CoreProductionMasterId)) ?? 0));

        public Task<DataTable> FetchCoreDetails(CoreProductionRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("FetchCoreDetails", p => { p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@CastingId", obj.CastingId); }));

        /// <summary>
        /// Sends the plan, casting and core master ids together with the printOrderNumber flag as a
        /// bool.
        /// </summary>
        public Task<DataTable> FetchPlanningRecord(long planMasterId, Guid castingId, Guid coreMasterId, bool printOrderNumber) =>
            Task.FromResult(GetDataTable("FetchCorePlanningRecord", p =>
            {
                p.AddWithValue("@PlanMasterId", planMasterId);
                p.AddWithValue("@CastingId", castingId);
                p.AddWithValue("@CoreMasterId", coreMasterId);
                p.AddWithValue("@PrintOrderNumber", printOrderNumber);
            }));

        /// <summary>
        /// Five keys. Here the plant id is a long, while other methods in this class pass it
        /// through the request or as a string.
        /// </summary>
        public Task<DataTable> FetchOnFloorStock(int entityId, Guid purchaseItemId, int rawBatchId, Guid materialIssueTransId, long plantId) =>
            Task.FromResult(GetDataTable("FetchCoreOnFloorStock", p =>
            {
                p.AddWithValue("@EntityId", entityId);
                p.AddWithValue("@PurchaseItemId", purchaseItemId);
                p.AddWithValue("@RawBatchId", rawBatchId);
                p.AddWithValue("@MaterialIssueTransId", materialIssueTransId);
                p.AddWithValue("@PlantId", plantId);
            }));

        /// <summary>Stores a new entry with its core rows, consumption and helpers; 1 when saved.</summary>
        public Task<int> InsertCoreProduction(DBCoreProductionCreateRequest obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("InsertCoreProduction", p => { Save(p, obj); p.AddWithValue("@EntryNo", obj.EntryNo); })));

        /// <summary>Replaces the entry's values, core rows, consumption and helpers; 1 when saved.</summary>
        public Task<int> UpdateCoreProduction(DBCoreProductionUpdateRequest obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("UpdateCoreProduction", p => { Save(p, obj); p.AddWithValue("@CoreProductionMasterId", obj.CoreProductionMasterId); })));

        private static void Save(MySqlParameterCollection p, DBCoreProductionCreateRequest obj)
        {
            p.AddWithValue("@EntityId", obj.EntityId);
            p.AddWithValue("@CoreDate", obj.CoreDate);
            p.AddWithValue("@StartTime", obj.StartTime);
            p.AddWithValue("@EndTime", obj.EndTime);
            p.AddWithValue("@CastingId", obj.CastingId);
            p.AddWithValue("@CoreMakerId", obj.CoreMakerId);
            p.AddWithValue("@SandTypeId", obj.SandTypeId);
            p.AddWithValue("@CoreShiftId", obj.CoreShiftId);
            p.AddWithValue("@MachineId", obj.MachineId);
            p.AddWithValue("@CoreProductionType", obj.CoreProductionType);
            // The parameter name and the property name differ: @SandWeight carries
            // ApproxConsumedSandWeight.
            p.AddWithValue("@SandWeight", obj.ApproxConsumedSandWeight);
            p.AddWithValue("@NewSandWeight", obj.NewSandWeight);
            p.AddWithValue("@ShotsNumber", obj.ShotsNumber);
            p.AddWithValue("@SandWastage", obj.SandWastage);
            p.AddWithValue("@SandReasonId", obj.SandReasonId);
            p.AddWithValue("@Remarks", obj.Remarks);
            // Uses CorePlantId unless it is 0, and otherwise falls back to PlantMasterId. For
            // example, CorePlantId 7 sends 7, while CorePlantId 0 with PlantMasterId 4 sends 4.
            p.AddWithValue("@PlantId", obj.CorePlantId != 0 ? obj.CorePlantId : obj.PlantMasterId);
            p.AddWithValue("@UserId", obj.UserId);
            // CoreRows and StockRows are both built from XmlCoreDetails. They differ only in the
            // names handed to XmlRows.ToJson, and StockRows is also given CoreMasterID and
            // CoreBoxID.
            p.AddWithValue("@CoreRows", XmlRows.ToJson(obj.XmlCoreDetails, "CoreDetailsTable"));
            p.AddWithValue("@StockRows", XmlRows.ToJson(obj.XmlCoreDetails, "StockXML", "CoreMasterID", "CoreBoxID"));
            // Helper rows come from XmlMoldingHelper under the name ModingHelper. That string is
            // what XmlRows.ToJson receives.
            p.AddWithValue("@HelperRows", XmlRows.ToJson(obj.XmlMoldingHelper, "ModingHelper"));
        }

        /// <summary>
        /// Every caller gets the same seven filter values, and paged adds two more. The list and
        /// the count must keep using this one helper, or the total stops describing the pages.
        /// </summary>
        private static void Filters(MySqlParameterCollection p, CoreProductionRegisterRequestContext obj, bool paged)
        {
            p.AddWithValue("@EntityId", obj.EntityId);
            p.AddWithValue("@PlantId", obj.PlantId);
            p.AddWithValue("@FromDate", obj.FromDate);
            p.AddWithValue("@ToDate", obj.ToDate);
            p.AddWithValue("@CoreId", obj.CoreId);
            p.AddWithValue("@CoreMakerId", obj.CoreMakerId);
            p.AddWithValue("@ShiftId", obj.ShiftId);
            if (paged)
            {
                p.AddWithValue("@PageNumber", obj.PageNumber);
                p.AddWithValue("@PageSize", obj.PageSize);
            }
        }
    }
}
