/*
 * Exposes heat-property queries and updates by passing each request to HeatPropertiesDataProvider
 * and turning the returned DataTable into a list of dynamic row objects through
 * GlobleFunctionsHelper. Two spectro fetches receive a DataSet instead: its first table holds
 * readings packed as "elementId:value;..." strings, and its second maps ElementId to ElementName.
 * ArrangeSpectroData pivots those readings into one column per element name. The chemical-analysis
 * fetch combines the heat record with the element list from ProductionDataProvider and returns a
 * JObject with three reading arrays built by ParseChemicalReading. The update cleans its attached
 * image tables in place on the request before handing the request to the provider.
 */
using AutoMapper;
using DAL;
using DAL.Models.Request;
using synoNor.Common;
using synoNor.Common.Helper;
using synoNor.Servicie.Interface;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace synoNor.Servicie.Concrete
{
    public class HeatPropertiesServiceAsync: ServiceBase, IHeatPropertiesServiceAsync
    {
        /// <summary>
        /// Source of every heat-property query and of the update; the constructor assigns it and
        /// nothing else replaces it.
        /// </summary>
        private HeatPropertiesDataProvider _HeatPropertiesDataProvider;
        /// <summary>
        /// Used only by FetchChemicalAnalysisFormatted, for its synchronous FetchElements lookup.
        /// </summary>
        private ProductionDataProvider _ProductionDataProvider;

        public HeatPropertiesServiceAsync(IMapper mapper, HeatPropertiesDataProvider heatPropertiesDataProvider, ProductionDataProvider productionDataProvider) : base(mapper)
        {
            _HeatPropertiesDataProvider = heatPropertiesDataProvider;
            _ProductionDataProvider = productionDataProvider;
        }
        public async Task<IEnumerable<object>> FetchProductionDetailsByBatchID(HeatPropertiesRequestContext obj)
        {
            DataTable dt = await _HeatPropertiesDataProvider.FetchProductionDetailsByBatchID(obj).ConfigureAwait(false);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> FetchHeatRecord(HeatPropertiesRequestContext obj)
        {
            DataTable dt = await _HeatPropertiesDataProvider.FetchHeatRecord(obj).ConfigureAwait(false);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetHeatCodeHeatPropertiesEntryRegister(HeatPropertiesRequestContext obj)
        {
            DataTable dt = await _HeatPropertiesDataProvider.GetHeatCodeHeatPropertiesEntryRegister(obj).ConfigureAwait(false);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> FetchCastingCodeBatchNo(HeatPropertiesRequestContext obj)
        {
            DataTable dt = await _HeatPropertiesDataProvider.FetchCastingCodeBatchNo(obj).ConfigureAwait(false);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> FetchAvgHeatTime(HeatPropertiesRequestContext obj)
        {
            DataTable dt = await _HeatPropertiesDataProvider.FetchAvgHeatTime(obj).ConfigureAwait(false);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> FetchGradeFromBatchID(HeatPropertiesRequestContext obj)
        {
            DataTable dt = await _HeatPropertiesDataProvider.FetchGradeFromBatchID(obj).ConfigureAwait(false);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> FetchChargeEquationWithEquation(HeatPropertiesRequestContext obj)
        {
            DataTable dt = await _HeatPropertiesDataProvider.FetchChargeEquationWithEquation(obj).ConfigureAwait(false);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Each of the six upload and delete tables is replaced on the request itself by the result
        /// of ApplicationHelper.RemoveBlankDataTable, so the caller's object is changed before the
        /// provider sees it. The provider's int comes back unchanged.
        /// </summary>
        public async Task<int> UpdateProductionDetailsByBatchID(HeatPropertiesRequestContext obj)
        {
            //File Upload
            obj.DTFILEUPLOADIMAGE = ApplicationHelper.RemoveBlankDataTable(obj.DTFILEUPLOADIMAGE);

            //Image Delete
            obj.DTDELETEIMAGE = ApplicationHelper.RemoveBlankDataTable(obj.DTDELETEIMAGE);

            //File Upload mechanical
            obj.DTFILEUPLOADIMAGEMECHANICAL = ApplicationHelper.RemoveBlankDataTable(obj.DTFILEUPLOADIMAGEMECHANICAL);

            //Image Delete mechanical
            obj.DTDELETEIMAGEMECHANICAL = ApplicationHelper.RemoveBlankDataTable(obj.DTDELETEIMAGEMECHANICAL);

            //File Upload chemical
            obj.DTFILEUPLOADIMAGECHEMICAL = ApplicationHelper.RemoveBlankDataTable(obj.DTFILEUPLOADIMAGECHEMICAL);

            //Image Delete chemical
            obj.DTDELETEIMAGECHEMICAL = ApplicationHelper.RemoveBlankDataTable(obj.DTDELETEIMAGECHEMICAL);

            int result = await _HeatPropertiesDataProvider.UpdateProductionDetailsByBatchID(obj).ConfigureAwait(false);
            return await Task.FromResult(result);
        }
        public async Task<IEnumerable<object>> FetchMicroStructureElementDetails(HeatPropertiesRequestContext obj)
        {
            DataTable dt = await _HeatPropertiesDataProvider.FetchMicroStructureElementDetails(obj).ConfigureAwait(false);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetMinMaxpropertyOfMicrostructure(HeatPropertiesRequestContext obj)
        {
            DataTable dt = await _HeatPropertiesDataProvider.GetMinMaxpropertyOfMicrostructure(obj).ConfigureAwait(false);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> FetchSpectroMechanicalDetails(HeatPropertiesRequestContext obj)
        {
            DataTable dt = await _HeatPropertiesDataProvider.FetchSpectroMechanicalDetails(obj).ConfigureAwait(false);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> FetchSpectroDetails(HeatPropertiesRequestContext obj)
        {
            DataTable dt = await _HeatPropertiesDataProvider.FetchSpectroDetails(obj).ConfigureAwait(false);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> FetchSpectroDetailsFormatted(HeatPropertiesRequestContext obj)
        {
            // The provider returns a DataSet here rather than a DataTable, because pivoting needs
            // both the readings and the element lookup.
            DataSet ds = await _HeatPropertiesDataProvider.FetchSpectroDetailsFormatted(obj).ConfigureAwait(false);

            // A null set, or one with fewer than two tables, gives an empty list rather than an
            // exception from indexing Tables[1].
            if (ds == null || ds.Tables.Count < 2)
            {
                return await Task.FromResult(new List<object>());
            }

            DataTable dtSpectro = ds.Tables[0];
            DataTable dtElement = ds.Tables[1];

            DataTable dtFormatted = ArrangeSpectroData(dtSpectro, dtElement);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dtFormatted);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> FetchSpectroMechanicalDetailsFormatted(HeatPropertiesRequestContext obj)
        {
            // Shares the missing-table guard and the pivot in ArrangeSpectroData with
            // FetchSpectroDetailsFormatted; only the provider call differs.
            DataSet ds = await _HeatPropertiesDataProvider.FetchSpectroMechanicalDetailsFormatted(obj).ConfigureAwait(false);

            if (ds == null || ds.Tables.Count < 2)
            {
                return await Task.FromResult(new List<object>());
            }

            DataTable dtSpectro = ds.Tables[0];
            DataTable dtElement = ds.Tables[1];

            DataTable dtFormatted = ArrangeSpectroData(dtSpectro, dtElement);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dtFormatted);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Pivots packed readings into a wide table: one row per spectro row, three fixed columns,
        /// then one string column per element name, added in the order first seen. For example,
        /// data "3:0.12;5:;7" with ElementId 3 named Fe and ElementId 5 named Cu adds columns Fe
        /// and Cu, sets Fe to "0.12" and sets Cu to null. The part "7" has no colon, so it is
        /// skipped. Rows built before a column existed keep no value in it.
        /// </summary>
        private DataTable ArrangeSpectroData(DataTable dtSpectro, DataTable dtElement)
        {
            DataTable dtFormatted = new DataTable();

            // Any exception, such as a missing column in dtSpectro, returns the table with only
            // the rows already added; the row being built at that moment is dropped.
            try
            {
                // Add fixed columns
                dtFormatted.Columns.Add("spectroId");
                dtFormatted.Columns.Add("Date");
                dtFormatted.Columns.Add("SampleNo");

                // Process each spectro record
                for (int i = 0; i < dtSpectro.Rows.Count; i++)
                {
                    string data = dtSpectro.Rows[i]["data"].ToString();
                    string[] elements = data.Split(';');

                    DataRow newRow = dtFormatted.NewRow();
                    newRow["spectroId"] = dtSpectro.Rows[i]["spectroId"].ToString();

                    // Format date to yyyy-MM-dd
                    string dateValue = dtSpectro.Rows[i]["Date"].ToString();
                    // A parsable value keeps only its date part in yyyy-MM-dd form; an unparsable
                    // one, including an empty string from DBNull, is stored as it came.
                    if (DateTime.TryParse(dateValue, out DateTime parsedDate))
                    {
                        newRow["Date"] = parsedDate.ToString("yyyy-MM-dd");
                    }
                    else
                    {
                        newRow["Date"] = dateValue;
                    }

                    newRow["SampleNo"] = dtSpectro.Rows[i]["SampleNo"].ToString();

                    // Parse element:value pairs
                    for (int j = 0; j < elements.Length; j++)
                    {
                        if (!string.IsNullOrEmpty(elements[j]) && elements[j].Contains(":"))
                        {
                            // Only the first colon splits the pair, so in "3:1:2" the id is "3"
                            // and the value is "1:2".
                            string elementId = elements[j].Substring(0, elements[j].IndexOf(':'));
                            string elementValue = elements[j].Substring(elements[j].IndexOf(':') + 1);

                            // Find element name from dtElement
                            DataRow[] elementMatch = dtElement.Select("ElementId='" + elementId.Replace("'", "''") + "'");

                            // Ids with no match in dtElement are dropped silently, and only the
                            // first matching row's name is used. If the same name appears twice in
                            // one data string, the later value overwrites the earlier.
                            if (elementMatch != null && elementMatch.Length > 0)
                            {
                                string elementName = elementMatch[0]["ElementName"].ToString();

                                // Add column if not exists
                                if (!dtFormatted.Columns.Contains(elementName))
                                {
                                    dtFormatted.Columns.Add(elementName);
                                }

                                // Set value to null if empty
                                newRow[elementName] = string.IsNullOrEmpty(elementValue) ? null : elementValue;
                            }
                        }
                    }

                    dtFormatted.Rows.Add(newRow);
                }

                return dtFormatted;
            }
            catch
            {
                return dtFormatted;
            }
        }

        /// <summary>
        /// Only the first row of the heat record is used, and each of its three reading columns
        /// becomes a JSON array of {Element, Achieved} objects. A missing record or a missing
        /// element list still returns the same three keys with empty arrays, so callers always see
        /// the same shape.
        /// </summary>
        public async Task<object> FetchChemicalAnalysisFormatted(HeatPropertiesRequestContext obj)
        {
            // Fetch heat record with chemical readings
            DataTable dtHeatRecord = await _HeatPropertiesDataProvider.FetchHeatRecord(obj).ConfigureAwait(false);

            // Fetch all chemical elements
            DataSet dsElements = _ProductionDataProvider.FetchElements();

            if (dtHeatRecord == null || dtHeatRecord.Rows.Count == 0 || dsElements == null || dsElements.Tables.Count == 0)
            {
                var emptyResult = new JObject
                {
                    ["ChemicalFirstReading"] = new JArray(),
                    ["ChemicalSecondReading"] = new JArray(),
                    ["ChemicalThirdReading"] = new JArray()
                };
                return emptyResult;
            }

            DataTable dtChemicalElements = dsElements.Tables[0];
            DataRow heatRow = dtHeatRecord.Rows[0];

            // Create OBJECT with 3 separate arrays
            var result = new JObject
            {
                ["ChemicalFirstReading"] = ParseChemicalReading(heatRow["ChemFirstReading"]?.ToString(), dtChemicalElements),
                ["ChemicalSecondReading"] = ParseChemicalReading(heatRow["ChemSecondReading"]?.ToString(), dtChemicalElements),
                ["ChemicalThirdReading"] = ParseChemicalReading(heatRow["ChemThirdReading"]?.ToString(), dtChemicalElements)
            };

            return result;
        }

        // Helper function to parse chemical reading
        private JArray ParseChemicalReading(string reading, DataTable dtElements)
        {
            JArray result = new JArray();

            if (string.IsNullOrEmpty(reading))
                return result;

            string[] elements = reading.Split(';');

            foreach (var element in elements)
            {
                if (string.IsNullOrEmpty(element) || !element.Contains(":"))
                    continue;

                int colonIndex = element.IndexOf(':');
                string elementId = element.Substring(0, colonIndex);
                string achieved = element.Substring(colonIndex + 1);

                // Find element name from dtElements
                DataRow[] elementMatch = dtElements.Select("ElementId='" + elementId.Replace("'", "''") + "'");
                if (elementMatch != null && elementMatch.Length > 0)
                {
                    var elementObj = new JObject
                    {
                        ["Element"] = elementMatch[0]["ElementName"].ToString(),
                        ["Achieved"] = achieved
                    };
                    result.Add(elementObj);
                }
            }

            return result;
        }
    }
}
