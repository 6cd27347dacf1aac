/*
 * Heat lookups and updates for the melting, pouring and heat-property screens. Every method sends
 * its arguments as named parameters to the routine of the same name. It returns a DataTable, a
 * DataSet where the routine yields several tables, or rows typed as T through the list helper. The
 * typed reads and the two Update methods address the same heat data, keyed by batch id and tab
 * number. General details travel as individual fields, while achieved element values travel as one
 * XML string. Writes return ExecuteNonQuery's count.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using DAL.Models;

namespace DAL
{
    /// <summary>
    /// The production (heat) lookups of the melting, pouring and heat screens and registers.
    /// </summary>
    public partial class ProductionDataProvider
    {
        public DataTable FetchProductionBatchNo(long entityId, string plantId) =>
            GetDataTable("FetchProductionBatchNo", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantIdString", plantId); });

        /// <summary>
        /// The routine name string is kept exactly as the database defines it. The heat is
        /// identified only by its batch id.
        /// </summary>
        public DataTable GetBatchWisePorductionDetail(long batchId) =>
            GetDataTable("GetBatchWisePorductionDetail", p => p.AddWithValue("@BatchId", batchId));

        /// <summary>
        /// The molds made for the batch's castings by pattern and mold type, with the molds still to pour.
        /// </summary>
        public DataTable GetPatternWiseMold(long batchId, Guid patternId, Guid castingId, int entityId, int sandTypeId, int incldPlan, long plantId) =>
            GetDataTable("GetPatternWiseMold", p =>
            {
                p.AddWithValue("@BatchId", batchId);
                p.AddWithValue("@PatternId", patternId);
                p.AddWithValue("@CastingId", castingId);
                p.AddWithValue("@EntityId", entityId);
                p.AddWithValue("@SandTypeId", sandTypeId);
                // incldPlan is an int flag sent as given. FetchMoldCavity takes the same flag,
                // batch and plant, so the two screens read molds and cavities on one basis.
                p.AddWithValue("@IncldPlan", incldPlan);
                p.AddWithValue("@PlantId", plantId);
            });

        /// <summary>
        /// Takes the same batch, casting, plant and plan flag as GetPatternWiseMold, narrowed to
        /// one mold type and metal. isEdit is sent as an int.
        /// </summary>
        public DataTable FetchMoldCavity(int incldPlan, long batchId, Guid moldTypeId, long metalId, Guid castingId, long plantId, int isEdit) =>
            GetDataTable("FetchMoldCavity", p =>
            {
                p.AddWithValue("@IncldPlan", incldPlan);
                p.AddWithValue("@BatchId", batchId);
                p.AddWithValue("@MoldTypeId", moldTypeId);
                p.AddWithValue("@MetalId", metalId);
                p.AddWithValue("@CastingId", castingId);
                p.AddWithValue("@PlantId", plantId);
                p.AddWithValue("@IsEdit", isEdit);
            });

        /// <summary>
        /// The production date is a string and is passed unparsed, so its format is set by the
        /// caller.
        /// </summary>
        public DataTable GetHeatNumbers(string productionDate, long entityId, string plantId) =>
            GetDataTable("GetHeatNumbers", p => { p.AddWithValue("@ProductionDate", productionDate); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantIdString", plantId); });

        /// <summary>
        /// Takes the first mapped row. If the heat has no row for that tab, FirstOrDefault yields
        /// default(T), which is null for a class type, so callers must check it.
        /// </summary>
        public async Task<T> GetHeatGeneralDetailsAsync<T>(int batchId, int tabName) =>
            (await GetListAsync<T>("GetHeatGeneralDetails", p => { p.AddWithValue("@BatchId", batchId); p.AddWithValue("@TabName", tabName); })).FirstOrDefault();

        /// <summary>
        /// Returns every matching row, with tcitm as an extra filter beyond batch and tab.
        /// </summary>
        public Task<IEnumerable<T>> GetHeatElementDetailsAsync<T>(int batchId, int tabName, int tcitm) =>
            GetListAsync<T>("GetHeatElementDetails", p => { p.AddWithValue("@BatchId", batchId); p.AddWithValue("@TabName", tabName); p.AddWithValue("@Tcitm", tcitm); });

        /// <summary>
        /// Every field of the object is sent whatever its value, so the routine receives the full
        /// state of the tab rather than only the changed fields. The result is the affected-row
        /// count.
        /// </summary>
        public int UpdateHeatGeneralDetails(HeatGeneralDetails obj) =>
            ExecuteNonQuery("UpdateHeatGeneralDetails", p =>
            {
                p.AddWithValue("@BatchId", obj.BatchID);
                p.AddWithValue("@TabName", obj.TabName);
                p.AddWithValue("@LogsheetNo", obj.LogsheetNo);
                p.AddWithValue("@StartTime", obj.StartTime);
                p.AddWithValue("@EndTime", obj.EndTime);
                // TimeDuration is sent as supplied and is not worked out here from StartTime and
                // EndTime.
                p.AddWithValue("@TimeDuration", obj.TimeDuration);
                p.AddWithValue("@MeltingTemp", obj.MeltingTemp);
                p.AddWithValue("@FirstBoxPouringTemp", obj.FirstBoxPouringTemp);
                p.AddWithValue("@LastBoxPouringTemp", obj.LastBoxPouringTemp);
                // The readings, the used value, the multiplication factor and the units consumed
                // are all taken from the object as given. Nothing is derived from the from/to
                // readings in this method.
                p.AddWithValue("@Electricalreadingfrom", obj.Electricalreadingfrom);
                p.AddWithValue("@Electricalreadingto", obj.Electricalreadingto);
                p.AddWithValue("@Electricalreadingused", obj.Electricalreadingused);
                p.AddWithValue("@MeterMultiplicationFactor", obj.MeterMultiplicationFactor);
                p.AddWithValue("@ElectricMeterReadingUnitConsumed", obj.ElectricMeterReadingUnitConsumed);
                p.AddWithValue("@HeatTimeReason", obj.HeatTimeReason);
                p.AddWithValue("@Remarks", obj.Remarks);
            });

        /// <summary>
        /// xmlGradeHeatProperty: the achieved values as DataTable XML, one GradeHeatPropertyChemMappingTable element per row.
        /// </summary>
        public int UpdateHeatElementsDetails(int tabName, int batchId, string xmlGradeHeatProperty) =>
            ExecuteNonQuery("UpdateHeatElementsDetails", p => { p.AddWithValue("@TabName", tabName); p.AddWithValue("@BatchId", batchId); p.AddWithValue("@XmlGradeHeatProperty", xmlGradeHeatProperty); });

        /// <summary>
        /// Returns a DataSet because the routine yields more than one table. The final-rejection
        /// flag matches the one sent by the heat-wise in-house process insert.
        /// </summary>
        public DataSet GetHeatNumbersForProcessPerform(long entityId, string plantId, Guid processId, bool inspAgainstFinalRej) =>
            GetDataSet("GetHeatNumbersForProcessPerform", p =>
            {
                p.AddWithValue("@EntityId", entityId);
                p.AddWithValue("@PlantIdString", plantId);
                p.AddWithValue("@ProcessId", processId);
                p.AddWithValue("@InspAgainstFinalRej", inspAgainstFinalRej);
            });

        /// <summary>
        /// Both flags are passed as booleans. The result can hold several tables for the log sheet.
        /// </summary>
        public DataSet GetMeltingLogSheet(int batchId, bool active, bool totalCastingInLogSheet) =>
            GetDataSet("GetMeltingLogSheet", p => { p.AddWithValue("@BatchId", batchId); p.AddWithValue("@Active", active); p.AddWithValue("@TotalCastingInLogSheet", totalCastingInLogSheet); });

        public DataTable GetHeatPropertyReading(int batchId) =>
            GetDataTable("GetHeatPropertyReading", p => p.AddWithValue("@BatchId", batchId));

        /// <summary>
        /// isCasting is sent as-is alongside the casting and metal ids.
        /// </summary>
        public DataTable GetMinMaxpropertyOfMicrostructure(int metalId, Guid castingId, bool isCasting) =>
            GetDataTable("GetMinMaxpropertyOfMicrostructure", p => { p.AddWithValue("@MetalId", metalId); p.AddWithValue("@CastingId", castingId); p.AddWithValue("@IsCasting", isCasting); });

        /// <summary>
        /// Takes no parameters, so the overload that takes only a routine name is used.
        /// </summary>
        public DataSet FetchElements() => GetDataSet("FetchElements");

        /// <summary>
        /// Nine filters, including a bool before15Days flag and both a production date and a
        /// to-date, all passed unchanged.
        /// </summary>
        public DataTable GetHeatNo_HeatPropertiesEntry_Register(int entityId, DateTime toDate, bool before15Days, DateTime productionDate, bool fetchAll, Guid castingId, string heatCode, long batchId, string plantIdString) =>
            GetDataTable("GetHeatNo_HeatPropertiesEntry_Register", p =>
            {
                p.AddWithValue("@EntityId", entityId);
                p.AddWithValue("@ToDate", toDate);
                p.AddWithValue("@Before15Days", before15Days);
                p.AddWithValue("@ProductionDate", productionDate);
                p.AddWithValue("@FetchAll", fetchAll);
                p.AddWithValue("@CastingId", castingId);
                p.AddWithValue("@HeatCode", heatCode);
                p.AddWithValue("@BatchId", batchId);
                p.AddWithValue("@PlantIdString", plantIdString);
            });

        /// <summary>
        /// before15Days is a short here but a bool in the heat-properties register, so the two
        /// routines receive different parameter types.
        /// </summary>
        public DataTable GetHeatNo_HeatTreatment_Register(int entityId, DateTime dateFrom, DateTime dateTo, short before15Days) =>
            GetDataTable("GetHeatNo_HeatTreatment_Register", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@DateFrom", dateFrom); p.AddWithValue("@DateTo", dateTo); p.AddWithValue("@Before15Days", before15Days); });

        /// <summary>
        /// Task.FromResult means the query runs synchronously before the already-completed task is
        /// returned. Furnace and shift are strings.
        /// </summary>
        public Task<DataTable> MeltingDetailDownload(DateTime dateFrom, DateTime dateTo, string plantIdString, int entityId, int operatorId, int batchId, string furnace, string shift, bool assemblyNotFetch) =>
            Task.FromResult(GetDataTable("MeltingDetailDownload", p =>
            {
                p.AddWithValue("@DateFrom", dateFrom);
                p.AddWithValue("@DateTo", dateTo);
                p.AddWithValue("@PlantIdString", plantIdString);
                p.AddWithValue("@EntityId", entityId);
                p.AddWithValue("@OperatorId", operatorId);
                p.AddWithValue("@BatchId", batchId);
                p.AddWithValue("@Furnace", furnace);
                p.AddWithValue("@Shift", shift);
                p.AddWithValue("@AssemblyNotFetch", assemblyNotFetch);
            }));
    }
}
