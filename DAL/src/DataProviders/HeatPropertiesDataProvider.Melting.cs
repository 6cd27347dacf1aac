/*
 * Reads and saves a heat's properties. Most lookups go through ByHeat, which sends the batch,
 * entity and plant ids from AddHeat and wraps the table with Task.FromResult. Other lookups add a
 * date range, a charge name or a metal id to those same three ids. The update sends the readings,
 * remark and OK flag together with six image tables, each turned into a JSON array by Json. Only
 * the microstructure limits call skips AddHeat; it derives IsCasting from whether a casting id was
 * given.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;
using Newtonsoft.Json;

namespace DAL
{
    /// <summary>
    /// The heat properties entry: a heat's production details, readings, spectro results and
    /// micro-structure limits, and the save of its readings and images.
    /// </summary>
    public partial class HeatPropertiesDataProvider
    {
        /// <summary>
        /// Batch, entity and plant ids identify the heat in every call here except
        /// GetMinMaxpropertyOfMicrostructure.
        /// </summary>
        private static void AddHeat(MySqlParameterCollection p, HeatPropertiesRequestContext obj)
        {
            p.AddWithValue("@BatchId", obj.BatchId);
            p.AddWithValue("@EntityId", obj.EntityId);
            p.AddWithValue("@PlantId", obj.PlantId);
        }

        /// <summary>
        /// Shared by the lookups that need only the heat keys; the query runs synchronously and the
        /// task is already complete when returned.
        /// </summary>
        private Task<DataTable> ByHeat(string procedure, HeatPropertiesRequestContext obj) => Task.FromResult(GetDataTable(procedure, p => AddHeat(p, obj)));

        /// <summary>
        /// A null table, or one with no columns, becomes "[]", so the routine always receives a
        /// JSON array. A table with columns is serialized by Newtonsoft.Json as an array of row
        /// objects. For example, two rows with columns A and B give
        /// [{"A":..,"B":..},{"A":..,"B":..}]; with no rows the result is also [].
        /// </summary>
        private static string Json(DataTable dt) => dt == null || dt.Columns.Count == 0 ? "[]" : JsonConvert.SerializeObject(dt);

        public Task<DataTable> FetchProductionDetailsByBatchID(HeatPropertiesRequestContext obj) => ByHeat("FetchProductionDetailsByBatchID", obj);

        public Task<DataTable> FetchHeatRecord(HeatPropertiesRequestContext obj) => ByHeat("FetchHeatRecord", obj);

        /// <summary>
        /// Adds a date range to the heat keys for the register's heat code list.
        /// </summary>
        public Task<DataTable> GetHeatCodeHeatPropertiesEntryRegister(HeatPropertiesRequestContext obj) =>
            Task.FromResult(GetDataTable("GetHeatCodeHeatPropertiesEntryRegister", p => { AddHeat(p, obj); p.AddWithValue("@DateFrom", obj.DateFrom); p.AddWithValue("@DateTo", obj.DateTo); }));

        public Task<DataTable> FetchCastingCodeBatchNo(HeatPropertiesRequestContext obj) => ByHeat("FetchCastingCodeBatchNo", obj);

        public Task<DataTable> FetchAvgHeatTime(HeatPropertiesRequestContext obj) => ByHeat("FetchAvgHeatTime", obj);

        public Task<DataTable> FetchGradeFromBatchID(HeatPropertiesRequestContext obj) => ByHeat("FetchGradeFromBatchID", obj);

        /// <summary>
        /// Adds the charge name after the heat keys.
        /// </summary>
        public Task<DataTable> FetchChargeEquationWithEquation(HeatPropertiesRequestContext obj) =>
            Task.FromResult(GetDataTable("FetchChargeEquationWithEquation", p => { AddHeat(p, obj); p.AddWithValue("@ChargeName", obj.ChargeName); }));

        /// <summary>
        /// Saves the heat's readings, adds the uploaded images and removes the deleted ones; returns the rows changed.
        /// </summary>
        public Task<int> UpdateProductionDetailsByBatchID(HeatPropertiesRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("UpdateProductionDetailsByBatchID", p =>
            {
                // The heat keys select the heat whose readings and images are saved.
                AddHeat(p, obj);
                p.AddWithValue("@ChemFirstReading", obj.ChemFirstReading);
                p.AddWithValue("@ChemSecondReading", obj.ChemSecondReading);
                p.AddWithValue("@ChemThirdReading", obj.ChemThirdReading);
                p.AddWithValue("@MechanicalReading", obj.MechanicalReading);
                p.AddWithValue("@MicroStructureReading", obj.MicroStructureReading);
                p.AddWithValue("@Remark", obj.Remark);
                p.AddWithValue("@IsOK", obj.IsOK);
                // Each of the six image tables is sent as JSON text: general, mechanical and
                // chemical, each with an upload and a delete list. A null table goes as "[]", not
                // as a null parameter.
                p.AddWithValue("@UploadImages", Json(obj.DTFILEUPLOADIMAGE));
                p.AddWithValue("@DeleteImages", Json(obj.DTDELETEIMAGE));
                p.AddWithValue("@UploadImagesMechanical", Json(obj.DTFILEUPLOADIMAGEMECHANICAL));
                p.AddWithValue("@DeleteImagesMechanical", Json(obj.DTDELETEIMAGEMECHANICAL));
                p.AddWithValue("@UploadImagesChemical", Json(obj.DTFILEUPLOADIMAGECHEMICAL));
                p.AddWithValue("@DeleteImagesChemical", Json(obj.DTDELETEIMAGECHEMICAL));
            }));

        public Task<DataTable> FetchMicroStructureElementDetails(HeatPropertiesRequestContext obj) =>
            Task.FromResult(GetDataTable("FetchMicroStructureElementDetails", p => { AddHeat(p, obj); p.AddWithValue("@MetalId", obj.MetalId); }));

        /// <summary>
        /// IsCasting is derived rather than passed in: it is true for any CastingId other than
        /// Guid.Empty. An empty CastingId sends false, so the flag and the id always agree.
        /// </summary>
        public Task<DataTable> GetMinMaxpropertyOfMicrostructure(HeatPropertiesRequestContext obj) =>
            Task.FromResult(GetDataTable("GetMinMaxpropertyOfMicrostructure", p => { p.AddWithValue("@MetalId", obj.MetalId); p.AddWithValue("@CastingId", obj.CastingId); p.AddWithValue("@IsCasting", obj.CastingId != Guid.Empty); }));

        /// <summary>
        /// These spectro lookups return plain tables; the two Formatted calls return DataSets.
        /// </summary>
        public Task<DataTable> FetchSpectroMechanicalDetails(HeatPropertiesRequestContext obj) => ByHeat("FetchSpectroMechanicalDetails", obj);

        public Task<DataTable> FetchSpectroDetails(HeatPropertiesRequestContext obj) => ByHeat("FetchSpectroDetails", obj);

        /// <summary>
        /// The spectro results (spectroId, Date, SampleNo, data: "elementId:value;...") and the elements (ElementId, ElementName).
        /// </summary>
        public Task<DataSet> FetchSpectroDetailsFormatted(HeatPropertiesRequestContext obj) =>
            Task.FromResult(GetDataSet("FetchSpectroDetailsFormatted", p => AddHeat(p, obj)));

        /// <summary>
        /// Same heat keys as FetchSpectroDetailsFormatted; the result comes back as a DataSet.
        /// </summary>
        public Task<DataSet> FetchSpectroMechanicalDetailsFormatted(HeatPropertiesRequestContext obj) =>
            Task.FromResult(GetDataSet("FetchSpectroMechanicalDetailsFormatted", p => AddHeat(p, obj)));
    }
}
