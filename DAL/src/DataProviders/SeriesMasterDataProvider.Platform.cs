/*
 * Reads, saves, deletes and checks invoice series. Each method fills a parameter collection and
 * runs a named command through the base's synchronous GetDataTable, ExecuteScalar or
 * ExecuteNonQuery, then wraps the result in Task.FromResult. The work is therefore finished before
 * the task is returned, and awaiting it continues without yielding. The insert and the three
 * request-based checks all call Add, so they send the same twelve parameters taken from one
 * request.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;

namespace DAL
{
    public partial class SeriesMasterDataProvider
    {
        /// <summary>
        /// Sends the whole request as twelve named parameters. The insert, the plant-mapping check,
        /// the name check and the auto-GRN check all use this one set, so a field added here
        /// reaches all four commands.
        /// </summary>
        private static void Add(MySqlParameterCollection p, SeriesMasterRequestContext obj)
        {
            p.AddWithValue("@SeriesID", obj.SeriesID);
            p.AddWithValue("@InvoiceSeriesName", obj.InvoiceSeriesName);
            p.AddWithValue("@SeriesType", obj.SeriesType);
            p.AddWithValue("@Prefix", obj.Prefix);
            p.AddWithValue("@StartNo", obj.StartNo);
            p.AddWithValue("@IsDefault", obj.IsDefault);
            p.AddWithValue("@IsRejection", obj.IsRejection);
            p.AddWithValue("@IsExport", obj.IsExport);
            p.AddWithValue("@IsAutoGRN", obj.IsAutoGRN);
            p.AddWithValue("@PlantId", obj.PlantId);
            p.AddWithValue("@EntityId", obj.EntityId);
            p.AddWithValue("@CreatedBy", obj.CreatedBy);
        }

        /// <summary>
        /// Only EntityId is sent, so every other field on the request is ignored by this lookup.
        /// </summary>
        public Task<DataTable> FetchInvoiceSeriesAllDetailsAsync(SeriesMasterRequestContext obj) =>
            Task.FromResult(GetDataTable("FetchInvoiceSeriesAllDetails", p => p.AddWithValue("@EntityId", obj.EntityId)));

        public Task<DataTable> FetchInvoiceSeriesIdWiseDetailsAsync(SeriesMasterRequestContext obj) =>
            Task.FromResult(GetDataTable("FetchInvoiceSeriesIdWiseDetails", p => p.AddWithValue("@SeriesID", obj.SeriesID)));

        /// <summary>
        /// Adds the series (SeriesID 0) or changes it; the series' id.
        /// </summary>
        public Task<int> InsertInvoiceSeriesAsync(SeriesMasterRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("InsertInvoiceSeries", p => Add(p, obj))));

        /// <summary>
        /// Sends CreatedBy along with the id and returns ExecuteNonQuery's count unchanged.
        /// </summary>
        public Task<int> DeleteInvoiceSeriesAsync(SeriesMasterRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("DeleteInvoiceSeries", p => { p.AddWithValue("@SeriesID", obj.SeriesID); p.AddWithValue("@CreatedBy", obj.CreatedBy); }));

        /// <summary>
        /// Unlike the other checks, this takes a raw id instead of a request. It returns the scalar
        /// as a number, not a yes/no, and a null scalar becomes 0.
        /// </summary>
        public Task<int> CheckDomesticSeriesExistsAsync(int seriesId) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("SPCheckDomesticSeriesExists", p => p.AddWithValue("@SeriesID", seriesId))));

        public Task<DataTable> CheckIsPlantMappedANdAlreadyUsed(SeriesMasterRequestContext obj) =>
            Task.FromResult(GetDataTable("CheckIsPlantMappedANdAlreadyUsed", p => Add(p, obj)));

        public Task<int> CheckSeriesNameAsync(SeriesMasterRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("CheckSeriesName", p => Add(p, obj))));

        /// <summary>
        /// True only when the scalar converts to a positive number. A null scalar converts to 0 and
        /// so gives false.
        /// </summary>
        public Task<bool> IsAutoGRNExistsAsync(SeriesMasterRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("IsAutoGRNExists", p => Add(p, obj))) > 0);
    }
}
