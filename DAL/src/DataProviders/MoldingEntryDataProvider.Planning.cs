/*
 * Reads and saves molding entries through named database procedures, each result wrapped in an
 * already completed Task. Most reads go through Table, which turns a list of parameter names into
 * "@Name" parameters and asks Value for each one's context field, so a new read needs only its
 * procedure name and the names it uses. Save fills one fixed parameter list for both insert and
 * update and sends the pattern, sand and BOQ child tables as JSON text. Every call runs
 * synchronously before its Task is returned, so awaiting it brings no concurrency.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;
using Newtonsoft.Json;

namespace DAL
{
    public partial class MoldingEntryDataProvider
    {
        public Task<DataTable> FetchMoldboxNameAsync(MoldingEntryContext obj) => Table("FetchMoldboxName", obj, "EntityId");

        public Task<DataTable> FetchMoldingEntryDetailsByDateAsync(MoldingEntryContext obj) => Table("FetchMoldingEntryDetailsByDate", obj, "EntityId", "PlantId", "Date");

        /// <summary>Table 0: the entry; table 1: its pattern rows; table 2: its helpers; table 3: its consumption.</summary>
        public Task<DataSet> FetchMoldingEntryDetailsAsync(MoldingEntryContext obj) =>
            Task.FromResult(GetDataSet("FetchMoldingEntryDetails", p => p.AddWithValue("@MoldingEntryId", obj.MOLDINGENTRYMASTERID)));

        public Task<DataTable> FetchMoldTypeAsync(MoldingEntryContext obj) => Table("FetchMoldType", obj, "EntityId");

        public Task<DataTable> FetchEditTimeReasonMasterForMoldingAsync(MoldingEntryContext obj) => Table("FetchEditTimeReasonMasterForMolding", obj, "EntityId");

        /// <summary>
        /// Keyed only by PatternId; no entity or plant value is sent, unlike the casting-name reads
        /// below.
        /// </summary>
        public Task<DataTable> FetchPatternCastingDetailForMoldingAsync(MoldingEntryContext obj) => Table("FetchPatternCastingDetailForMolding", obj, "PatternId");

        public Task<DataTable> FetchMoldingHeatCodeHistoryEditAsync(MoldingEntryContext obj) => Table("FetchMoldingHeatCodeHistoryEdit", obj, "MoldingEntryId");

        public Task<DataTable> FetchCustomerOrderDetailsForMoldingAsync(MoldingEntryContext obj) => Table("FetchCustomerOrderDetailsForMolding", obj, "EntityId", "CastingId");

        /// <summary>
        /// Keyed by the entry id, the same field that FetchMoldingHeatCodeHistoryEditAsync and
        /// FetchMoldingEntryTransAsync send.
        /// </summary>
        public Task<DataTable> FetchMoldingImageAsync(MoldingEntryContext obj) => Table("FetchMoldingImage", obj, "MoldingEntryId");

        public Task<DataTable> FetchCastingNameAllDistinctAsync(MoldingEntryContext obj) => Table("FetchCastingNameAllDistinct", obj, "EntityId", "PlantId");

        public Task<DataTable> FetchCastingNameFromMoldPlanAsync(MoldingEntryContext obj) => Table("FetchCastingNameFromMoldPlan", obj, "EntityId", "PlantId", "Date");

        /// <summary>
        /// For the pattern rows in DTPATTERNID (PatternId, CastingId, Qty): table 0 the castings'
        /// weights, table 1 their cores' weights.
        /// </summary>
        public Task<DataSet> FetchWeightDensityAsync(MoldingEntryContext obj) =>
            Task.FromResult(GetDataSet("FetchWeightDensity", p => p.AddWithValue("@PatternRows", JsonConvert.SerializeObject(obj.DTPATTERNID ?? new DataTable()))));

        /// <summary>Table 0: the pattern's castings (Castings, MultiCastingID); table 1: its weight (GrossWt).</summary>
        public Task<DataSet> FetchPatternsCastingAsync(MoldingEntryContext obj) =>
            Task.FromResult(GetDataSet("FetchPatternsCasting", p => p.AddWithValue("@PatternId", obj.PATTERNID)));

        public Task<DataTable> FetchPatternBOQDetailAsync(MoldingEntryContext obj) => Table("FetchPatternBOQDetail", obj, "PatternId", "EntityId", "PlantId");

        public Task<DataTable> FetchPatternsQtyAsync(MoldingEntryContext obj) => Table("FetchPatternsQty", obj, "PatternId");

        public Task<DataTable> FetchCoreNoOfCorePerCastingByPatternIdAsync(MoldingEntryContext obj) => Table("FetchCoreNoOfCorePerCastingByPatternId", obj, "PatternId");

        public Task<DataTable> FetchMoldingEntryTransAsync(MoldingEntryContext obj) => Table("FetchMoldingEntryTrans", obj, "MoldingEntryId");

        public Task<DataTable> FetchMoldboxVolumeAsync(MoldingEntryContext obj) => Table("FetchMoldboxVolume", obj, "MoldBoxId");

        public Task<DataTable> FetchMatchPlateCodeByPatternAsync(MoldingEntryContext obj) => Table("FetchMatchPlateCodeByPattern", obj, "PatternId");

        public Task<DataTable> FetchPatternCodeQtyAsync(MoldingEntryContext obj) => Table("FetchPatternCodeQty", obj, "PatternId");

        public Task<DataTable> FetchMoldlineByPatternAsync(MoldingEntryContext obj) => Table("FetchMoldlineByPattern", obj, "PatternId");

        public Task<DataTable> FetchMoldboxByPatternAsync(MoldingEntryContext obj) => Table("FetchMoldboxByPattern", obj, "PatternId");

        public Task<DataTable> FetchMoldBoxDetailsAsync(MoldingEntryContext obj) => Table("FetchMoldBoxDetails", obj, "EntityId", "MoldBoxId");

        public Task<DataTable> FetchSandWeightByPatternAsync(MoldingEntryContext obj) => Table("FetchSandWeightByPattern", obj, "PatternId");

        /// <summary>
        /// Calls the procedure FetchMoldAvailableStock, whose name differs from the method's, so
        /// trace it by procedure name.
        /// </summary>
        public Task<DataTable> FetchAvailableStockAsync(MoldingEntryContext obj) => Table("FetchMoldAvailableStock", obj, "EntityId", "PlantId", "PatternId");

        public Task<DataTable> FetchSandtypeByPatternAsync(MoldingEntryContext obj) => Table("FetchSandtypeByPattern", obj, "PatternId");

        /// <summary>
        /// Bypasses Table because SANDTYPEID has no case in Value; routing "SandTypeId" through
        /// Table would throw ArgumentException.
        /// </summary>
        public Task<DataTable> FetchSandDensityAndConsumptionAsync(MoldingEntryContext obj) =>
            Task.FromResult(GetDataTable("FetchSandDensityAndConsumption", p => { p.AddWithValue("@EntityId", obj.ENTITYID); p.AddWithValue("@SandTypeId", obj.SANDTYPEID); }));

        public Task<DataTable> FetchMoldlineByMatchplateAsync(MoldingEntryContext obj) => Table("FetchMoldlineByMatchplate", obj, "MatchPlateId");

        public Task<DataTable> FetchMoldboxByMatchplateAsync(MoldingEntryContext obj) => Table("FetchMoldboxByMatchplate", obj, "MatchPlateId");

        /// <summary>The plan's rows for the casting with what molding has made against them.</summary>
        public Task<DataTable> FetchPlanningRecordMoldProductionAsync(MoldingEntryContext obj) => Table("FetchPlanningRecordMoldProduction", obj, "PlanMasterId", "CastingId", "MoldingEntryId");

        /// <summary>The day's mold plan rows for the casting with what molding has made against them.</summary>
        public Task<DataTable> FetchPlanningRecordFromMoldPlanAsync(MoldingEntryContext obj) => Table("FetchPlanningRecordFromMoldPlan", obj, "EntityId", "PlantId", "Date", "CastingId", "MoldingEntryId");

        /// <summary>
        /// Calls FetchMoldOnFloorStock; PlantId follows Value's string rule.
        /// </summary>
        public Task<DataTable> FetchOnFloorStockAsync(MoldingEntryContext obj) => Table("FetchMoldOnFloorStock", obj, "EntityId", "PlantId");

        /// <summary>
        /// Sends five filters from the context through Value: entity, plant, date, molder and
        /// shift, in that order.
        /// </summary>
        public Task<DataTable> FetchMoldPlanDetailsByMolderAndShiftAndPlantDateAsync(MoldingEntryContext obj) =>
            Table("FetchMoldPlanDetailsByMolderAndShiftAndPlantDate", obj, "EntityId", "PlantId", "Date", "MolderId", "ShiftId");

        /// <summary>
        /// Returns a Task like its neighbours despite lacking the Async suffix; the date range
        /// comes from FROMDATE and TODATE.
        /// </summary>
        public Task<DataTable> GetMoldingRejection(MoldingEntryContext obj) => Table("GetMoldingRejection", obj, "EntityId", "PlantId", "FromDate", "ToDate");

        public Task<DataTable> GetMoldPlanPatternAsync(MoldingEntryContext obj) => Table("GetMoldPlanPattern", obj, "EntityId", "PlantId", "Date", "PlanMasterId");

        public Task<DataTable> FetchMaxAndDuplicateHeatCodeAsync(MoldingEntryContext obj) => Table("FetchMaxAndDuplicateHeatCode", obj, "EntityId", "HeatCode", "MoldingEntryId");

        /// <summary>Stores a new molding entry with its pattern rows and sand and BOQ consumption; returns 1 when saved.</summary>
        public Task<int> InsertMoldingEntryMasterAsync(MoldingEntryContext obj) => Save("InsertMoldingEntryMaster", obj);

        /// <summary>Replaces a molding entry, its pattern rows and consumption; returns 1 when saved.</summary>
        public Task<int> UpdateMoldingEntryMasterAsync(MoldingEntryContext obj) => Save("UpdateMoldingEntryMaster", obj);

        /// <summary>
        /// Shared by insert and update, so both procedures must accept exactly this parameter set;
        /// the scalar result goes through Convert.ToInt32, which gives 0 for a null result and
        /// throws InvalidCastException on DBNull.
        /// </summary>
        private Task<int> Save(string procedureName, MoldingEntryContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar(procedureName, p =>
            {
                // Sent on insert as well, so whatever MOLDINGENTRYMASTERID holds reaches
                // InsertMoldingEntryMaster unchanged.
                p.AddWithValue("@MoldingEntryId", obj.MOLDINGENTRYMASTERID);
                p.AddWithValue("@EntryNo", obj.ENTRYNO);
                // Context field names and parameter names diverge here (DATE becomes @MoldingDate,
                // BUNCHWT becomes @BunchWeight), so match fields to parameters by this list rather
                // than by name.
                p.AddWithValue("@MoldingDate", obj.DATE);
                p.AddWithValue("@ShiftId", obj.SHIFTID);
                p.AddWithValue("@MolderId", obj.MOLDERID);
                p.AddWithValue("@MoldLineId", obj.MOLDLINEID);
                p.AddWithValue("@MoldBoxId", obj.MOLDBOXID);
                p.AddWithValue("@MoldTypeId", obj.MOLDTYPEID);
                p.AddWithValue("@SandTypeId", obj.SANDTYPEID);
                p.AddWithValue("@MoldQty", obj.MOLDQTY);
                p.AddWithValue("@OkQty", obj.OKQTY);
                p.AddWithValue("@RejectedQty", obj.REJECTEDQTY);
                p.AddWithValue("@ReasonId", obj.REASONID);
                p.AddWithValue("@BunchWeight", obj.BUNCHWT);
                p.AddWithValue("@SandWeight", obj.SANDWEIGHT);
                p.AddWithValue("@PlanMasterId", obj.PLANMASTERID);
                p.AddWithValue("@Remarks", obj.REMARKS);
                p.AddWithValue("@EntityId", obj.ENTITYID);
                p.AddWithValue("@PlantId", obj.PLANTID);
                p.AddWithValue("@UserId", obj.USERID);
                p.AddWithValue("@ProcessEntryStartFromMolding", obj.PROCESSENTRYSTARTFROMMOLDING);
                p.AddWithValue("@HeatCode", obj.HEATCODE);
                // Child rows go as JSON text: Json.NET writes a DataTable as an array of row
                // objects keyed by column name, and a null table is replaced by an empty DataTable
                // so the procedure receives "[]" rather than "null".
                p.AddWithValue("@PatternRows", JsonConvert.SerializeObject(obj.MOLDINGENTRYPATTERNMAPPINGTABLE ?? new DataTable()));
                p.AddWithValue("@SandRows", JsonConvert.SerializeObject(obj.DTSANDCONSUMPTION ?? new DataTable()));
                p.AddWithValue("@BOQRows", JsonConvert.SerializeObject(obj.DTMOLDBOQCONSUMPTION ?? new DataTable()));
            })));

        /// <summary>Runs a procedure with the named context values as its parameters.</summary>
        private Task<DataTable> Table(string procedureName, MoldingEntryContext obj, params string[] names) =>
            Task.FromResult(GetDataTable(procedureName, p =>
            {
                // Each name becomes "@" plus the name, in the given order; for example names
                // EntityId and PlantId with PLANTIDSTRING empty and PLANTID 4 give @EntityId =
                // ENTITYID and @PlantId = "4".
                foreach (var name in names)
                    p.AddWithValue("@" + name, Value(obj, name));
            }));

        /// <summary>
        /// Maps a parameter name to its context field; the switch is case-sensitive, so "entityid"
        /// or any name without a case throws ArgumentException carrying that name.
        /// </summary>
        private static object Value(MoldingEntryContext obj, string name)
        {
            switch (name)
            {
                case "EntityId": return obj.ENTITYID;
                // PlantId is always sent as a string: a non-empty PLANTIDSTRING wins, otherwise
                // PLANTID is converted with ToString, so PLANTIDSTRING null and PLANTID 7 give
                // "7".
                case "PlantId": return string.IsNullOrEmpty(obj.PLANTIDSTRING) ? obj.PLANTID.ToString() : obj.PLANTIDSTRING;
                case "Date": return obj.DATE;
                case "FromDate": return obj.FROMDATE;
                case "ToDate": return obj.TODATE;
                case "PatternId": return obj.PATTERNID;
                case "CastingId": return obj.CASTINGID;
                // The name MoldingEntryId reads MOLDINGENTRYMASTERID, the same field Save sends as
                // @MoldingEntryId.
                case "MoldingEntryId": return obj.MOLDINGENTRYMASTERID;
                case "MoldBoxId": return obj.MOLDBOXID;
                case "MatchPlateId": return obj.MATCHPLATEID;
                case "PlanMasterId": return obj.PLANMASTERID;
                case "MolderId": return obj.MOLDERID;
                case "ShiftId": return obj.SHIFTID;
                case "HeatCode": return obj.HEATCODE;
                default: throw new ArgumentException(name);
            }
        }
    }
}
