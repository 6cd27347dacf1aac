/*
 * Writes and reads melting entries. The two inserts send their fields directly and return whether
 * ExecuteNonQuery reported more than zero rows; the charge lines go in as one XML string. Most
 * reads go through ByMelting, which sends batch, entity and plant via AddMelting; others append
 * one or two values after those three, and GetDataForConsumptionEdit sends the batch alone.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models;
using MySqlConnector;

namespace DAL
{
    /// <summary>
    /// The melting entry: heat readings, charge transactions and the lookups of the melting screen.
    /// </summary>
    public partial class MeltingDataProvider
    {
        /// <summary>
        /// Batch, entity and plant in that order; reads that need more append their values after
        /// these.
        /// </summary>
        private static void AddMelting(MySqlParameterCollection p, MeltingMasterEntries obj)
        {
            p.AddWithValue("@BatchId", obj.Batchid);
            p.AddWithValue("@EntityId", obj.EntityId);
            p.AddWithValue("@PlantId", obj.PlantId);
        }

        /// <summary>
        /// Read helper for procedures that need only AddMelting's three values.
        /// </summary>
        private Task<DataTable> ByMelting(string procedure, MeltingMasterEntries obj) => Task.FromResult(GetDataTable(procedure, p => AddMelting(p, obj)));

        /// <summary>
        /// Heat timings, meter readings and temperatures go in as given; the result is true when
        /// ExecuteNonQuery reports at least one row, so 1 gives true and 0 gives false.
        /// </summary>
        public Task<bool> MeltingHeatProperties_Insert(MeltingHeatProperties obj) =>
            Task.FromResult(ExecuteNonQuery("MeltingHeatProperties_Insert", p =>
            {
                p.AddWithValue("@HeatNo", obj.heatNo);
                p.AddWithValue("@LogSheetNo", obj.logSheetNo);
                p.AddWithValue("@StartTime", obj.startTime);
                p.AddWithValue("@EndTime", obj.endTime);
                p.AddWithValue("@SuperHeatTime", obj.superHeatTime);
                p.AddWithValue("@StartMeterReading", obj.startMeterReading);
                p.AddWithValue("@EndMeterReading", obj.endMeterReading);
                p.AddWithValue("@MeltingTemp", obj.meltingTemp);
                p.AddWithValue("@FirstBoxPouringTemp", obj.firstBoxPouringTemp);
                // The parameter and the model member are both spelled LasttBoxPouringTemp, with
                // two t's.
                p.AddWithValue("@LasttBoxPouringTemp", obj.lasttBoxPouringTemp);
            }) > 0);

        /// <summary>
        /// xmlString: &lt;DataTable&gt;&lt;Table&gt;&lt;ItemName/&gt;&lt;ConsumptionQTY/&gt;&lt;/Table&gt;... one Table per item.
        /// </summary>
        public Task<bool> MeltingMasterTransactions_Insert(MeltingMasterEntries obj, string xmlString) =>
            Task.FromResult(ExecuteNonQuery("MeltingMasterTransactions_Insert", p =>
            {
                // Header values come from lower-case model members, entity and plant from
                // capitalised ones; the charge lines arrive only in xmlString.
                p.AddWithValue("@Furnace", obj.furnace);
                p.AddWithValue("@MeltingDate", obj.meltingDate);
                p.AddWithValue("@Shift", obj.shift);
                p.AddWithValue("@HeatNo", obj.heatNo);
                p.AddWithValue("@Metal", obj.metal);
                p.AddWithValue("@Melter", obj.melter);
                p.AddWithValue("@MetalCharge", obj.metalCharge);
                // The XML goes as one string parameter and is not checked here; a malformed string
                // reaches the procedure as is.
                p.AddWithValue("@Transactions", xmlString);
                p.AddWithValue("@EntityId", obj.EntityId);
                p.AddWithValue("@PlantId", obj.PlantId);
            }) > 0);

        public Task<DataTable> GetMeltingStartTime(MeltingMasterEntries obj) => ByMelting("GetMeltingStartTime", obj);

        /// <summary>
        /// The only value added to the shared three is the furnace.
        /// </summary>
        public Task<DataTable> GetFurnaceAvgMin(MeltingMasterEntries obj) =>
            Task.FromResult(GetDataTable("GetFurnaceAvgMin", p => { AddMelting(p, obj); p.AddWithValue("@Furnace", obj.furnace); }));

        public Task<DataTable> FetchConsumptionPlanWise(MeltingMasterEntries obj) => ByMelting("FetchConsumptionPlanWise", obj);

        /// <summary>
        /// Adds the purchase item after the shared three, for one item's consumption.
        /// </summary>
        public Task<DataTable> FetchConsumptionBatchPlanItemWise(MeltingMasterEntries obj) =>
            Task.FromResult(GetDataTable("FetchConsumptionBatchPlanItemWise", p => { AddMelting(p, obj); p.AddWithValue("@PurchaseItemId", obj.PURCHASEITEMID); }));

        /// <summary>
        /// Adds the heat number after the shared three.
        /// </summary>
        public Task<DataTable> GetBatchID(MeltingMasterEntries obj) =>
            Task.FromResult(GetDataTable("GetBatchID", p => { AddMelting(p, obj); p.AddWithValue("@HeatNo", obj.heatNo); }));

        public Task<DataTable> GetConsumptionDataProduction(MeltingMasterEntries obj) => ByMelting("GetConsumptionDataProduction", obj);

        /// <summary>
        /// Sends the batch alone, without entity or plant, unlike every other read in this file.
        /// </summary>
        public Task<DataTable> GetDataForConsumptionEdit(MeltingMasterEntries obj) =>
            Task.FromResult(GetDataTable("GetDataForConsumptionEdit", p => p.AddWithValue("@BatchId", obj.Batchid)));

        /// <summary>
        /// Adds metal and charge name after the shared three, five values in all.
        /// </summary>
        public Task<DataTable> GetDataForConsumptionEditqtyCTYPE(MeltingMasterEntries obj) =>
            Task.FromResult(GetDataTable("GetDataForConsumptionEditqtyCTYPE", p => { AddMelting(p, obj); p.AddWithValue("@MetalId", obj.MetalID); p.AddWithValue("@ChargeName", obj.ChargeName); }));

        public Task<DataTable> GetRRValueMeltingConvertToRR(MeltingMasterEntries obj) => ByMelting("GetRRValueMeltingConvertToRR", obj);

        /// <summary>
        /// Adds the melting date after the shared three.
        /// </summary>
        public Task<DataTable> GetDateWiseHeatDtl(MeltingMasterEntries obj) =>
            Task.FromResult(GetDataTable("GetDateWiseHeatDtl", p => { AddMelting(p, obj); p.AddWithValue("@MeltingDate", obj.meltingDate); }));

        public Task<DataTable> GetPendingHeatDetails(MeltingMasterEntries obj) => ByMelting("GetPendingHeatDetails", obj);

        public Task<DataTable> GetBatchWiseCorrection(MeltingMasterEntries obj) => ByMelting("GetBatchWiseCorrection", obj);

        public Task<DataTable> GetBatchWiseCorrectionDetails(MeltingMasterEntries obj) => ByMelting("GetBatchWiseCorrectionDetails", obj);

        /// <summary>
        /// The items of the metal's charge with their ratio and stock (Type R: runner and riser return).
        /// </summary>
        public Task<DataTable> GetChargingEntry(int metalId, string chargeName, bool isConsumptionMethod, int initialLoad, int entityId, long plantId, long batchId) =>
            Task.FromResult(GetDataTable("GetChargingEntryMelting", p =>
            {
                // Seven values in this order; isConsumptionMethod goes as a bool and initialLoad
                // as an int, neither converted here.
                p.AddWithValue("@MetalId", metalId);
                p.AddWithValue("@ChargeName", chargeName);
                p.AddWithValue("@IsConsumptionMethod", isConsumptionMethod);
                p.AddWithValue("@InitialLoad", initialLoad);
                p.AddWithValue("@EntityId", entityId);
                p.AddWithValue("@PlantId", plantId);
                p.AddWithValue("@BatchId", batchId);
            }));
    }
}
