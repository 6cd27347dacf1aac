/*
 * Serves the test certificate register: lookup and list calls pass a request context to a data
 * provider and hand back its rows, and two report calls build a certificate or register document
 * and return the exported file's path. The list methods turn each provider DataTable into
 * dictionaries through a shared helper. The export call turns the active filters into a caption
 * and renders the register report. The print call reads configuration and writes it into the
 * request, loads the certificate, its limits and its readings, and builds chemical, mechanical,
 * microstructure and heat-treatment tables whose rows are tagged G for limits and C, M, MS or HT
 * for readings. Both report calls use one cache folder under the application base directory and
 * prune old files from it before rendering. During printing the request object is changed step by
 * step, so later provider queries depend on values set by earlier ones.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using synoNor.Servicie.Interface;
using DAL.Models;
using DAL;
using synoNor.Common.Helper;
using DAL.Models.Request;
using Reports;
using ReportViewer;
using synoNor.Common.Models;

namespace synoNor.Servicie.Concrete
{
    /// <summary>
    /// Holds only injected collaborators; all per-call data arrives in the request context, and the
    /// print path writes several values back into that same object.
    /// </summary>
    public class TestCertificateRegisterServiceAsync : ServiceBase, ITestCertificateRegisterServiceAsync
    {
        /// <summary>
        /// Source of nearly every query here, including the register list, the export table and all
        /// data sets used by the printed certificate.
        /// </summary>
        private TestCertificateRegisterDataProvider _TestCertificateRegisterDataProvider;
        /// <summary>
        /// Used only by TestCertificate_HeatnoAndCode.
        /// </summary>
        private ProductionDataProvider _ProductionDataProvider;
        /// <summary>
        /// Passed to ReportFactory.GetReport by both report methods so the chosen report can reach
        /// its own data providers.
        /// </summary>
        private DataProviderFactory _DataProviderFactory;

        /// <summary>
        /// Supplies the application and page configuration that the print path copies onto the
        /// request before querying.
        /// </summary>
        private CommonService _commonService;
        public TestCertificateRegisterServiceAsync(AutoMapper.IMapper mapper, TestCertificateRegisterDataProvider testCertificateRegisterDataProvider
            , ProductionDataProvider productionDataProvider
            , DataProviderFactory dataProviderFactory, CommonService commonService) : base(mapper)
        {
            _TestCertificateRegisterDataProvider = testCertificateRegisterDataProvider;
            _ProductionDataProvider = productionDataProvider;
            _DataProviderFactory = dataProviderFactory;
            _commonService = commonService;

        }

        /// <summary>
        /// Awaits the provider's table and converts it with ConvertDataTableToDynamicList;
        /// Task.FromResult wraps an already computed list, so the final await completes at once.
        /// </summary>
        public async Task<IEnumerable<object>> Fetch_Invoiceno_forTCRegisterAsync(TestCertificateRegisterRequestContext obj)
        {

            var dt = await _TestCertificateRegisterDataProvider.Fetch_Invoiceno_forTCRegisterAsync(obj);
            List<Dictionary<string, object>> response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Same table-to-dictionary pattern as the invoice lookup, but for grades.
        /// </summary>
        public async Task<IEnumerable<object>> Fetch_Grade_ForTCRegisterAsync(TestCertificateRegisterRequestContext obj)
        {
            var dt = await _TestCertificateRegisterDataProvider.Fetch_Grade_ForTCRegisterAsync(obj);
            List<Dictionary<string, object>> response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Same pattern, returning test certificate numbers that match the request.
        /// </summary>
        public async Task<IEnumerable<object>> FetchTCNoAsync(TestCertificateRegisterRequestContext obj)
        {
            var dt = await _TestCertificateRegisterDataProvider.FetchTCNoAsync(obj);
            List<Dictionary<string, object>> response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Returns the register rows for the request; the matching count comes from
        /// Fetch_TotalRecordsAsync with the same context.
        /// </summary>
        public async Task<IEnumerable<object>> Fetch_AllRecordAsync(TestCertificateRegisterRequestContext obj)
        {

            var dt = await _TestCertificateRegisterDataProvider.Fetch_AllRecordAsync(obj);
            List<Dictionary<string, object>> response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }



        /// <summary>
        /// Passes the provider's count through unchanged.
        /// </summary>
        public async Task<int> Fetch_TotalRecordsAsync(TestCertificateRegisterRequestContext obj)
        {
            return await _TestCertificateRegisterDataProvider.Fetch_TotalRecordsAsync(obj);
        }

        /// <summary>
        /// Returns the provider's integer result unchanged; what the number means is decided by the
        /// provider.
        /// </summary>
        public async Task<int> Delete_selectedTCNoAsync(TestCertificateRegisterRequestContext obj)
        {
            return await _TestCertificateRegisterDataProvider.Delete_selectedTCNoAsync(obj);
        }

        public async Task<IEnumerable<object>> TestCertificate_HeatnoAndCode(int parameter, DateTime FromDate, DateTime ToDate, int entityId, string plantId)
        {
            // This provider call is synchronous, so the query and conversion run on the caller's
            // thread before the completed task is returned.
            var dt = _ProductionDataProvider.TestCertificate_HeatnoAndCode(parameter, FromDate, ToDate, entityId, plantId);
            List<Dictionary<string, object>> response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Loads the export table, turns the set filters into one caption string, and renders the
        /// report named "TECE" with letterhead, returning the path from Viewer.Export.
        /// </summary>
        public async Task<string> TestCertificateRegisterExportAsync(TestCertificateRegisterRequestContext obj)
        {
            DataTable dt = await _TestCertificateRegisterDataProvider.FetchTestCertificateForExportAsync(obj).ConfigureAwait(false);


            // Each active filter appends its own segment. For example, TCNo "12" with no TCName
            // plus InvoiceNo 5 with InvoiceName "INV-5" gives " TC No : 12 Invoice No : INV-5".
            string Filters = "";

            // DateTime.MinValue means the bound is unset, so the range is shown only when both
            // bounds are set; only this segment ends with a line break.
            if (obj.DateFrom != DateTime.MinValue && obj.DateTo != DateTime.MinValue)
                Filters = Filters + " Test Certificate Date From : " + obj.DateFrom.ToString("dd MMM yyyy") + " To " + obj.DateTo.ToString("dd MMM yyyy") + System.Environment.NewLine;

            // A TC number of "0" counts as no selection; the display name is preferred and the
            // number is the fallback.
            if (!string.IsNullOrEmpty(obj.TCNo) && obj.TCNo != "0")
                Filters = Filters + " TC No : " + (!string.IsNullOrEmpty(obj.TCName) ? obj.TCName : obj.TCNo);

            // Both an id and a name are required here, because the name alone is printed; an id
            // without a name adds nothing.
            if (obj.CustomerId != Guid.Empty && !string.IsNullOrEmpty(obj.CustomerName))
            {
                Filters = Filters + " Customer Name : " + obj.CustomerName;
            }

            // Zero or a negative invoice number means no selection; the name is shown when
            // present, otherwise the number.
            if (obj.InvoiceNo > 0)
                Filters = Filters + " Invoice No : " + (!string.IsNullOrEmpty(obj.InvoiceName) ? obj.InvoiceName : obj.InvoiceNo.ToString());

            // Heat number and heat code are free text and are added whenever they are not empty.
            if (!string.IsNullOrEmpty(obj.HeatNo))
            {
                Filters = Filters + " Heat No : " + obj.HeatNo;
            }

            if (!string.IsNullOrEmpty(obj.HeatCode))
            {
                Filters = Filters + " Heat Code : " + obj.HeatCode;
            }

            // Series and grade follow the same rule as invoice: only positive ids, with the name
            // preferred over the id.
            if (obj.SeriesId > 0)
                Filters = Filters + " Series Type : " + (!string.IsNullOrEmpty(obj.SeriesName) ? obj.SeriesName : obj.SeriesId.ToString());

            if (obj.MetalId > 0)
                Filters = Filters + " Grade : " + (!string.IsNullOrEmpty(obj.MetalName) ? obj.MetalName : obj.MetalId.ToString()); 

            // The key names the data set handed to the report builder together with the exported
            // rows.
            var dataSources = new Dictionary<string, DataTable>();
            dataSources.Add("TestCertificate", dt);

            // The whole filter caption travels to the report as the single parameter "Filters".
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("Filters", Filters);
            // Shared cache folder under the application base directory; it is created on first use
            // and otherwise pruned before the new file is written.
            var directoryPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AttechmentPDF");
            if (!Directory.Exists(directoryPath))
                Directory.CreateDirectory(directoryPath);
            else
            {
                foreach (var file in Directory.GetFiles(directoryPath))
                {
                    // Compares local last-write time with now minus one hour: a file written 61
                    // minutes ago is deleted, and one written 59 minutes ago is kept.
                    if (File.GetLastWriteTime(file) < DateTime.Now.AddHours(-1))
                        File.Delete(file);
                }
            }
            var userName = obj.CreatedBy;
            // Named arguments: letterhead on, report "TECE", report window on, report files from
            // GetReportPath, and output cached in the folder prepared above.
            var reportContext = synoNor.Common.Helper.GlobleFunctionsHelper.BuildReportContext(dataSources: dataSources, parameters: parameters, EntityId: obj.EntityId, UserName: userName,
                                                                                             ApplyLetterHead: true, reportName: "TECE",
                                                                                             isReportWindow: true, reportPath: synoNor.Common.ApplicationPathHelper.GetReportPath(), cacheDirPath: directoryPath);
            var report = ReportFactory.GetReport(reportContext, _DataProviderFactory);
            Viewer report_Viewer = new ReportViewer.Viewer(report);

            // The returned string is the exported file's location, passed straight back to the
            // caller.
            string exportPath = report_Viewer.Export();
            return await Task.FromResult(exportPath);
        }

        /// <summary>
        /// Builds a printable certificate. It copies configuration onto the request, loads the
        /// certificate and its limits and readings, reshapes each test type into rows of one common
        /// shape, decides which sections to show, and renders report "TC" to PDF, returning the
        /// file path.
        /// </summary>
        public async Task<string> TestCertificatePrintAsync(TestCertificateRegisterRequestContext obj)
        {
            var applicationConfiguration = _commonService.GetAppConfiguration();
            var pageConfiguration = _commonService.GetPageConfiguration(obj.EntityId);
            // These flags are written before the first query so FetchTestCertificateReportAsync
            // and the limits choice below both see the current configuration.
            obj.DisplayOAInTc = pageConfiguration.DisplayOAInTc;
            obj.IsItemWiseTC = applicationConfiguration.IsItemWiseTC;
            obj.IsHeatTreatmentEnabled = applicationConfiguration.HEATTREATMENT;

            // Tables are used by position: 0 holds certificate details, 1 chemical readings, 2
            // mechanical readings and 3 microstructure readings; tables after 0 are checked by
            // count before use.
            DataSet dsTc = await _TestCertificateRegisterDataProvider.FetchTestCertificateReportAsync(obj).ConfigureAwait(false);

            DataTable dtTcDetail = dsTc.Tables[0];
            // An empty detail table stops the call with an Exception before any rows are built or
            // files are touched.
            if (dtTcDetail.Rows.Count == 0) throw new Exception("Test Certificate not found");

            // The first row's grade, date and casting are copied onto the request, so every later
            // query that takes obj must run after this; a DBNull CastingId becomes "" and makes
            // Guid.Parse throw FormatException.
            obj.MetalId = Convert.ToInt32(dtTcDetail.Rows[0]["MetalId"]);
            obj.TCDate = Convert.ToDateTime(dtTcDetail.Rows[0]["TCDate"]);
            obj.CastingId = Guid.Parse(dtTcDetail.Rows[0]["CastingId"].ToString());

            // Element tables by position: 0 chemical and 1 mechanical (both read by
            // ElementId/ElementName), 2 microstructure (MSId/MSName).
            DataSet dsElement = await _TestCertificateRegisterDataProvider.FetchElementsAsync().ConfigureAwait(false);
            DataSet dsMinMax;
            // The item-wise setting picks casting-level or grade-level limits; either result is
            // read the same way below, with tables 0/1 for chemical and 2/3 for mechanical.
            if (obj.IsItemWiseTC)
                dsMinMax = await _TestCertificateRegisterDataProvider.FetchCastingMinMaxForTCAsync(obj).ConfigureAwait(false);
            else
                dsMinMax = await _TestCertificateRegisterDataProvider.FetchMetalMinMaxForTCAsync(obj).ConfigureAwait(false);

            // The heat-treatment master table goes to the report unchanged, the company row
            // supplies the header text, and the label row can replace default section captions.
            var dtHeatCycle = await _TestCertificateRegisterDataProvider.FetchHeatTreatmentCycleAsync(obj).ConfigureAwait(false);
            var dtCompany = await _TestCertificateRegisterDataProvider.FetchCompanyByEntityIdAsync(obj.EntityId).ConfigureAwait(false);
            var dsLabels = await _TestCertificateRegisterDataProvider.FetchCustomLabelTextAsync(obj.EntityId).ConfigureAwait(false);

            // Columns are added without a type, so they are strings; chemical, mechanical and
            // microstructure tables share this five-column shape.
            DataTable dtChemical = new DataTable();
            dtChemical.Columns.Add("SrNo");
            dtChemical.Columns.Add("HeatType");
            dtChemical.Columns.Add("HeatNo");
            dtChemical.Columns.Add("GradeProperty");
            dtChemical.Columns.Add("Value");

            DataTable dtMinMax = new DataTable();
            // Table 0 is used when it has rows, otherwise table 1 if present; when neither applies
            // the empty table has no rows, so no limit rows are added.
            if (dsMinMax.Tables.Count > 0 && dsMinMax.Tables[0] != null && dsMinMax.Tables[0].Rows.Count > 0) dtMinMax = dsMinMax.Tables[0];
            else if (dsMinMax.Tables.Count > 1) dtMinMax = dsMinMax.Tables[1];
            // The helper's answer chooses between the TCMin/TCMax and Minimum/Maximum columns; if
            // the chosen column is absent, the row's Value stays null.
            bool IsTcMinMaxUsed = GlobleFunctionsHelper.CheckTCMinMaxExists(dtMinMax);

            // All minimum rows come first, then all maximum rows, with SrNo left empty. For
            // example, limits for three elements give six G rows, three "Minimum" then three
            // "Maximum".
            for (int i = 0; i < dtMinMax.Rows.Count; i++)
            {
                DataRow dr = dtChemical.NewRow();
                dr["HeatType"] = "G";
                dr["HeatNo"] = "Minimum";
                dr["GradeProperty"] = dtMinMax.Rows[i]["ElementName"]?.ToString() ?? "";
                if (IsTcMinMaxUsed && dtMinMax.Columns.Contains("TCMin"))
                    dr["Value"] = dtMinMax.Rows[i]["TCMin"]?.ToString() ?? "";
                else if (dtMinMax.Columns.Contains("Minimum"))
                    dr["Value"] = dtMinMax.Rows[i]["Minimum"]?.ToString() ?? "";
                dtChemical.Rows.Add(dr);
            }

            for (int i = 0; i < dtMinMax.Rows.Count; i++)
            {
                DataRow dr = dtChemical.NewRow();
                dr["HeatType"] = "G";
                dr["HeatNo"] = "Maximum";
                dr["GradeProperty"] = dtMinMax.Rows[i]["ElementName"]?.ToString() ?? "";
                if (IsTcMinMaxUsed && dtMinMax.Columns.Contains("TCMax"))
                    dr["Value"] = dtMinMax.Rows[i]["TCMax"]?.ToString() ?? "";
                else if (dtMinMax.Columns.Contains("Maximum"))
                    dr["Value"] = dtMinMax.Rows[i]["Maximum"]?.ToString() ?? "";
                dtChemical.Rows.Add(dr);
            }

            // Without table 1, the new empty table has no ChemReading column, so the whole
            // readings block is skipped.
            DataTable dtReading = dsTc.Tables.Count > 1 ? dsTc.Tables[1] : new DataTable();
            if (dtReading.Columns.Contains("ChemReading") && dsElement.Tables.Count > 0)
            {
                for (int i = 0; i < dtReading.Rows.Count; i++)
                {
                    // A reading string has the form "ElementId:Value;..." such as "5:0.32;7:1.1";
                    // blank entries and entries without a colon are skipped, and text after a
                    // second colon is ignored.
                    string chemicalReading = dtReading.Rows[i]["ChemReading"]?.ToString() ?? "";
                    if (!string.IsNullOrWhiteSpace(chemicalReading))
                    {
                        string[] chemicals = chemicalReading.Split(';');
                        foreach (var chemical in chemicals)
                        {
                            if (string.IsNullOrWhiteSpace(chemical)) continue;
                            string[] chemicalDetails = chemical.Split(':');
                            if (chemicalDetails.Length < 2) continue;
                            string elementId = chemicalDetails[0];
                            string value = chemicalDetails[1];

                            // Ids that are not found in chemical element table 0 are dropped.
                            DataRow[] elementRows = dsElement.Tables[0].Select("ElementId=" + elementId);
                            if (elementRows.Length > 0)
                            {
                                string elementName = elementRows[0]["ElementName"]?.ToString() ?? "";
                                // A reading is kept only when a limit row with the same element
                                // name exists, so elements without limits for this grade are not
                                // printed.
                                DataRow[] drCheck = dtChemical.Select("GradeProperty='" + elementName + "'");
                                if (drCheck.Length > 0)
                                {
                                    DataRow dr = dtChemical.NewRow();
                                    // SrNo is the reading row's 1-based position, so every element
                                    // parsed from the first reading row gets "1".
                                    dr["SrNo"] = (i + 1).ToString();
                                    dr["HeatType"] = "C";
                                    dr["HeatNo"] = dtReading.Rows[i]["HeatNo"]?.ToString() ?? "";
                                    dr["GradeProperty"] = elementName;
                                    dr["Value"] = value;
                                    dtChemical.Rows.Add(dr);
                                }
                            }
                        }
                    }
                }
            }

            // A copy of the built table goes to the helper with section code "C", and the helper's
            // result replaces the table.
            dtChemical = GlobleFunctionsHelper.TestCertificatePropertSet(dtChemical.Copy(), "C");

            // The mechanical section repeats the chemical steps using limit tables 2/3, element
            // table 1, reading table 2 and reading tag "M".
            DataTable dtMechanical = new DataTable();
            dtMechanical.Columns.Add("SrNo");
            dtMechanical.Columns.Add("HeatType");
            dtMechanical.Columns.Add("HeatNo");
            dtMechanical.Columns.Add("GradeProperty");
            dtMechanical.Columns.Add("Value");

            DataTable dtMinMaxMech = new DataTable();
            // Table 2 is used when it has rows, otherwise table 3 if present; otherwise no
            // mechanical limit rows are produced.
            if (dsMinMax.Tables.Count > 2 && dsMinMax.Tables[2] != null && dsMinMax.Tables[2].Rows.Count > 0) dtMinMaxMech = dsMinMax.Tables[2];
            else if (dsMinMax.Tables.Count > 3) dtMinMaxMech = dsMinMax.Tables[3];
            // The flag is reassessed for mechanical limits, replacing the chemical decision;
            // chemical rows are already built, so they are unaffected.
            IsTcMinMaxUsed = GlobleFunctionsHelper.CheckTCMinMaxExists(dtMinMaxMech);

            for (int i = 0; i < dtMinMaxMech.Rows.Count; i++)
            {
                DataRow dr = dtMechanical.NewRow();
                dr["HeatType"] = "G";
                dr["HeatNo"] = "Minimum";
                dr["GradeProperty"] = dtMinMaxMech.Rows[i]["ElementName"]?.ToString() ?? "";
                if (IsTcMinMaxUsed && dtMinMaxMech.Columns.Contains("TCMin"))
                    dr["Value"] = dtMinMaxMech.Rows[i]["TCMin"]?.ToString() ?? "";
                else if (dtMinMaxMech.Columns.Contains("Minimum"))
                    dr["Value"] = dtMinMaxMech.Rows[i]["Minimum"]?.ToString() ?? "";
                dtMechanical.Rows.Add(dr);
            }

            for (int i = 0; i < dtMinMaxMech.Rows.Count; i++)
            {
                DataRow dr = dtMechanical.NewRow();
                dr["HeatType"] = "G";
                dr["HeatNo"] = "Maximum";
                dr["GradeProperty"] = dtMinMaxMech.Rows[i]["ElementName"]?.ToString() ?? "";
                if (IsTcMinMaxUsed && dtMinMaxMech.Columns.Contains("TCMax"))
                    dr["Value"] = dtMinMaxMech.Rows[i]["TCMax"]?.ToString() ?? "";
                else if (dtMinMaxMech.Columns.Contains("Maximum"))
                    dr["Value"] = dtMinMaxMech.Rows[i]["Maximum"]?.ToString() ?? "";
                dtMechanical.Rows.Add(dr);
            }

            DataTable dtMechReading = dsTc.Tables.Count > 2 ? dsTc.Tables[2] : new DataTable();
            // Both the MechReading column and a second element table are required; if either is
            // missing, mechanical readings are left out.
            if (dtMechReading.Columns.Contains("MechReading") && dsElement.Tables.Count > 1)
            {
                for (int i = 0; i < dtMechReading.Rows.Count; i++)
                {
                    string mechReading = dtMechReading.Rows[i]["MechReading"]?.ToString() ?? "";
                    if (!string.IsNullOrWhiteSpace(mechReading))
                    {
                        string[] mechanicals = mechReading.Split(';');
                        foreach (var mech in mechanicals)
                        {
                            if (string.IsNullOrWhiteSpace(mech)) continue;
                            string[] mechDetails = mech.Split(':');
                            if (mechDetails.Length < 2) continue;
                            string elementId = mechDetails[0];
                            string value = mechDetails[1];
                            // Mechanical ids are looked up in element table 1, not in the chemical
                            // table.
                            DataRow[] elementRows = dsElement.Tables[1].Select("ElementId=" + elementId);
                            if (elementRows.Length > 0)
                            {
                                string elementName = elementRows[0]["ElementName"]?.ToString() ?? "";
                                DataRow[] drCheck = dtMechanical.Select("GradeProperty='" + elementName + "'");
                                if (drCheck.Length > 0)
                                {
                                    DataRow dr = dtMechanical.NewRow();
                                    // As with chemical readings, SrNo numbers the reading row, not
                                    // the element within it.
                                    dr["SrNo"] = (i + 1).ToString();
                                    dr["HeatType"] = "M";
                                    dr["HeatNo"] = dtMechReading.Rows[i]["HeatNo"]?.ToString() ?? "";
                                    dr["GradeProperty"] = elementName;
                                    dr["Value"] = value;
                                    dtMechanical.Rows.Add(dr);
                                }
                            }
                        }
                    }
                }
            }


            // Passed to the same helper with section code "M".
            dtMechanical = GlobleFunctionsHelper.TestCertificatePropertSet(dtMechanical.Copy(), "M");

            // Microstructure rows use the same five columns, with reading rows tagged "MS".
            DataTable dtMicroStructure = new DataTable();
            dtMicroStructure.Columns.Add("SrNo");
            dtMicroStructure.Columns.Add("HeatType");
            dtMicroStructure.Columns.Add("HeatNo");
            dtMicroStructure.Columns.Add("GradeProperty");
            dtMicroStructure.Columns.Add("Value");

            // The detail table is read with row 0 as minima and row 1 as maxima, by column name,
            // and is refilled from grade properties only when that query returns rows.
            DataTable dtMicroDetail = GlobleFunctionsHelper.MicrostructureFormat_testCertificate();
            DataTable dtMicrostructureGradeProperty = await _TestCertificateRegisterDataProvider.FetchMicrostructureGradePropertyAsync(obj).ConfigureAwait(false);
            DataTable dtTCMicrostructureGradeProperty = await _TestCertificateRegisterDataProvider.FetchTCMicrostructureGradePropertyAsync(obj).ConfigureAwait(false);
            // A third reassessment of the flag, this time for certificate-specific microstructure
            // limits.
            IsTcMinMaxUsed = GlobleFunctionsHelper.CheckTCMinMaxExists(dtTCMicrostructureGradeProperty);
            if (dtMicrostructureGradeProperty != null && dtMicrostructureGradeProperty.Rows.Count > 0)
                dtMicroDetail = GlobleFunctionsHelper.SetGradePropertyRecordsMicrostructure_Fill_testCertificate(dtMicrostructureGradeProperty, dtMicroDetail);

            // Columns pair with microstructure elements by position: the i-th element uses the
            // i-th column and the i-th row of the certificate limits. The loop ends at the shorter
            // list, so with twelve elements only the first ten are considered.
            var microCols = new string[] { "Nodularity", "Perlite", "Ferrite", "NoduleCount", "NodulesPerMMSquare", "M6", "M7", "M8", "M9", "M10" };

            DataTable dtMSElement = dsElement.Tables.Count > 2 ? dsElement.Tables[2] : new DataTable();
            DataTable dtMicroReading = dsTc.Tables.Count > 3 ? dsTc.Tables[3] : new DataTable();

            // Add Minimum/Maximum rows from dtMicroDetail
            for (int i = 0; i < dtMSElement.Rows.Count && i < microCols.Length; i++)
            {
                // Skipping a nameless element keeps i advancing, which keeps the positional
                // pairing intact.
                string msName = dtMSElement.Rows[i]["MSName"]?.ToString() ?? "";
                if (string.IsNullOrEmpty(msName)) continue;

                bool hasMinMax = false;
                // Without certificate limits, either detail cell being non-empty is enough; with
                // them, the i-th limit row must exist and have TCMin or TCMax. DBNull prints as
                // "", so a null cell counts as empty.
                if (!IsTcMinMaxUsed)
                    hasMinMax = (dtMicroDetail.Rows[0][microCols[i]]?.ToString() != "" || dtMicroDetail.Rows[1][microCols[i]]?.ToString() != "");
                else if (dtTCMicrostructureGradeProperty != null && dtTCMicrostructureGradeProperty.Rows.Count > i)
                    hasMinMax = (dtTCMicrostructureGradeProperty.Rows[i]["TCMin"]?.ToString() ?? "") != "" || (dtTCMicrostructureGradeProperty.Rows[i]["TCMax"]?.ToString() ?? "") != "";

                // Unlike chemical limits, minimum and maximum rows are added in pairs per element,
                // and only for elements that have a limit.
                if (hasMinMax)
                {
                    DataRow drMin = dtMicroStructure.NewRow();
                    drMin["HeatType"] = "G";
                    drMin["HeatNo"] = "Minimum";
                    drMin["GradeProperty"] = msName;
                    // Takes the value from the same source that hasMinMax tested, so the pair
                    // stays consistent.
                    drMin["Value"] = !IsTcMinMaxUsed ? (dtMicroDetail.Rows[0][microCols[i]]?.ToString() ?? "") : (dtTCMicrostructureGradeProperty.Rows[i]["TCMin"]?.ToString() ?? "");
                    dtMicroStructure.Rows.Add(drMin);

                    DataRow drMax = dtMicroStructure.NewRow();
                    drMax["HeatType"] = "G";
                    drMax["HeatNo"] = "Maximum";
                    drMax["GradeProperty"] = msName;
                    drMax["Value"] = !IsTcMinMaxUsed ? (dtMicroDetail.Rows[1][microCols[i]]?.ToString() ?? "") : (dtTCMicrostructureGradeProperty.Rows[i]["TCMax"]?.ToString() ?? "");
                    dtMicroStructure.Rows.Add(drMax);
                }
            }

            // Add actual reading data (MicroReading = "MSId:Value;MSId:Value;...")
            if (dtMicroReading.Columns.Contains("MicroReading"))
            {
                for (int i = 0; i < dtMicroReading.Rows.Count; i++)
                {
                    string microReading = dtMicroReading.Rows[i]["MicroReading"]?.ToString() ?? "";
                    if (!string.IsNullOrWhiteSpace(microReading))
                    {
                        string[] microValues = microReading.Split(';');
                        foreach (var micro in microValues)
                        {
                            if (string.IsNullOrWhiteSpace(micro)) continue;
                            string[] microDetails = micro.Split(':');
                            if (microDetails.Length < 2) continue;
                            string msId = microDetails[0];
                            string value = microDetails[1];

                            // MSId comes from the reading text and is matched against the
                            // microstructure element table for its display name.
                            DataRow[] msRows = dtMSElement.Select("MSId=" + msId);
                            if (msRows.Length > 0)
                            {
                                string msName = msRows[0]["MSName"]?.ToString() ?? "";
                                // As in the other sections, a reading is printed only for elements
                                // that received limit rows above.
                                DataRow[] drCheck = dtMicroStructure.Select("GradeProperty='" + msName + "'");
                                if (drCheck.Length > 0)
                                {
                                    DataRow dr = dtMicroStructure.NewRow();
                                    dr["SrNo"] = (i + 1).ToString();
                                    dr["HeatType"] = "MS";
                                    dr["HeatNo"] = dtMicroReading.Rows[i]["HeatNo"]?.ToString() ?? "";
                                    dr["GradeProperty"] = msName;
                                    dr["Value"] = value;
                                    dtMicroStructure.Rows.Add(dr);
                                }
                            }
                        }
                    }
                }
            }


            // Passed to the shared helper with section code "MS", and the result replaces the
            // table.
            dtMicroStructure = GlobleFunctionsHelper.TestCertificatePropertSet(dtMicroStructure.Copy(), "MS");

            // This table adds MainGradeProperty, which holds the cycle name for each row.
            DataTable dtHeatTreatment = new DataTable();
            dtHeatTreatment.Columns.Add("SrNo");
            dtHeatTreatment.Columns.Add("HeatNo");
            dtHeatTreatment.Columns.Add("HeatType");
            dtHeatTreatment.Columns.Add("GradeProperty");
            dtHeatTreatment.Columns.Add("Value");
            dtHeatTreatment.Columns.Add("MainGradeProperty");

            // When heat treatment is switched off in configuration, the table stays empty, which
            // later hides the section.
            if (obj.IsHeatTreatmentEnabled)
            {
                DataTable dtCycles = await _TestCertificateRegisterDataProvider.FetchHeatTreatmentCycleNamesAsync(obj).ConfigureAwait(false);
                if (dtCycles != null && dtCycles.Rows.Count > 0)
                {
                    for (int row = 0; row < dtCycles.Rows.Count; row++)
                    {
                        string cycleName = dtCycles.Rows[row]["CycleName"]?.ToString() ?? "";
                        int cycleId = Convert.ToInt32(dtCycles.Rows[row]["CycleId"]);
                        // srNo restarts at 1 for each cycle and counts heats within it. For
                        // example, a cycle with two heats gives six rows numbered 1,1,1,2,2,2.
                        int srNo = 1;
                        // The detail query reads CycleId from the request, so it is set before
                        // each call; after the loop the request keeps the last cycle's id.
                        obj.CycleId = cycleId;
                        DataTable dtCycleHistory = await _TestCertificateRegisterDataProvider.FetchHeatTreatmentCycleDetailsAsync(obj).ConfigureAwait(false);
                        for (int crow = 0; crow < dtCycleHistory.Rows.Count; crow++)
                        {
                            // Each heat produces three rows: soak temperature, soak time and
                            // cooling media.
                            string heatNo = dtCycleHistory.Rows[crow]["HeatNo"]?.ToString() ?? "";
                            DataRow drTemp = dtHeatTreatment.NewRow();
                            drTemp["HeatNo"] = heatNo;
                            drTemp["HeatType"] = "HT";
                            drTemp["GradeProperty"] = "Soaked Temp.";
                            drTemp["Value"] = dtCycleHistory.Rows[crow]["SoakTemp"]?.ToString() ?? "";
                            drTemp["SrNo"] = srNo.ToString();
                            drTemp["MainGradeProperty"] = cycleName;
                            dtHeatTreatment.Rows.Add(drTemp);

                            DataRow drTime = dtHeatTreatment.NewRow();
                            drTime["HeatNo"] = heatNo;
                            drTime["HeatType"] = "HT";
                            drTime["GradeProperty"] = "Soaked Time";
                            drTime["Value"] = dtCycleHistory.Rows[crow]["SoakTime"]?.ToString() ?? "";
                            drTime["SrNo"] = srNo.ToString();
                            drTime["MainGradeProperty"] = cycleName;
                            dtHeatTreatment.Rows.Add(drTime);

                            DataRow drCooling = dtHeatTreatment.NewRow();
                            drCooling["HeatNo"] = heatNo;
                            drCooling["HeatType"] = "HT";
                            drCooling["GradeProperty"] = "Cooling Media";
                            drCooling["Value"] = dtCycleHistory.Rows[crow]["CoolingMedia"]?.ToString() ?? "";
                            drCooling["SrNo"] = srNo.ToString();
                            drCooling["MainGradeProperty"] = cycleName;
                            dtHeatTreatment.Rows.Add(drCooling);

                            srNo++;
                        }
                    }
                }
            }

            // Parameters
            var parameters = new Dictionary<string, string>();
            string companyName = "";
            string totalDetails = "";
            string isoNo = " ";
            if (dtCompany != null && dtCompany.Rows.Count > 0)
            {
                // Only the first company row is used.
                companyName = dtCompany.Rows[0]["NameOfOrganization"]?.ToString() ?? "";
                // Each non-empty part is appended with a trailing comma. For example, parts "A",
                // "", "B", "C" give "A,B,C,"; DBNull prints as "", so null parts are skipped too.
                totalDetails += dtCompany.Rows[0]["Address"]?.ToString() != "" ? dtCompany.Rows[0]["Address"]?.ToString() + "," : "";
                totalDetails += dtCompany.Rows[0]["City"]?.ToString() != "" ? dtCompany.Rows[0]["City"]?.ToString() + "," : "";
                totalDetails += dtCompany.Rows[0]["State"]?.ToString() != "" ? dtCompany.Rows[0]["State"]?.ToString() + "," : "";
                totalDetails += dtCompany.Rows[0]["ContactNo"]?.ToString() != "" ? dtCompany.Rows[0]["ContactNo"]?.ToString() + "," : "";
            }

            // Calculate section visibility by checking for actual data (excluding Min/Max labels and empty rows)
            bool printChemical = HasActualData(dtChemical);
            bool printMechanical = HasActualData(dtMechanical);
            bool printMicrostructure = HasActualData(dtMicroStructure);
            // Every heat-treatment row gets a SrNo, so this is true exactly when at least one heat
            // row was added.
            bool printHeatTreatment = dtHeatTreatment.Rows.Count > 0 && dtHeatTreatment.Select("SrNo <> ''").Length > 0;

            // Boolean values are sent as text; bool.ToString gives "True" or "False".
            parameters.Add("Letter_Head", "true");
            parameters.Add("Para_Company_Name", companyName);
            parameters.Add("ISONo", isoNo);
            parameters.Add("Report_Address_Details", totalDetails);
            parameters.Add("IsItemWiseTC", obj.IsItemWiseTC.ToString());
            parameters.Add("DisplayHeatCode", "false");
            parameters.Add("DisplayOAInTc", obj.DisplayOAInTc.ToString());
            parameters.Add("DisplayChemical", printChemical.ToString());
            parameters.Add("DisplayMechanical", printMechanical.ToString());
            parameters.Add("DisplayMicrostructure", printMicrostructure.ToString());
            parameters.Add("DisplayHeatTreatment", printHeatTreatment.ToString());
            string subTitle = "";
            string microStructureLabel = "Micro Structure";
            string mechanicalLabel = "Mechanical Properties";
            string chemicalLabel = "Chemical Composition";
            string noteLabel = "";
            // The label source is a single table; only its first row is read, and a caption
            // changes only when its column exists. A DBNull cell gives "" rather than the default,
            // because the ?? fallback applies only to null.
            if (dsLabels != null && dsLabels.Rows.Count > 0)
            {
                if (dsLabels.Columns.Contains("SubTitle")) subTitle = dsLabels.Rows[0]["SubTitle"]?.ToString() ?? "";
                if (dsLabels.Columns.Contains("MicroStructure")) microStructureLabel = dsLabels.Rows[0]["MicroStructure"]?.ToString() ?? "Micro Structure";
                if (dsLabels.Columns.Contains("MechanicalStructure")) mechanicalLabel = dsLabels.Rows[0]["MechanicalStructure"]?.ToString() ?? "Mechanical Properties";
                if (dsLabels.Columns.Contains("ChemicalStructure")) chemicalLabel = dsLabels.Rows[0]["ChemicalStructure"]?.ToString() ?? "Chemical Composition";
                if (dsLabels.Columns.Contains("TestCertificateNote")) noteLabel = dsLabels.Rows[0]["TestCertificateNote"]?.ToString() ?? "";
            }
            parameters.Add("SubTitle", subTitle);
            parameters.Add("MicroStructureLabel", microStructureLabel);
            parameters.Add("MechincalStructureLabel", mechanicalLabel);
            parameters.Add("ChemicalStructureLabel", chemicalLabel);
            parameters.Add("NoteCustomLabel", noteLabel);
            parameters.Add("JoulesTempPrint", "");
            parameters.Add("DisplayCastingName", "false");
            parameters.Add("HeatCodeName", "Heat Code");

            // Each key names one data set for the report builder; the heat-cycle table is passed
            // through as fetched.
            var dataSources = new Dictionary<string, DataTable>();
            dataSources.Add("Test_Certificate_DataTable2", dtTcDetail);
            dataSources.Add("Heat_treatment_cycle_Heat_Treatment_Master", dtHeatCycle);
            dataSources.Add("Test_Certificate_dtHeat", dtChemical);
            dataSources.Add("Test_Certificate_dtHeatMechanical", dtMechanical);
            dataSources.Add("Test_Certificate_dtHeatMicroStructure", dtMicroStructure);
            dataSources.Add("DtHeatTreatment", dtHeatTreatment);

            // Files older than an hour are removed from the shared folder; newer ones may
            // belong to an export that is still being read.
            var directoryPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AttechmentPDF");
            if (!Directory.Exists(directoryPath))
                Directory.CreateDirectory(directoryPath);
            else
            {
                foreach (var file in Directory.GetFiles(directoryPath))
                {
                    if (File.GetLastWriteTime(file) < DateTime.Now.AddHours(-1))
                        File.Delete(file);
                }
            }

            // Positional arguments: letterhead on, report "TC", report window off, report path and
            // cache folder, then a series of flags that includes PDF output and the title "Test
            // Certificate".
            var reportContext = GlobleFunctionsHelper.BuildReportContext(dataSources, parameters, obj.EntityId, obj.CreatedBy ?? "",
                                                                         true, "TC",
                                                                         false, synoNor.Common.ApplicationPathHelper.GetReportPath(), directoryPath,
                                                                         true, false, ExportFormat.PDF, false, null, "Test Certificate", true, false,
                                                                         null, null, null, null, true, true, false, 0, true, false);


            var report = ReportFactory.GetReport(reportContext, _DataProviderFactory);
            Viewer report_Viewer = new Viewer(report);

            // The exported file is written under the cache folder prepared above, and its path is
            // returned to the caller.
            string exportPath = report_Viewer.Export();
            return await Task.FromResult(exportPath);
        }

        /// <summary>
        /// Reports whether a section has at least one reading row. Limit rows carry HeatNo
        /// "Minimum"/"Maximum" and no SrNo, so a table holding only limits returns false, while the
        /// first row with both a SrNo and a real heat number returns true.
        /// </summary>
        private bool HasActualData(DataTable dt)
        {
            // A null table or one with no rows means the section is hidden.
            if (dt == null || dt.Rows.Count == 0) return false;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string srNo = dt.Rows[i]["SrNo"]?.ToString() ?? "";
                string heatNo = dt.Rows[i]["HeatNo"]?.ToString() ?? "";
                if (!string.IsNullOrEmpty(srNo) && heatNo != "Maximum" && heatNo != "Minimum" && !string.IsNullOrEmpty(heatNo))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
