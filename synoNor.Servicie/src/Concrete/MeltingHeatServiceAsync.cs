/*
 * Handles melting heat entries: it saves heat properties and melting master entries, and reads log
 * sheets, consumption, batch, return-quantity (RR) and loss data through several data providers.
 * Most read methods call one provider, turn the returned DataTable or DataSet into a list of
 * dynamic objects with GlobleFunctionsHelper, and return it as an already-completed task. The
 * insert methods collect field errors into a CommonResponse and call the provider only when there
 * are none. The larger methods rebuild a batch's edit state (GetFromPreviousEntry), recompute RR,
 * loss and loss percentage (MeltingSetCalculation with GetNetWeight and
 * Convert_dt_RR_ToDataTable), and spread a consumption quantity over batch stock rows
 * (AssignBatchByPlan, gated by CheckSameBatchQty). Working state travels in the request object,
 * whose fields and DataTables several methods change before passing it on to providers.
 */
using AutoMapper;
using CommonUtilities;
using DAL;
using DAL.DataProviders.ProductionModule;
using DAL.Models;
using DAL.Models.Request;
using synoNor.Common.Helper;
using synoNor.Common.Models;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using MeltingHeatProperties = DAL.Models.MeltingHeatProperties;
using CommonResponse = synoNor.Common.Models.Response.CommonResponse;
using synoNor.Repository;
using synoNor.Servicie.Interface;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security;
using System.Threading.Tasks;

namespace synoNor.Servicie.Concrete
{
    /// <summary>
    /// Request-driven service over the melting, production, pouring, metal, sales, signature and
    /// register providers. Each public method works on its argument and local tables only, so
    /// separate calls share no data through the instance.
    /// </summary>
    public class MeltingHeatServiceAsync : ServiceBase, IMeltingHeatServiceAsync
    {
        /// <summary>
        /// All fields are readonly and injected once, so the same provider instances serve every
        /// call made on this service.
        /// </summary>
        private readonly MeltingDataProvider _MeltingDataProvider;
        private readonly ProductionDataProvider _ProductionDataProvider;
        private readonly SignatureDataProvider _SignatureDataProvider;
        private readonly SalesDataProvider _SalesDataProvider;

        private readonly PouringDataProvider _pouringDataProvider;
        private readonly MetalDataProvider metalDataProvider;
        private readonly ConfigDataProvider _configDataProvider;
        private readonly CommonService _commonService;
        /// <summary>
        /// Message attached to every ErrorDetail raised for a required string that is null or
        /// empty.
        /// </summary>
        private const string NullErrorMessage = "value can't be null or empty";
        private readonly MeltingEntryRegisterProvider _meltingEntryRegisterProvider;
        /// <summary>
        /// The mapper goes to ServiceBase; every other dependency is only stored for later calls.
        /// </summary>
        public MeltingHeatServiceAsync(IMapper mapper, MeltingDataProvider meltingDataProvider,
            ProductionDataProvider productionDataProvider, SignatureDataProvider signatureDataProvider,
            SalesDataProvider salesDataProvider, PouringDataProvider pouringDataProvider
            , MetalDataProvider metalDataProvider, ConfigDataProvider _configDataProvider, CommonService _commonService
            , MeltingEntryRegisterProvider meltingEntryRegisterProvider)
          : base(mapper)
        {
            _MeltingDataProvider = meltingDataProvider;
            _ProductionDataProvider = productionDataProvider;
            _SignatureDataProvider = signatureDataProvider;
            _SalesDataProvider = salesDataProvider;
            _pouringDataProvider = pouringDataProvider;
            this.metalDataProvider = metalDataProvider;
            this._configDataProvider = _configDataProvider;
            this._commonService = _commonService;
            this._meltingEntryRegisterProvider = meltingEntryRegisterProvider;
        }

        /// <summary>
        /// Validates the heat number and then saves the properties. The result is either a response
        /// carrying errors with no Data, or a response with an empty error list and a status
        /// message.
        /// </summary>
        public async Task<CommonResponse> MeltingHeatProperties_Insert(MeltingHeatProperties meltingHeatProperties)
        {

            CommonResponse response = new CommonResponse();
            List<ErrorDetail> errorDetails = new List<ErrorDetail>();
            // heatNo is the only field checked here; null and "" both count as missing.
            if (string.IsNullOrEmpty(meltingHeatProperties.heatNo))
                errorDetails.Add(new ErrorDetail { FieldName = nameof(meltingHeatProperties.heatNo), Message = NullErrorMessage });
            // ErrorDetails is always set, even when empty, so callers can read the list without a
            // null check.
            response.ErrorDetails = errorDetails;
            if (errorDetails.Count > 0)
                return response;
            // The provider's boolean result becomes one of two fixed status strings; a false
            // result is reported through Data, not through ErrorDetails.
            bool result = await _MeltingDataProvider.MeltingHeatProperties_Insert(meltingHeatProperties);
            response.Data = result ? "Data Saved Successfully" : "Oops something went wrong";
            return response;
        }
        /// <summary>
        /// Validates a melting master entry together with its transaction lines, then saves both in
        /// one provider call, passing the lines as an XML string. Every failed check adds its own
        /// error, so one response can list several problems at once.
        /// </summary>
        public async Task<CommonResponse> MeltingMasterTransactions_Insert(MeltingMasterEntries meltingMasterEntries)
        {
            CommonResponse response = new CommonResponse();
            List<ErrorDetail> errorDetails = new List<ErrorDetail>();
            if (string.IsNullOrEmpty(meltingMasterEntries.furnace))
                errorDetails.Add(new ErrorDetail { FieldName = nameof(meltingMasterEntries.furnace), Message = NullErrorMessage });
            // An unset DateTime keeps its default DateTime.MinValue, so that value is treated as
            // "no date given".
            if (meltingMasterEntries.meltingDate == DateTime.MinValue)
                errorDetails.Add(new ErrorDetail { FieldName = nameof(meltingMasterEntries.meltingDate) + "DateTIme", Message = "Datetime value is not valid" });
            if (string.IsNullOrEmpty(meltingMasterEntries.shift))
                errorDetails.Add(new ErrorDetail { FieldName = nameof(meltingMasterEntries.shift), Message = NullErrorMessage });
            if (string.IsNullOrEmpty(meltingMasterEntries.heatNo))
                errorDetails.Add(new ErrorDetail { FieldName = nameof(meltingMasterEntries.heatNo), Message = NullErrorMessage });
            if (string.IsNullOrEmpty(meltingMasterEntries.metal))
                errorDetails.Add(new ErrorDetail { FieldName = nameof(meltingMasterEntries.metal), Message = NullErrorMessage });
            if (string.IsNullOrEmpty(meltingMasterEntries.melter))
                errorDetails.Add(new ErrorDetail { FieldName = nameof(meltingMasterEntries.melter), Message = NullErrorMessage });
            if (string.IsNullOrEmpty(meltingMasterEntries.metalCharge))
                errorDetails.Add(new ErrorDetail { FieldName = nameof(meltingMasterEntries.metalCharge), Message = NullErrorMessage });

            // A null or empty transaction list gives one error; the per-line check below runs only
            // when lines exist, which avoids a null dereference.
            if (meltingMasterEntries.transactions == null || meltingMasterEntries.transactions.Count == 0)
            {
                errorDetails.Add(new ErrorDetail { FieldName = nameof(meltingMasterEntries.transactions), Message = "no transaction found, it should have atleast one transaction" });
            }
            else
            {
                // Any number of lines with a blank itemname still produce just one error, named
                // "transactions.itemname".
                if (meltingMasterEntries.transactions.Any(a => string.IsNullOrEmpty(a.itemname)))
                    errorDetails.Add(new ErrorDetail { FieldName = nameof(meltingMasterEntries.transactions) + "." + nameof(Transactions.itemname), Message = NullErrorMessage });
            }

            // Returning before the XML is built means GetXMLString never receives a null or empty
            // list.
            response.ErrorDetails = errorDetails;
            if (errorDetails.Count > 0)
                return response;
            // The lines are serialised after validation because the provider takes them as one XML
            // document, not as a list.
            var xmlString = GetXMLString(meltingMasterEntries.transactions);
            bool result = await _MeltingDataProvider.MeltingMasterTransactions_Insert(meltingMasterEntries, xmlString);
            response.Data = result ? "Data Saved Successfully" : "Oops something went wrong";
            return response;
        }

        /// <summary>
        /// Builds an XML document with one Table element per transaction. Example: itemname
        /// "A&amp;B" with quantity 5 gives
        /// &lt;DataTable&gt;&lt;Table&gt;&lt;ItemName&gt;A&amp;amp;B&lt;/ItemName&gt;&lt;ConsumptionQTY&gt;5&lt;/ConsumptionQTY&gt;&lt;/Table&gt;&lt;/DataTable&gt;.
        /// </summary>
        private string GetXMLString(List<Transactions> transactions)
        {
            // An empty list still produces a valid root, "<DataTable></DataTable>".
            string xmlString = "<DataTable>";
            foreach (var tr in transactions)
            {
                xmlString += "<Table>";
                // SecurityElement.Escape encodes &, <, >, quote and apostrophe in the item name so
                // the text cannot break the XML. The quantity is written with its default ToString
                // formatting.
                xmlString += string.Format("<ItemName>{0}</ItemName><ConsumptionQTY>{1}</ConsumptionQTY>", SecurityElement.Escape(tr.itemname), tr.consumptionQTY); ;
                xmlString += "</Table>";
            }
            xmlString += "</DataTable>";
            return xmlString;
        }

        /// <summary>
        /// Calls the production provider synchronously with the batch id, active flag and casting
        /// count, converts every table in the returned DataSet, and wraps the result in a completed
        /// task.
        /// </summary>
        public async Task<IEnumerable<object>> GetMeltingLogSheet(GetMeltingLogSheet getMeltingLogSheet)
        {
            List<SetMeltingLogSheet> setMeltingLogSheetList = new List<SetMeltingLogSheet>();
            var ds = _ProductionDataProvider.GetMeltingLogSheet(getMeltingLogSheet.batchId, getMeltingLogSheet.active, getMeltingLogSheet.totalCastingInLogSheet);
            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Returns the heat property readings for the request's batchId; only that field of the
        /// request is used.
        /// </summary>
        public async Task<IEnumerable<object>> GetHeatPropertyReading(GetMeltingLogSheet getMeltingLogSheet)
        {
            var dt = _ProductionDataProvider.GetHeatPropertyReading(getMeltingLogSheet.batchId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Maps each microstructure min/max row to a typed object. The Min and Max limits are
        /// copied as strings, so DBNull becomes "" and no numeric parsing happens on them.
        /// </summary>
        public async Task<IEnumerable<SetMinMaxpropertyOfMicrostructure>> GetMinMaxpropertyOfMicrostructure(GetMinMaxpropertyOfMicrostructure getMinMaxpropertyOfMicrostructure)
        {
            var dt = _ProductionDataProvider.GetMinMaxpropertyOfMicrostructure(getMinMaxpropertyOfMicrostructure.metalId, getMinMaxpropertyOfMicrostructure.castingId, getMinMaxpropertyOfMicrostructure.isCasting);
            List<SetMinMaxpropertyOfMicrostructure> response = new List<SetMinMaxpropertyOfMicrostructure>();
            foreach (DataRow row in dt.Rows)
            {
                var resObj = new SetMinMaxpropertyOfMicrostructure();
                // ToString is applied first so that DBNull gives "" and the blank check below can
                // skip parsing.
                string castingIdString = row["CastingId"].ToString();
                // GradePropertyId and MetalId are parsed through their string form, so a blank or
                // non-numeric cell throws here.
                resObj.GradePropertyId = Convert.ToInt64(row["GradePropertyId"].ToString());
                // A CastingId that is blank or not a valid Guid leaves the property at its default
                // instead of failing the whole row.
                if (!String.IsNullOrEmpty(castingIdString))
                {
                    Guid castingId;
                    if (Guid.TryParse(castingIdString, out castingId))
                    {
                        resObj.CastingId = castingId;
                    }
                }
                resObj.MetalId = Convert.ToInt64(row["MetalId"].ToString());
                resObj.MS_Nodularity_Min = row["MS_Nodularity_Min"].ToString();
                resObj.MS_Nodularity_Max = row["MS_Nodularity_Max"].ToString();
                resObj.MS_Perlite_Min = row["MS_Perlite_Min"].ToString();
                resObj.MS_Perlite_Max = row["MS_Perlite_Max"].ToString();
                resObj.MS_Ferrite_Min = row["MS_Ferrite_Min"].ToString();
                resObj.MS_Ferrite_Max = row["MS_Ferrite_Max"].ToString();
                resObj.MS_Nodule_Count_Min = row["MS_Nodule_Count_Min"].ToString();
                resObj.MS_Nodule_Count_Max = row["MS_Nodule_Count_Max"].ToString();
                resObj.MS_NodulePerMMSquare_Min = row["MS_NodulePerMMSquare_Min"].ToString();
                resObj.MS_NodulePerMMSquare_Max = row["MS_NodulePerMMSquare_Max"].ToString();
                resObj.MS_M6_Min = row["MS_M6_Min"].ToString();
                resObj.MS_M6_Max = row["MS_M6_Max"].ToString();
                resObj.MS_M7_Min = row["MS_M7_Min"].ToString();
                resObj.MS_M7_Max = row["MS_M7_Max"].ToString();
                resObj.MS_M8_Min = row["MS_M8_Min"].ToString();
                resObj.MS_M8_Max = row["MS_M8_Max"].ToString();
                resObj.MS_M9_Min = row["MS_M9_Min"].ToString();
                resObj.MS_M9_Max = row["MS_M9_Max"].ToString();
                resObj.MS_M10_Min = row["MS_M10_Min"].ToString();
                resObj.MS_M10_Max = row["MS_M10_Max"].ToString();
                response.Add(resObj);
            }
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Returns the signature rows for one page and entity as dynamic objects.
        /// </summary>
        public async Task<IEnumerable<object>> GetSignatureDetails(GetSignatureDetails getSignatureDetails)
        {
            var dt = _SignatureDataProvider.GetSignatureDetails(getSignatureDetails.pageId, getSignatureDetails.entityId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Takes no input; it maps every configuration row to the typed result through the
        /// DataTable ToList extension.
        /// </summary>
        public async Task<IEnumerable<SetFetchAllConfigarationSettingsProdcutinMethod>> FetchAllConfigarationSettingsProdcutinMethod()
        {
            var dt = _SalesDataProvider.FetchAllConfigarationSettingsProdcutinMethod();
            var response = dt.ToList<SetFetchAllConfigarationSettingsProdcutinMethod>();
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Returns the melting start time for the entry, or the furnace average when no start time
        /// exists.
        /// </summary>
        public async Task<IEnumerable<object>> GetMeltingStartTime(MeltingMasterEntries obj)
        {
            var dt = await _MeltingDataProvider.GetMeltingStartTime(obj);

            // The fallback runs only when the first query gives no data, so the caller gets one of
            // the two result shapes and never both.
            if (dt.IsNullOrEmpty())
            {
                dt = await _MeltingDataProvider.GetFurnaceAvgMin(obj);
            }

            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Direct query for the furnace average used by the fallback above, also available to
        /// callers on its own.
        /// </summary>
        public async Task<IEnumerable<object>> GetFurnaceAvgMin(MeltingMasterEntries obj)
        {
            var dt = await _MeltingDataProvider.GetFurnaceAvgMin(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Returns plan-wise consumption rows for the entry as dynamic objects.
        /// </summary>
        public async Task<IEnumerable<object>> FetchConsumptionPlanWise(MeltingMasterEntries obj)
        {
            var dt = await _MeltingDataProvider.FetchConsumptionPlanWise(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Returns batch-wise consumption rows for the plan item. AssignBatchByPlan uses the same
        /// provider call to get the rows it allocates into.
        /// </summary>
        public async Task<IEnumerable<object>> FetchConsumptionBatchPlanItemWise(MeltingMasterEntries obj)
        {
            var dt = await _MeltingDataProvider.FetchConsumptionBatchPlanItemWise(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Rebuilds the edit state for a previous heat. It first looks up the batch id; when that
        /// id is positive it gathers eight tables (batch, master, consumption, edit quantity, CTYPE
        /// quantities, metal-wise charge, RR value and image) into one DataSet. When no positive
        /// batch id is found, an empty DataSet is converted instead.
        /// </summary>
        public async Task<IEnumerable<object>> GetFromPreviousEntry(MeltingMasterEntries obj)
        {
            try
            {
                DataTable dt_Metal = new DataTable();
                DataSet ds = new DataSet();
                DataTable dt_consumption_edit = new DataTable();
                DataTable Dt_RR = new DataTable();
                DataTable dt_Image = new DataTable();
                // Read once so that the consumption method it gives is passed to the CTYPE query
                // below.
                ApplicationConfiguration applicationConfiguration = _commonService.GetAppConfiguration();
                // The batch lookup decides whether any other query runs at all.
                var dtBatch = await _MeltingDataProvider.GetBatchID(obj);
                if (dtBatch != null && dtBatch.Rows.Count > 0)
                {
                    // A BatchID of zero or less in the first row means there is no previous entry
                    // to load.
                    if (int.Parse(dtBatch.Rows[0]["BatchID"].ToString()) > 0)
                    {
                        var isFetchCall = false;
                        // When the request had no batch, the looked-up id is written into obj, so
                        // every later query in this method uses it.
                        if (obj.Batchid == 0)
                        {
                            //The 'isFetchCall' variable track whether the BatchId on the UI was originally 0 or not.
                            isFetchCall = true;
                            obj.Batchid = int.Parse(dtBatch.Rows[0]["BatchID"].ToString());
                        }
                        // Both queries use obj after Batchid may have been filled in above, which
                        // is why they come after that step.
                        DataTable dtMaster = await _MeltingDataProvider.GetConsumptionDataProduction(obj);
                        DataTable dt_consumption = await _MeltingDataProvider.GetDataForConsumptionEdit(obj);
                        // PlantId is converted to int for the pouring context; the batch and
                        // entity ids are taken from obj unchanged.
                        var requestContext = new PouringRequestContext()
                        {
                            BatchId = obj.Batchid,
                            EntityId = obj.EntityId,
                            PlantId = Convert.ToInt32(obj.PlantId)
                        };
                        // The edit-quantity table supplies the charge name; only when it has rows
                        // are the CTYPE quantities fetched.
                        DataTable dtNew = await _pouringDataProvider.GetDataForConsumptionEditqty(requestContext);
                        // obj is changed in place here (ChargeName, InitialLoad 0, MetalID,
                        // ConsumptionMethod) because the CTYPE query reads these fields from it.
                        if (dtNew != null && dtNew.Rows.Count > 0)
                        {
                            obj.ChargeName = dtNew.Rows[0]["ChargeName"].ToString();
                            obj.InitialLoad = 0;
                            // MetalID comes from the master table's first row, so this step
                            // expects dtMaster to have a row whenever dtNew does.
                            obj.MetalID = Convert.ToInt32(dtMaster.Rows[0]["MetalId"].ToString());
                            obj.ConsumptionMethod = applicationConfiguration.IsConsumptionMethod;
                            dt_consumption_edit = await _MeltingDataProvider.GetDataForConsumptionEditqtyCTYPE(obj);
                        }
                        // The CTYPE table has its column names camelCased and its stock columns
                        // made writable before any values are changed.
                        if (dt_consumption_edit != null && dt_consumption_edit.Rows.Count > 0)
                        {
                            var camelCaseColumnNames = new List<string>();
                            foreach (DataColumn column in dt_consumption_edit.Columns)
                            {
                                // Lowers only the first character: "ConsumptionQty" becomes
                                // "consumptionQty", and "Stock" becomes "stock".
                                string camelCaseName = char.ToLowerInvariant(column.ColumnName[0]) + column.ColumnName.Substring(1);
                                camelCaseColumnNames.Add(camelCaseName);
                                column.ColumnName = camelCaseName;
                            }
                            // Lookups such as "Stock" still find the renamed "stock" column,
                            // because DataTable column lookup falls back to a case-insensitive
                            // match. The ?. returns null when the column is absent, so the check
                            // is skipped in that case.
                            if (dt_consumption_edit.Columns["Stock"]?.ReadOnly ?? false)
                            {
                                dt_consumption_edit.Columns["Stock"].ReadOnly = false;
                            }
                            if (dt_consumption_edit.Columns["StockTemp"]?.ReadOnly ?? false)
                            {
                                dt_consumption_edit.Columns["StockTemp"].ReadOnly = false;
                            }
                            // Stock is adjusted only when the caller supplied the batch id itself,
                            // not when it was looked up just now.
                            if (!isFetchCall)
                            {
                                if (dt_consumption_edit != null && dt_consumption_edit.Rows.Count > 0)
                                {
                                    foreach (DataRow row in dt_consumption_edit.Rows)
                                    {
                                        // Rows with a null or zero consumption are left as they
                                        // are.
                                        if (row["consumptionqty"] != DBNull.Value && Convert.ToDecimal(row["consumptionqty"]) > 0)
                                        {
                                            if (row["Stock"] != DBNull.Value)
                                            {
                                                // Adds the consumed quantity back into the stock
                                                // shown for the row, for example Stock 40 with
                                                // consumption 10 becomes 50; StockTemp gets the same
                                                // treatment.
                                                row["Stock"] = Convert.ToDecimal(row["Stock"]) + Convert.ToDecimal(row["consumptionqty"]);
                                            }
                                            if (row["StockTemp"] != DBNull.Value)
                                            {
                                                row["StockTemp"] = Convert.ToDecimal(row["StockTemp"]) + Convert.ToDecimal(row["consumptionqty"]); ;
                                            }
                                        }
                                    }
                                }
                            }

                        }
                        // Metal-wise charges are fetched when the CTYPE table has rows or the
                        // master's first row has a positive PlanMasterID; otherwise dt_Metal stays
                        // an empty table but is still added to the result.
                        if (!(dt_consumption_edit is null || dt_consumption_edit.Rows.Count <= 0) || (dtMaster != null && dtMaster.Rows.Count > 0 && (Object)dtMaster.Rows[0]["PlanMasterID"].ToString() != null && dtMaster.Rows[0]["PlanMasterID"].ToString() != "" && (int.Parse(dtMaster.Rows[0]["PlanMasterID"].ToString()) > 0)))
                            dt_Metal = metalDataProvider.GetMetalWiseCharge(obj.MetalID, obj.EntityId, int.Parse(obj.Batchid.ToString()));
                        // RR values are read using the same obj that may have been changed above.
                        DataTable DtRR = await _MeltingDataProvider.GetRRValueMeltingConvertToRR(obj);
                        // The image lookup is keyed by the batch id with a fixed type value.
                        var MeltRegister = new MeltingRegisterRequestContext();
                        MeltRegister.type = 3;
                        MeltRegister.Batch_Id = (int)obj.Batchid;
                        DataTable dtImage = await _meltingEntryRegisterProvider.GetImageByIntId(MeltRegister);


                        // Every table is named before it is added, so consumers can find each one
                        // by name in the converted result.
                        dtBatch.TableName = "BatchID";
                        dtMaster.TableName = "ConsumptionDataProduction";
                        dt_consumption.TableName = "ConsumptionEdit";
                        dtNew.TableName = "ConsumptionEditQty";
                        dt_consumption_edit.TableName = "ConsumptionEditQtyCTYPE";
                        dt_Metal.TableName = "MetalWiseCharge";
                        DtRR.TableName = "RRValue";
                        dtImage.TableName = "dt_Image";
                        // Tables are added in a fixed order. A DataTable can belong to only one
                        // DataSet, and every table here is either new or freshly returned by a
                        // provider.
                        ds.Tables.Add(dtBatch);
                        ds.Tables.Add(dtMaster);
                        ds.Tables.Add(dt_consumption);
                        ds.Tables.Add(dtNew);
                        ds.Tables.Add(dt_consumption_edit);
                        ds.Tables.Add(dt_Metal);
                        ds.Tables.Add(DtRR);
                        ds.Tables.Add(dtImage);
                    }
                }
                // Turns every table in the DataSet into the dynamic list; when no batch was found,
                // the DataSet is empty.
                var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
                return await Task.FromResult(response);
            }
            catch (Exception)
            {
                throw;
            }

        }
        /// <summary>
        /// Returns the date-wise heat details for the entry as dynamic objects.
        /// </summary>
        public async Task<IEnumerable<object>> GetDateWiseHeatDtl(MeltingMasterEntries obj)
        {
            var dt = await _MeltingDataProvider.GetDateWiseHeatDtl(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Recomputes return quantity (RR), loss and loss percentage for a batch. RR comes from the
        /// rows the client sent, from saved pouring or charging data, from saved CTYPE return
        /// quantities, or from casting yield. The result is split over the RR rows by their ratio.
        /// The response holds the RR table plus a one-row "ResponseDTL" table with the loss,
        /// percentage and RR texts.
        /// </summary>
        public async Task<IEnumerable<object>> MeltingSetCalculation(MeltingMasterEntries objMeltMastEnt)
        {
            try
            {
                DataTable dt_RR = new DataTable();
                // The client's RR rows become a typed table; a null or empty list gives a table
                // with columns but no rows.
                dt_RR = Convert_dt_RR_ToDataTable(objMeltMastEnt.Lstdt_RR);
                long BatchID = objMeltMastEnt.Batchid;
                string cmbMetalCharge = objMeltMastEnt.ChargeName;
                int cmbMetalM = objMeltMastEnt.MetalID;
                string lnkTotalPourText = objMeltMastEnt.lnkTotalPourText;// Pouring Wt.
                string lnkNetWtText = objMeltMastEnt.lnkNetWtText;// NEt Wt.

                bool ChkBoxCCtoRR = objMeltMastEnt.ChkBoxCCtoRR;

                string lnkLossText = objMeltMastEnt.lnkLossText; // Loss=Total POuring - netwt -rr
                string lblperText = objMeltMastEnt.lblperText; // Loss/total*100                                                
                string lnkRRText = objMeltMastEnt.lnkRRText; // rr total

                int EntityId = objMeltMastEnt.EntityId;

                int MeltingPlantId = (int)objMeltMastEnt.PlantId;

                bool PassOut = objMeltMastEnt.PassOut;
                double ValueRR = objMeltMastEnt.ValueRR;

                // Because | binds tighter than &&, the block runs when BatchID is positive or
                // ChkBoxCCtoRR is set. Otherwise dt_RR and the three text values are returned as
                // they arrived.
                if (BatchID.ToString() != string.Empty && BatchID > 0 | ChkBoxCCtoRR)
                {
                    // The page configuration supplies the fixed-loss settings used further down,
                    // and the app configuration supplies the heat-wise and consumption-method
                    // flags.
                    PageConfiguration pageConfiguration = _commonService.GetPageConfiguration(EntityId);
                    ApplicationConfiguration applicationConfiguration = _commonService.GetAppConfiguration();

                    // This one context object is reused and extended (Chargename, CastingidString,
                    // MetalIDString) by the later pouring queries.
                    var pouringRequestContext = new PouringRequestContext()
                    {
                        BatchId = BatchID,
                        EntityId = EntityId,
                        PlantId = MeltingPlantId,
                        IsHeatwise = applicationConfiguration.IsHeatwise,
                    };
                    // dgvbatch holds the batch's casting rows with OkQnty and NetWeight, which the
                    // yield-based RR step reads.
                    DataTable dgvbatch = await _pouringDataProvider.GetProductionEditData_Sand_PouringForMelting(pouringRequestContext);

                    DataTable dtNew = await _pouringDataProvider.GetDataForConsumptionEditqty(pouringRequestContext);
                    DataTable dt_consumption_edit = new DataTable();
                    string CcName = "";

                    if (dtNew != null && dtNew.Rows.Count > 0)
                        CcName = dtNew.Rows[0]["ChargeName"].ToString();
                    else
                        CcName = "";

                    // From this point the charge name is the request's ChargeName, and it is what
                    // the charging, RR and CTYPE lookups below receive.
                    CcName = cmbMetalCharge;
                    decimal CntRRValue = 0;
                    dt_consumption_edit = await _MeltingDataProvider.GetChargingEntry(Convert.ToInt32(cmbMetalM), CcName, applicationConfiguration.IsConsumptionMethod, 0, EntityId, MeltingPlantId, BatchID);
                    DataTable dt_RR1 = new DataTable();
                    decimal rrvalues = 0;
                    // RR rows sent by the client are summed directly; only when none were sent are
                    // saved rows looked up.
                    if (dt_RR != null && dt_RR.Rows.Count > 0)
                    {
                        if (dt_RR != null && dt_RR.Rows.Count > 0)
                        {
                            for (int row = 0; row < dt_RR.Rows.Count; row++)
                            {
                                // Blank RRQty counts as zero; for example "2.5", "" and "1" sum to
                                // 3.5.
                                string tmpRrval = dt_RR.Rows[row]["RRQty"].ToString();
                                tmpRrval = tmpRrval.Trim();
                                if (tmpRrval == "")
                                    tmpRrval = "0";
                                rrvalues = rrvalues + Convert.ToDecimal(tmpRrval);
                            }
                        }
                    }
                    else
                    {
                        // Saved RR quantities from pouring are tried first; the charging entry is
                        // the fallback when pouring returns nothing.
                        pouringRequestContext.Chargename = CcName;
                        dt_RR = await _pouringDataProvider.GetDataForRREditQtyMeltingPouring(pouringRequestContext);
                        if (dt_RR == null || !(dt_RR.Rows.Count > 0))
                        {
                            // The charging entry holds every charge line, so it is narrowed below
                            // to rows whose Type is 'R'.
                            dt_RR = await _MeltingDataProvider.GetChargingEntry(Convert.ToInt32(cmbMetalM), CcName, applicationConfiguration.IsConsumptionMethod, 0, EntityId, MeltingPlantId, BatchID);
                            if (dt_RR.Rows.Count > 0)
                            {
                                if (dt_RR != null && dt_RR.Columns.Count > 0)
                                {
                                    // RRQty is added before the Select so that the copied rows
                                    // carry the column.
                                    if (!(dt_RR.Columns.Contains("RRQty")))
                                    {
                                        dt_RR.Columns.Add("RRQty");
                                    }
                                }
                                // When no row matches, dt_RR becomes an empty table with no
                                // columns, and the blocks below that check the row count skip it.
                                DataRow[] dr_RR = dt_RR.Select("Type = 'R'");

                                if (dr_RR != null && dr_RR.Length != 0)
                                {
                                    dt_RR = dr_RR.CopyToDataTable();
                                }
                                else
                                {
                                    dt_RR = new DataTable();
                                }
                            }
                        }
                    }
                    // Adds the working columns the later loops write to; DataColumnCollection.Add
                    // with only a name creates string columns.
                    if (dt_RR != null && dt_RR.Rows.Count > 0)
                    {
                        if (!(dt_RR.Columns.Contains("hidenqtyRR")))
                            dt_RR.Columns.Add("hidenqtyRR");
                        if (!(dt_RR.Columns.Contains("batchid")))
                            dt_RR.Columns.Add("batchid");
                        if (!(dt_RR.Columns.Contains("chargingQnty")))
                            dt_RR.Columns.Add("chargingQnty");
                        if (!(dt_RR.Columns.Contains("stockqty")))
                            dt_RR.Columns.Add("stockqty");
                        if (!(dt_RR.Columns.Contains("RRQty")))
                        {
                            dt_RR.Columns.Add("RRQty");
                        }
                    }
                    // A fresh entry object carries the query fields, so the request object is not
                    // changed by this method.
                    MeltingMasterEntries obj = new DAL.Models.MeltingMasterEntries();
                    // Unless PassOut is set, RR rows are overlaid with the saved CTYPE return
                    // quantities of the same charge.
                    if (!PassOut)
                    {
                        DataTable dt_rr_edit1 = new DataTable();
                        obj.Batchid = BatchID;

                        obj.ChargeName = CcName;
                        obj.InitialLoad = 0;
                        obj.MetalID = Convert.ToInt32(cmbMetalM);
                        obj.ConsumptionMethod = applicationConfiguration.IsConsumptionMethod;
                        obj.PlantId = MeltingPlantId;
                        // dt_rr_edit1 holds the saved per-item returnqty and hidenqty values.
                        dt_rr_edit1 = await _MeltingDataProvider.GetDataForConsumptionEditqtyCTYPE(obj);
                        if (dt_RR.Rows.Count > 0)
                        {
                            if (dt_RR != null && dt_RR.Columns.Count > 0)
                            {
                                if (!(dt_RR.Columns.Contains("RRQty")))
                                {
                                    dt_RR.Columns.Add("RRQty");
                                }
                            }
                            // Rows are narrowed to Type 'R' only when the table has a Type column
                            // and saved CTYPE rows exist.
                            if (dt_RR.Columns.Contains("Type") && (dt_rr_edit1 != null && dt_rr_edit1.Rows.Count > 0))
                            {
                                DataRow[] dr_RR = dt_RR.Select("Type = 'R'");

                                if (dr_RR != null && dr_RR.Length != 0)
                                {
                                    dt_RR = dr_RR.CopyToDataTable();
                                }
                                else
                                {
                                    // When no rows match, dt_RR is replaced by an empty table, so
                                    // the matching loop below runs zero times.
                                    DataTable dt_rr = new DataTable();
                                    dt_RR = dt_rr.Copy();
                                }
                            }
                            // Each RR row takes values from the first CTYPE row with the same
                            // purchase item id (case-insensitive column names), and unmatched rows
                            // keep their values.
                            if (dt_rr_edit1 != null && dt_rr_edit1.Rows.Count > 0)
                            {
                                for (int i = 0; i < dt_RR.Rows.Count; i++)
                                {
                                    for (int j = 0; j < dt_rr_edit1.Rows.Count; j++)
                                    {
                                        // Ids are compared as strings, so a Guid cell and a string
                                        // cell match when their text is the same.
                                        if (dt_RR.Rows[i]["purchaseitemid"].ToString() == dt_rr_edit1.Rows[j]["purchaseItemId"].ToString())
                                        {
                                            dt_RR.Rows[i]["RRQty"] = dt_rr_edit1.Rows[j]["returnqty"].ToString();
                                            dt_RR.Rows[i]["hidenqtyRR"] = dt_rr_edit1.Rows[j]["hidenqty"].ToString();
                                            dt_RR.Rows[i]["chargingQnty"] = dt_rr_edit1.Rows[j]["returnqty"].ToString();
                                            dt_RR.Rows[i]["stockqty"] = dt_rr_edit1.Rows[j]["hidenqty"].ToString();
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // The consumption query needs only the batch id, which is also set here for
                    // the PassOut path where obj was not filled in.
                    obj.Batchid = BatchID;
                    DataTable dt_consumption = await _MeltingDataProvider.GetDataForConsumptionEdit(obj);
                    if (dt_consumption != null && dt_consumption.Rows.Count > 0)
                    {
                        // Saved loss figures replace the incoming texts; for example totallossKG
                        // 3.14159 gives "3.140" and totallossPER 4.567 gives "4.57 %".
                        lnkLossText = Math.Round(Convert.ToDouble(dt_consumption.Rows[0]["totallossKG"]), 2).ToString("f3");
                        lblperText = Math.Round(Convert.ToDouble(dt_consumption.Rows[0]["totallossPER"]), 2).ToString("f2") + " %";
                    }
                    // When saved CTYPE rows exist, their return quantities are summed into ValueRR
                    // and PassOut is set, which skips the yield calculation.
                    if (!PassOut)
                    {

                        DataTable dt_rr_edit = new DataTable();
                        obj.Batchid = BatchID;

                        obj.ChargeName = CcName;
                        obj.InitialLoad = 0;
                        obj.MetalID = Convert.ToInt32(cmbMetalM);
                        obj.ConsumptionMethod = applicationConfiguration.IsConsumptionMethod;
                        obj.PlantId = MeltingPlantId;
                        dt_rr_edit = await _MeltingDataProvider.GetDataForConsumptionEditqtyCTYPE(obj);
                        if (dt_rr_edit != null && dt_rr_edit.Rows.Count > 0)
                        {
                            // ValueRR is reset so that the incoming value is replaced by the saved
                            // sum, not added to it.
                            ValueRR = 0;
                            for (int row = 0; row < dt_rr_edit.Rows.Count; row++)
                            {
                                // A blank returnqty counts as zero; for example "3" and "" sum to
                                // 3.
                                ValueRR = ValueRR + Convert.ToDouble(dt_rr_edit.Rows[row]["returnqty"].ToString().Trim() == "" ? "0" : dt_rr_edit.Rows[row]["returnqty"].ToString());
                                PassOut = true;
                            }
                        }
                    }

                    // A missing net weight text counts as zero in the loss formulas.
                    double ntwt = lnkNetWtText.IsNullOrEmpty() ? 0 : Convert.ToDouble(lnkNetWtText);//netwt

                    string tmpYield = "0";
                    decimal @yield = Convert.ToDecimal(tmpYield);

                    // The yield-based RR runs only when neither the request nor saved CTYPE rows
                    // set PassOut.
                    if (!PassOut)
                    {
                        if (dgvbatch != null && dgvbatch.Rows.Count > 0)
                        {
                            for (int i = 0; i < dgvbatch.Rows.Count; i++)
                            {

                                if (dgvbatch.Rows[i]["CastingID"] != null)
                                {
                                    string tmpCastingid = dgvbatch.Rows[i]["CastingID"].ToString();
                                    // The casting id is wrapped in single quotes, e.g. abc becomes
                                    // 'abc', and the metal id is sent as text.
                                    pouringRequestContext.CastingidString = "'" + tmpCastingid + "'";
                                    pouringRequestContext.MetalIDString = Convert.ToInt32(cmbMetalM).ToString();
                                    DataTable dtChegeRecord = await _pouringDataProvider.GetCastingMetalRecord(pouringRequestContext);
                                    if (dtChegeRecord != null && dtChegeRecord.Rows.Count > 0)
                                    {
                                        // Net weight of this casting row only: OkQnty times
                                        // NetWeight, rounded to three places.
                                        double ntwt2 = GetNetWeight(dgvbatch, i);
                                        ntwt2 = Math.Round(ntwt2, 3);
                                        @yield = Convert.ToDecimal(dtChegeRecord.Rows[0]["Yield"].ToString() == string.Empty ? "0" : dtChegeRecord.Rows[0]["Yield"].ToString());
                                        // The RR this casting needs to reach its yield; for
                                        // example net weight 40 at yield 80 gives 100*40/80 - 40 =
                                        // 10, added to the running total.
                                        CntRRValue += Convert.ToDecimal(Math.Round((100 * ntwt2 / Convert.ToDouble(@yield) - ntwt2), 3));

                                    }
                                }
                            }
                        }
                    }

                    bool IsUpdate = true;
                    decimal rrvalues1;
                    // A positive yield-based RR clears PassOut, so the saved ValueRR below is not
                    // applied.
                    if (CntRRValue > 0)
                    {
                        rrvalues1 = Math.Round(Convert.ToDecimal(CntRRValue), 3);
                        PassOut = false;
                        IsUpdate = false;
                    }

                    // With saved return quantities and PassOut still set, their sum becomes the RR
                    // used for the loss and the split.
                    if (ValueRR > 0 & PassOut)
                    {
                        rrvalues1 = Convert.ToDecimal(ValueRR);
                        rrvalues = rrvalues1;
                    }                  

                    // A fixed loss percentage from page configuration applies unless ChkBoxCCtoRR
                    // is set; RR is then whatever is left.
                    if (pageConfiguration.LossActorFix && !ChkBoxCCtoRR)
                    {
                        lblperText = pageConfiguration.LossFixValue.ToString("f2") + " %";
                        double rrValue = Convert.ToDouble(lnkTotalPourText.Trim() == "" ? "0" : lnkTotalPourText.Trim());
                        double pers = 0;
                        // Example: pour 100 with LossFixValue 5 gives a loss of 5, shown as
                        // "5.000".
                        pers = rrValue * pageConfiguration.LossFixValue / 100;
                        lnkLossText = pers.ToString("f3");
                        // RR = pour - (net + loss); for example 100 - (80 + 5) = 15, shown as
                        // "15.00" and used as rrvalues for the split.
                        double fnlRR = Convert.ToDouble(lnkTotalPourText.Trim() == "" ? "0" : lnkTotalPourText.Trim()) - (ntwt + pers);
                        lnkRRText = Math.Round(fnlRR, 2).ToString("f2");
                        rrvalues = (decimal)fnlRR;
                    }
                    else
                    {
                        // Otherwise loss is what is left after net weight and RR: pour 100, net 80
                        // and RR 12 give "8.000" and "8.00 %".
                        lnkRRText = Math.Round(rrvalues, 2).ToString("f2");
                        // A blank pour text is treated as "0.00", so the loss can come out
                        // negative when RR and net exceed the pour.
                        decimal rrValue = Convert.ToDecimal(Convert.ToDecimal(lnkTotalPourText.Trim() == "" ? "0.00" : lnkTotalPourText.Trim()) - Convert.ToDecimal(ntwt) - Convert.ToDecimal(rrvalues));
                        lnkLossText = Math.Round(rrValue, 2).ToString("f3");
                        decimal pers = 0;
                        // The percentage is computed only for a positive pour, which avoids
                        // dividing by zero.
                        if (lnkTotalPourText.Trim() != "" && lnkTotalPourText.Trim() != "0" && Convert.ToDouble(lnkTotalPourText.Trim()) > 0)
                            pers = 100 * rrValue / Convert.ToDecimal(lnkTotalPourText.Trim());
                        if (pers.ToString().ToLower() != "nan")
                            lblperText = Math.Round(pers, 2).ToString("f2") + " %";
                    }
                    // The RR total is shared out over the rows by their ratio, unless the row
                    // quantities already add up to it.
                    if (dt_RR != null && dt_RR.Rows.Count > 0)
                    {
                        if (!(dt_RR.Columns.Contains("RRQty")))
                        {
                            dt_RR.Columns.Add("RRQty");
                        }
                        // Blank RRQty cells count as zero in the total.
                        double TotalRRQty = 0;

                        for (int i = 0; i < dt_RR.Rows.Count; i++)
                        {
                            if (string.IsNullOrEmpty(dt_RR.Rows[i]["RRQty"].ToString()))
                                TotalRRQty += 0;
                            else
                                TotalRRQty += Convert.ToDouble(dt_RR.Rows[i]["RRQty"]);
                        }
                        // RRFindValue is the rounded RR text, so the comparison below uses the
                        // two-decimal figure.
                        for (int i = 0; i < dt_RR.Rows.Count; i++)
                        {
                            double RRFindValue = Convert.ToDouble(lnkRRText.ToString());
                            double StockValues = Math.Round(Convert.ToDouble(dt_RR.Rows[i]["ratio"].ToString()) * RRFindValue / 100, 3);
                            if (dt_RR.Columns.Contains("Stock") && dt_RR.Columns.Contains("stockqty"))
                                dt_RR.Rows[i]["stockqty"] = dt_RR.Rows[i]["Stock"].ToString();
                            if (dt_RR.Columns.Contains("batchid"))
                                dt_RR.Rows[i]["batchid"] = BatchID;
                            // Example: ratio 60 and rrvalues 15 give 9.000 in RRQty, hidenqtyRR
                            // and chargingQnty.
                            if (TotalRRQty != RRFindValue)
                            {
                                double value = Math.Round(Convert.ToDouble(dt_RR.Rows[i]["ratio"]) * Convert.ToDouble(rrvalues) / 100, 3);
                                dt_RR.Rows[i]["RRQty"] = value.ToString();
                                dt_RR.Rows[i]["hidenqtyRR"] = value.ToString();
                                dt_RR.Rows[i]["chargingQnty"] = value.ToString();
                            }
                        }
                    }
                }
                // dt_RR is added as it stands: the client's table, a looked-up table, or an empty
                // one.
                DataSet ds = new DataSet();
                ds.Tables.Add(dt_RR);
                // The three texts go back as one row, so the caller gets the recomputed or echoed
                // values together.
                var dtresponsedtl = new DataTable();
                dtresponsedtl.Columns.Add("lnkLossText", typeof(string));
                dtresponsedtl.Columns.Add("lblperText", typeof(string));
                dtresponsedtl.Columns.Add("lnkRRText", typeof(string));
                DataRow dr = dtresponsedtl.NewRow();
                dr["lnkLossText"] = lnkLossText;
                dr["lblperText"] = lblperText;
                dr["lnkRRText"] = lnkRRText;
                dtresponsedtl.Rows.Add(dr);
                dtresponsedtl.TableName = "ResponseDTL";
                ds.Tables.Add(dtresponsedtl);
                var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
                return await Task.FromResult(response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Copies the client's RR objects into a table with a fixed schema. Values are passed to
        /// Rows.Add by position, so the argument order must match the column order.
        /// </summary>
        public DataTable Convert_dt_RR_ToDataTable(List<dt_RR> dtRRList)
        {
            DataTable dt_RR = new DataTable();

            // The column names differ only in case from those read later ("ratio",
            // "purchaseitemid", "batchid"), which the case-insensitive lookup matches.
            dt_RR.Columns.Add("SerialNo", typeof(int));
            dt_RR.Columns.Add("MetalID", typeof(int));
            dt_RR.Columns.Add("Ratio", typeof(int));
            dt_RR.Columns.Add("ChargeID", typeof(int));
            dt_RR.Columns.Add("ChargeName", typeof(string));
            dt_RR.Columns.Add("ItemName", typeof(string));
            dt_RR.Columns.Add("PurchaseItemId", typeof(Guid));
            dt_RR.Columns.Add("Stock", typeof(double));
            dt_RR.Columns.Add("StockTemp", typeof(double));
            dt_RR.Columns.Add("Type", typeof(string));
            dt_RR.Columns.Add("BatchDetails", typeof(string));
            dt_RR.Columns.Add("ExcludeInConsumption", typeof(bool));
            dt_RR.Columns.Add("RRType", typeof(int));
            dt_RR.Columns.Add("RRQty", typeof(string));
            dt_RR.Columns.Add("HidenqtyRR", typeof(string));
            dt_RR.Columns.Add("BatchId", typeof(string));
            dt_RR.Columns.Add("ChargingQnty", typeof(string));
            dt_RR.Columns.Add("Stockqty", typeof(string));

            // A null or empty list returns the schema with no rows.
            if (!dtRRList.IsNullOrEmpty() && dtRRList.Count > 0)
            {
                foreach (var i in dtRRList)
                {
                    dt_RR.Rows.Add(
                        i.SerialNo,
                        i.MetalID,
                        i.ratio,
                        i.ChargeID,
                        i.ChargeName,
                        i.ItemName,
                        i.purchaseItemId,
                        i.Stock,
                        i.StockTemp,
                        i.Type,
                        i.BatchDetails,
                        i.ExcludeInConsumption,
                        i.RRType,
                        i.RRQty,
                        i.hidenqtyRR,
                        i.batchid,
                        i.chargingQnty,
                        i.stockqty
                    );
                }
            }

            return dt_RR;
        }

        /// <summary>
        /// Sums OkQnty times NetWeight, over all rows when Selectedrow is negative, otherwise for
        /// that row only, rounded to three places. Any conversion error returns 0.
        /// </summary>
        private double GetNetWeight(DataTable dgvbatch, int Selectedrow = -1)
        {
            double ntwt = 0;
            try
            {
                double ntwt1 = 0;
                if (dgvbatch != null && dgvbatch.Rows.Count > 0)
                {
                    for (int i = 0; i < dgvbatch.Rows.Count; i++)
                    {
                        // Example: OkQnty 4 and NetWeight 2.5 add 10 to the total.
                        if (Selectedrow < 0 || i == Selectedrow)
                        {
                            string _OkQnty = dgvbatch.Rows[i]["OkQnty"].ToString();
                            string _NetWeight = dgvbatch.Rows[i]["NetWeight"].ToString();
                            _OkQnty = _OkQnty.Trim();
                            _NetWeight = _NetWeight.Trim();
                            // Blank cells count as zero instead of failing the conversion.
                            if (_OkQnty == "")
                                _OkQnty = "0";
                            if (_NetWeight == "")
                                _NetWeight = "0";

                            ntwt1 = ntwt1 + (Convert.ToDouble(_OkQnty) * Convert.ToDouble(_NetWeight));
                        }
                    }
                }
                ntwt = Math.Round(ntwt1, 3);
            }
            catch
            {
                ntwt = 0;
            }
            return ntwt;
        }
        /// <summary>
        /// Returns true when the requested quantity (VALUECHANGE) differs from the summed
        /// ConsumptionQty of the previous batch stock, and false when they are equal. Any
        /// conversion error also gives true.
        /// </summary>
        private bool CheckSameBatchQty(MeltingMasterEntries obj)
        {
            Boolean qtychange = false;
            double batchqty = 0, consumptionqty = 0;
            try
            {
                batchqty = 0;
                consumptionqty = 0;
                // A null or empty table gives a sum of 0, so any non-zero quantity counts as a
                // change.
                if (obj.DTLASTBATCHSTOCK != null && obj.DTLASTBATCHSTOCK.Rows.Count > 0)
                {
                    for (int i = 0; i < obj.DTLASTBATCHSTOCK.Rows.Count; i++)
                    {
                        string TransactionQty = obj.DTLASTBATCHSTOCK.Rows[i]["TransactionQty"].ToString();
                        if (TransactionQty == string.Empty)
                        {
                            TransactionQty = "0";
                        }
                        batchqty += Convert.ToDouble(TransactionQty);
                        string ConsumptionQty = obj.DTLASTBATCHSTOCK.Rows[i]["ConsumptionQty"].ToString();
                        if (ConsumptionQty == string.Empty)
                        {
                            ConsumptionQty = "0";
                        }
                        consumptionqty += Convert.ToDouble(ConsumptionQty);
                    }
                }
                // Example: previous rows of 10 and 15 sum to 25; a request of 25 gives false and
                // nothing is reallocated.
                if (obj.VALUECHANGE == consumptionqty)
                {
                    qtychange = false;
                }
                else
                {
                    qtychange = true;
                }
            }
            catch
            {
                qtychange = true;
            }
            return qtychange;
        }
        /// <summary>
        /// Spreads the quantity entered on a metal row over that item's batch stocks, in row order.
        /// The result holds two tables, BATCHDETAILS and BATCHWISESTOCK. Reallocation happens only
        /// when the quantity differs from the previous allocation.
        /// </summary>
        public async Task<IEnumerable<object>> AssignBatchByPlan(MeltingMasterEntries obj)
        {
            Guid purchaseItemId = Guid.Empty;
            // ROWINDEX selects the metal row; its NewQnty must convert to a number.
            double cell = Convert.ToDouble(obj.DTMETAL.Rows[obj.ROWINDEX]["NewQnty"].ToString());

            // The purchase item id is used only when it parses to a non-empty Guid; otherwise
            // Guid.Empty is sent.
            if (obj.DTMETAL.Rows[obj.ROWINDEX]["purchaseItemId"].ToString() != null && Guid.Parse(obj.DTMETAL.Rows[obj.ROWINDEX]["purchaseItemId"].ToString()) != System.Guid.Empty)
            {
                purchaseItemId = Guid.Parse(obj.DTMETAL.Rows[obj.ROWINDEX]["purchaseItemId"].ToString());
            }
            double batchstock = 0;
            if (cell.ToString().Trim() != "")
            {
                batchstock = Convert.ToDouble(cell.ToString());
                // The previous allocation is handed to CheckSameBatchQty together with the new
                // quantity.
                obj.DTLASTBATCHSTOCK = obj.DTBATCHWISESTOCK;
                obj.VALUECHANGE = cell;
                if (CheckSameBatchQty(obj))
                {
                    DataTable dt_batchStock = new DataTable();
                    // The fetch is keyed by this item, so the batch rows returned belong to one
                    // purchase item.
                    obj.PURCHASEITEMID = purchaseItemId;

                    dt_batchStock = await _MeltingDataProvider.FetchConsumptionBatchPlanItemWise(obj);

                    double ConsumptionQty = Convert.ToDouble(cell.ToString());
                    decimal MainTotal = Convert.ToDecimal(cell.ToString());
                    decimal batchStck = 0;
                    if (dt_batchStock != null && dt_batchStock.Rows.Count > 0)
                    {
                        if (!dt_batchStock.Columns.Contains("ConsumptionQty")) dt_batchStock.Columns.Add("ConsumptionQty");
                        // The clone gives ConsumptionQty a decimal type so that Field<decimal> can
                        // read it; ImportRow converts the values.
                        DataTable dtCloned = dt_batchStock.Clone();
                        dtCloned.Columns["ConsumptionQty"].DataType = typeof(decimal);
                        foreach (DataRow row in dt_batchStock.Rows)
                        {
                            dtCloned.ImportRow(row);
                        }

                        // When any batch already has a non-zero consumption, the plan's own split
                        // is kept and no filling is done.
                        bool PlanWiseBatch = dtCloned.AsEnumerable().Where(x => x.Field<decimal>("ConsumptionQty") != 0).Any();

                        // Columns are made writable so the allocation below can set ConsumptionQty
                        // and TransactionQty.
                        foreach (DataColumn dc in dt_batchStock.Columns)
                        {
                            dc.ReadOnly = false;
                        }
                        // Batches are filled in order until the quantity is used up; for example
                        // 25 over stocks of 10 and 20 gives 10 and 15.
                        if (!PlanWiseBatch)
                        {
                            for (int i = 0; i < dt_batchStock.Rows.Count; i++)
                            {
                                if (dt_batchStock.Rows[i]["BatchStock"].ToString() != "" && ConsumptionQty > 0)
                                {
                                    batchStck = Convert.ToDecimal(dt_batchStock.Rows[i]["BatchStock"].ToString());
                                    if (batchStck <= MainTotal)
                                    {
                                        dt_batchStock.Rows[i]["ConsumptionQty"] = batchStck.ToString();
                                        dt_batchStock.Rows[i]["TransactionQty"] = batchStck.ToString();
                                        MainTotal = MainTotal - batchStck;
                                    }
                                    else
                                    {
                                        // Once MainTotal reaches zero, the remaining batches are
                                        // set to 0.
                                        dt_batchStock.Rows[i]["ConsumptionQty"] = MainTotal.ToString();
                                        dt_batchStock.Rows[i]["TransactionQty"] = MainTotal.ToString();
                                        MainTotal = 0;
                                    }
                                }
                            }

                        }
                        DataTable dtbatchWiseStock = new DataTable();
                        // Both branches store a copy of the fetched rows as the new batch-wise
                        // stock.
                        if (obj.DTBATCHWISESTOCK == null || !(obj.DTBATCHWISESTOCK.Rows.Count > 0))
                        {
                            obj.DTBATCHWISESTOCK = dt_batchStock.Copy();
                            dtbatchWiseStock = obj.DTBATCHWISESTOCK.Copy();
                        }
                        else
                        {
                            obj.DTBATCHWISESTOCK = dt_batchStock.Copy();
                            dtbatchWiseStock = dt_batchStock.Copy();
                        }
                        if (dtbatchWiseStock != null)
                        {

                            // ActualQty is added as "0" on every row when it is missing.
                            if (!(dtbatchWiseStock.Columns.Contains("ActualQty")))
                            {
                                dtbatchWiseStock.Columns.Add("ActualQty");
                                for (int re = 0; re < dtbatchWiseStock.Rows.Count; re++)
                                {
                                    dtbatchWiseStock.Rows[re]["ActualQty"] = "0";
                                }
                            }
                            // The details table is a separate copy, so later changes to one table
                            // do not affect the other.
                            obj.DTBATCHSTOCK = dtbatchWiseStock.Copy();
                        }
                    }
                }
            }
            DataSet ds = new DataSet();
            // Missing tables are replaced by empty ones so that both names are always present in
            // the result.
            if (obj.DTBATCHSTOCK == null) obj.DTBATCHSTOCK = new DataTable();
            if (obj.DTBATCHWISESTOCK == null) obj.DTBATCHWISESTOCK = new DataTable();
            obj.DTBATCHSTOCK.TableName = "BATCHDETAILS";
            obj.DTBATCHWISESTOCK.TableName = "BATCHWISESTOCK";
            ds.Tables.Add(obj.DTBATCHSTOCK);
            ds.Tables.Add(obj.DTBATCHWISESTOCK);
            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Returns the pending heat rows for the entry as dynamic objects.
        /// </summary>
        public async Task<IEnumerable<object>> GetPendingHeatDetails(MeltingMasterEntries obj)
        {
            var dt = await _MeltingDataProvider.GetPendingHeatDetails(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Returns the batch-wise correction rows for the entry as dynamic objects.
        /// </summary>
        public async Task<IEnumerable<object>> GetBatchWiseCorrection(MeltingMasterEntries obj)
        {
            var dt = await _MeltingDataProvider.GetBatchWiseCorrection(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Returns the correction detail rows for a batch, using the application's consumption
        /// method.
        /// </summary>
        public async Task<IEnumerable<object>> GetBatchWiseCorrectionDetails(MeltingMasterEntries obj)
        {
            ApplicationConfiguration applicationConfiguration = _commonService.GetAppConfiguration();
            // The configured consumption method is written into the request before the query,
            // replacing any value the caller sent.
            obj.ConsumptionMethod = applicationConfiguration.IsConsumptionMethod;
            var dt = await _MeltingDataProvider.GetBatchWiseCorrectionDetails(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

    }
}
