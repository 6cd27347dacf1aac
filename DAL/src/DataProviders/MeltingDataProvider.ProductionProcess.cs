/*
 * Saves and reads the melting entry of the production process. Every entry call starts with
 * AddMeltingEntry, which sends twenty-two header values, then adds the grids as JSON text:
 * tapping, lining, RR, image and deleted-image tables through JsonConvert, and the charge grid
 * through ChargeRows, which also turns each line's BatchDetails XML into a nested array. The
 * writes return ExecuteNonQuery's count and CheckConsumption a scalar; all run synchronously
 * inside Task.FromResult.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DAL
{
    public partial class MeltingDataProvider
    {
        /// <summary>
        /// Furnace and entity; GetHeatLineNumber below sends the furnace alone.
        /// </summary>
        public Task<DataTable> GetLifeofLining(int furnaceid, int entityId) =>
            Task.FromResult(GetDataTable("GetLifeofLining", p => { p.AddWithValue("@Furnaceid", furnaceid); p.AddWithValue("@EntityId", entityId); }));

        public Task<DataTable> GetHeatLineNumber(int furnaceid) =>
            Task.FromResult(GetDataTable("GetHeatLineNumber", p => { p.AddWithValue("@Furnaceid", furnaceid); }));

        public Task<DataTable> GetAvgHeatTimeFurnaceWise(int furnaceid, int entityId) =>
            Task.FromResult(GetDataTable("GetAvgHeatTimeFurnaceWise", p => { p.AddWithValue("@Furnaceid", furnaceid); p.AddWithValue("@EntityId", entityId); }));

        /// <summary>
        /// Six values sent as given; the month is passed separately and is not derived from the
        /// date here.
        /// </summary>
        public Task<DataTable> GetEntryNo(string module, string moduleCode, string paddingZeros, DateTime date, int entityId, int month) =>
            Task.FromResult(GetDataTable("GetEntryNo", p =>
            {
                p.AddWithValue("@Module", module); p.AddWithValue("@ModuleCode", moduleCode); p.AddWithValue("@PaddingZeros", paddingZeros);
                p.AddWithValue("@Date", date); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@Month", month);
            }));

        /// <summary>
        /// Writes the whole entry in one call: header, tapping, lining, RR, charge, new images and
        /// images to delete.
        /// </summary>
        public Task<int> UpdateMeltingEntry(GetUpdateMeltingEntryWeb obj, DataTable dtTappingDetail, DataTable dTLiningDetails, DataTable dt_RR, DataTable dt_chargeEntry, DataTable dt_Image, DataTable dtDeleteImage) =>
            Task.FromResult(ExecuteNonQuery("UpdateMeltingEntry", p =>
            {
                // JsonConvert writes each DataTable as an array of row objects keyed by column
                // name, e.g. one row with HeatNo 5 gives [{"HeatNo":5}]; a null table is sent as
                // the text null.
                AddMeltingEntry(p, obj); p.AddWithValue("@TappingRows", JsonConvert.SerializeObject(dtTappingDetail)); p.AddWithValue("@LiningRows", JsonConvert.SerializeObject(dTLiningDetails));
                // The charge grid goes through ChargeRows instead, so its BatchDetails column
                // arrives as nested JSON rather than as an XML string.
                p.AddWithValue("@RRRows", JsonConvert.SerializeObject(dt_RR)); p.AddWithValue("@ChargeRows", ChargeRows(dt_chargeEntry));
                p.AddWithValue("@ImageRows", JsonConvert.SerializeObject(dt_Image)); p.AddWithValue("@DeleteImageRows", JsonConvert.SerializeObject(dtDeleteImage));
            }));

        /// <summary>
        /// Consumption only: header, charge, RR and new images, with no tapping, lining or image
        /// deletions.
        /// </summary>
        public Task<int> UpdateConsumptionDetails(GetUpdateMeltingEntryWeb obj, DataTable dt_chargeEntry, DataTable dt_RR, DataTable dt_Image) =>
            Task.FromResult(ExecuteNonQuery("UpdateConsumptionDetails", p =>
            {
                AddMeltingEntry(p, obj); p.AddWithValue("@ChargeRows", ChargeRows(dt_chargeEntry)); p.AddWithValue("@RRRows", JsonConvert.SerializeObject(dt_RR));
                p.AddWithValue("@ImageRows", JsonConvert.SerializeObject(dt_Image));
            }));

        public Task<DataTable> GetHeatDateWise(GetUpdateMeltingEntryWeb obj) =>
            Task.FromResult(GetDataTable("GetHeatDateWise", p => AddMeltingEntry(p, obj)));

        /// <summary>
        /// Header plus image additions and deletions, without any grid.
        /// </summary>
        public Task<int> UpdateHeatDetails(GetUpdateMeltingEntryWeb obj, DataTable dt_Image, DataTable dtDeleteImage) =>
            Task.FromResult(ExecuteNonQuery("UpdateHeatDetails", p =>
            {
                AddMeltingEntry(p, obj); p.AddWithValue("@ImageRows", JsonConvert.SerializeObject(dt_Image)); p.AddWithValue("@DeleteImageRows", JsonConvert.SerializeObject(dtDeleteImage));
            }));

        public Task<int> UpdateRefDoc(GetUpdateMeltingEntryWeb obj, DataTable dt_Image, DataTable dtDeleteImage) =>
            Task.FromResult(ExecuteNonQuery("UpdateRefDoc", p =>
            {
                // Sends only the batch ID with the images, not the header, so no other field of
                // obj needs to be set.
                p.AddWithValue("@BatchId", obj.BatchID); p.AddWithValue("@ImageRows", JsonConvert.SerializeObject(dt_Image)); p.AddWithValue("@DeleteImageRows", JsonConvert.SerializeObject(dtDeleteImage));
            }));

        /// <summary>
        /// Header values only; returns ExecuteNonQuery's count.
        /// </summary>
        public Task<int> HeatCompletionDetails(GetUpdateMeltingEntryWeb obj) =>
            Task.FromResult(ExecuteNonQuery("HeatCompletionDetails", p => AddMeltingEntry(p, obj)));

        /// <summary>
        /// Insert and update of corrections send the same parameters and differ only in procedure.
        /// </summary>
        public Task<int> InsertCorrectionDetails(GetUpdateMeltingEntryWeb obj, DataTable dt_chargeEntry) =>
            Task.FromResult(ExecuteNonQuery("InsertCorrectionDetails", p => { AddMeltingEntry(p, obj); p.AddWithValue("@ChargeRows", ChargeRows(dt_chargeEntry)); }));

        public Task<int> UpdateCorrectionDetails(GetUpdateMeltingEntryWeb obj, DataTable dt_chargeEntry) =>
            Task.FromResult(ExecuteNonQuery("UpdateCorrectionDetails", p => { AddMeltingEntry(p, obj); p.AddWithValue("@ChargeRows", ChargeRows(dt_chargeEntry)); }));

        /// <summary>
        /// The ?? 0 turns a null scalar into 0 before conversion; a DBNull result is not null and
        /// still throws.
        /// </summary>
        public Task<int> CheckConsumption(GetUpdateMeltingEntryWeb obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("CheckConsumption", p => AddMeltingEntry(p, obj)) ?? 0));

        /// <summary>
        /// Same grids as UpdateMeltingEntry but without the deleted-image table.
        /// </summary>
        public Task<int> InsertProductionSandPouringAsync(GetUpdateMeltingEntryWeb obj, DataTable dt_Image, DataTable dt_chargeEntry, DataTable dt_RR, DataTable dtTappingDetail, DataTable dTLiningDetails) =>
            Task.FromResult(ExecuteNonQuery("InsertProductionSandPouring", p =>
            {
                AddMeltingEntry(p, obj); p.AddWithValue("@TappingRows", JsonConvert.SerializeObject(dtTappingDetail)); p.AddWithValue("@LiningRows", JsonConvert.SerializeObject(dTLiningDetails));
                p.AddWithValue("@RRRows", JsonConvert.SerializeObject(dt_RR)); p.AddWithValue("@ChargeRows", ChargeRows(dt_chargeEntry)); p.AddWithValue("@ImageRows", JsonConvert.SerializeObject(dt_Image));
            }));

        /// <summary>The melting entry's header values, as every melting-entry procedure takes them.</summary>
        private static void AddMeltingEntry(MySqlParameterCollection p, GetUpdateMeltingEntryWeb obj)
        {
            // Every value goes as given, including FromDate and ToDate, so the write procedures
            // receive the date range too.
            p.AddWithValue("@BatchId", obj.BatchID); p.AddWithValue("@BatchNo", obj.BatchNo); p.AddWithValue("@MetalId", obj.MetalID);
            p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PlantId", obj.PlantId); p.AddWithValue("@FurnaceId", obj.Furnaceid);
            p.AddWithValue("@Furnace", obj.Furnace); p.AddWithValue("@Shift", obj.Shift); p.AddWithValue("@LogsheetNo", obj.LogsheetNo);
            p.AddWithValue("@ProductionDate", obj.ProductionDate); p.AddWithValue("@StartTime", obj.StartTime); p.AddWithValue("@EndTime", obj.EndTime);
            p.AddWithValue("@TimeDuration", obj.TimeDuration); p.AddWithValue("@MeltingTemp", obj.MeltingTemp); p.AddWithValue("@Reason", obj.Reason);
            p.AddWithValue("@ModifiedBy", obj.ModifiedBy); p.AddWithValue("@FromDate", obj.FromDate); p.AddWithValue("@ToDate", obj.ToDate);
            p.AddWithValue("@ConsumptionMethod", obj.ConsumptionMethod); p.AddWithValue("@IsInwardBatchWise", obj.IsInwardBatchWise);
            p.AddWithValue("@IsPouring", obj.isPouring); p.AddWithValue("@IsMeltConvertToRR", obj.IsMeltConvertToRR);
        }

        /// <summary>The charge grid as JSON, each line's BatchDetails XML turned into its array of batch rows.</summary>
        private static string ChargeRows(DataTable charges) =>
            new JArray(charges.Rows.Cast<DataRow>().Select(row =>
            {
                // One object per row, with property names taken from the column names, so renaming
                // a column renames the JSON key.
                var line = new JObject();
                // Example: a row with Qty 2, Lot null and BatchDetails XML gives
                // {"Qty":2,"Lot":null,"BatchDetails":[...]}; the cell is read with as string, so a
                // non-string cell, DBNull included, reaches XmlRows.ToJson as null, and its output
                // must be JSON array text or JArray.Parse throws.
                foreach (DataColumn column in charges.Columns)
                    line[column.ColumnName] = column.ColumnName == "BatchDetails"
                        ? (JToken)JArray.Parse(XmlRows.ToJson(row[column] as string, "BatchDetails"))
                        : row[column] == DBNull.Value ? JValue.CreateNull() : JToken.FromObject(row[column]);
                // Rows keep the table's order in the array; an empty table gives [].
                return line;
            })).ToString(Formatting.None);
    }
}
