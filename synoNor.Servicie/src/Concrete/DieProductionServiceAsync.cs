/*
 * Backs die production entry: it turns a die's cavity data into item-entry rows, keeps in-memory
 * batch and casting tables in step as batches are added or updated, reassembles a saved batch for
 * editing, and forwards save, insert and update calls to the data providers. Client lists arrive
 * as model lists and are rebuilt into DataTables by BatchTable, CastingTable and
 * dgvitementryDataTable. Results go back as DataSets or DataTables flattened by the
 * ConvertDataSetToDynamicList and ConvertDataTableToDynamicList helpers. A batch row and its
 * casting rows share a UniqueId, and AddOrUpdateBatchAsync uses it to find one from the other.
 * SetProcessTimeDurationForProduction computes a target quantity from the batch time span for each
 * casting row and raises the delay-reason flag on its request. Several methods write fields of the
 * request object they receive, so later calls in the same method see those values.
 */
#region Using Directives
using DAL;
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using System.Data;
using DAL.Models.Request;
using synoNor.Servicie.Interface;
using System.Threading.Tasks;
using DAL.Models;
using synoNor.Common.Models;
using BAL.Production;
using synoNor.Common.Helper;
using synoNor.Common;
using System.IO;
#endregion
using DAL.DataProviders.ProductionModule;

namespace synoNor.Servicie.Concrete
{
    public class DieProductionServiceAsync : ServiceBase, IDieProductionServiceAsync
    {
        /// <summary>
        /// The provider and service references are set once in the constructor and never
        /// reassigned. Calls to _ProductionDataProvider and to _commonService's configuration
        /// getters are made synchronously. Most of the other calls are awaited.
        /// </summary>
        private readonly DieProductionDataProvider _DieProductionDataProvider;
        private readonly CoreProductionRegisterDataProvider _coreProductionRegisterDataProvider;
        private readonly CommonService _commonService;
        private readonly DAL.DataProviders.ProductionModule.PouringDataProvider _PouringDataProvider;
        private readonly InhouseProcessPerformDataProvider _InhouseProcessPerformDataProvider;
        private readonly ProductionDataProvider _ProductionDataProvider;
        private readonly CommonDataProvider _commonDataProvider;
        private readonly MeltingDataProvider _MeltingDataProvider;

        /// <summary>
        /// The mapper goes to ServiceBase and every other dependency is stored in a readonly field.
        /// The service keeps no other fields, so all per-call state lives in locals or in the
        /// request object passed in.
        /// </summary>
        public DieProductionServiceAsync(IMapper mapper, DieProductionDataProvider _dieProductionDataProvider, CoreProductionRegisterDataProvider coreProductionRegisterDataProvider, CommonService commonService, DAL.DataProviders.ProductionModule.PouringDataProvider pouringDataProvider, InhouseProcessPerformDataProvider inhouseProcessPerformDataProvider, CommonDataProvider commonDataProvider, MeltingDataProvider meltingDataProvider, ProductionDataProvider productionDataProvider)
            : base(mapper)
        {
            _DieProductionDataProvider = _dieProductionDataProvider;
            _coreProductionRegisterDataProvider = coreProductionRegisterDataProvider;
            _commonService = commonService;
            _PouringDataProvider = pouringDataProvider;
            _InhouseProcessPerformDataProvider = inhouseProcessPerformDataProvider;
            _ProductionDataProvider = productionDataProvider;
            _commonDataProvider = commonDataProvider;
            _MeltingDataProvider = meltingDataProvider;
        }
        /// <summary>
        /// Builds one item-entry row per casting the provider returns for the die in obj, with
        /// quantities pre-filled from the shot count. Example: NoofCavities 4 and obj.NoOfShots 25
        /// give OKQty and ProductionQty of 100, RejectedQty "0" and an empty Reason.
        /// </summary>
        public async Task<IEnumerable<object>> GetCastingCavityDetailsfromDieID(DieProductionRequestContext obj)
        {
            // The provider result is checked for null below, so a null table yields an empty list
            // rather than an error.
            DataTable dt_casting = await _DieProductionDataProvider.GetCastingCavityDetailsfromDieID(obj);
            // The output column names and order are the same as those dgvitementryDataTable
            // builds, so rows returned here have the item-entry layout. Every column is typed
            // string, so numeric results are stored as text.
            DataTable dt_knockout = new DataTable();
            dt_knockout.Columns.Add("CastingCode", typeof(string));
            dt_knockout.Columns.Add("CastingName", typeof(string));
            dt_knockout.Columns.Add("NoOfCavity", typeof(string));
            dt_knockout.Columns.Add("CastingnetWeight", typeof(string));
            dt_knockout.Columns.Add("OKQty", typeof(string));
            dt_knockout.Columns.Add("RejectedQty", typeof(string));
            dt_knockout.Columns.Add("Reason", typeof(string));
            dt_knockout.Columns.Add("CastingId", typeof(string));
            dt_knockout.Columns.Add("ProductionQty", typeof(string));
            dt_knockout.Columns.Add("GrossWeight", typeof(string));
            dt_knockout.Columns.Add("ReferanceId", typeof(string));
            if (dt_casting != null)
            {
                if (dt_casting.Rows.Count > 0)
                {
                    foreach (DataRow row in dt_casting.Rows)
                    {
                        // A DBNull cavity count converts to an empty string, so castings without a
                        // cavity count are left out of the result.
                        if (!string.IsNullOrEmpty(row["NoofCavities"].ToString()))
                        {
                            DataRow dr = dt_knockout.NewRow();
                            dr["CastingCode"] = row["CastingCode"].ToString();
                            dr["CastingName"] = row["CastingName"].ToString();
                            dr["NoOfCavity"] = row["NoofCavities"].ToString();
                            // A net weight of "0" or empty text is normalised to "0". Any other
                            // text is copied unchanged.
                            if (row["CastingNetWeight"].ToString() != "0" && row["CastingNetWeight"].ToString() != "") dr["CastingnetWeight"] = row["CastingNetWeight"].ToString(); else dr["CastingnetWeight"] = "0";
                            dr["OKQty"] = Convert.ToDouble(row["NoofCavities"]) * obj.NoOfShots;
                            dr["RejectedQty"] = "0";
                            dr["Reason"] = "";
                            dr["CastingId"] = row["CastingID"].ToString();
                            dr["ProductionQty"] = Convert.ToDouble(row["NoofCavities"]) * obj.NoOfShots;
                            dr["GrossWeight"] = row["GrossWeight"].ToString();
                            // A new Guid is created for each row on each call, so querying the
                            // same die twice gives different ReferanceId values. Later steps match
                            // casting rows to their order details by this id.
                            dr["ReferanceId"] = Guid.NewGuid();
                            dt_knockout.Rows.Add(dr);
                        }
                    }
                }
            }

            // The helper flattens the table into the returned object list. Task.FromResult only
            // wraps the value already computed.
            var response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt_knockout);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Reads the application configuration on every call and passes five of its flags to the
        /// provider. The provider performs the save and its integer result is returned unchanged.
        /// </summary>
        public async Task<int> SaveProduction(DieProductionRequestContext obj)
        {
            var applicationConfiguration = _commonService.GetAppConfiguration();
            return await _DieProductionDataProvider.SaveProduction(obj, applicationConfiguration.IsInwardBatchWise, applicationConfiguration.IsConsumptionMethod, applicationConfiguration.OrderWisePouring, applicationConfiguration.SinglePieceCastingTraceability, applicationConfiguration.IsHeatwise);
        }
        /// <summary>
        /// Reassembles a saved batch for editing as one DataSet of nine named tables. These are the
        /// batch header, casting lines with customer order XML, RR rows merged with saved return
        /// quantities, BOQ rows with batch stock XML, core rows, a delay-reason visibility flag,
        /// untouched copies of BOQ and core, and time details. obj is written to as the method goes
        /// (CastingId, ReferanceId, ProdBatchType, BOQInsertOrEdit, IsHeatwise, PlantId, CHARGENAME
        /// and others), so later provider calls that receive obj see the values left by earlier
        /// steps.
        /// </summary>
        public async Task<IEnumerable<object>> EditProduction(DieProductionRequestContext obj)
        {
            var resultList = new List<object>();
            var applicationConfiguration = _commonService.GetAppConfiguration();
            var pageConfiguration = _commonService.GetPageConfiguration(obj.EntityId);
            // The batch header rows supply the plant id below and must contain ProductionDateTmp,
            // ST and ET for the reshaping near the end.
            DataTable dt_batch = await _DieProductionDataProvider.ProductionEditData(obj);
            DataTable dt_casting_detail = await _DieProductionDataProvider.GetProductionCastingEditData(obj);
            // The column is added before the loop so that each casting row can take order XML.
            // Rows that get no orders keep the column's null value.
            if (!dt_casting_detail.Columns.Contains("OrderDetails"))
            {
                dt_casting_detail.Columns.Add("OrderDetails", typeof(string));
            }
            // Ensure only valid rows are processed
            if (dt_casting_detail != null && dt_casting_detail.Rows.Count > 0)
            {
                foreach (DataRow row in dt_casting_detail.Rows)
                {
                    // Rows whose Casting_ID is not a Guid get no order details. For each valid
                    // row, obj carries the casting, a ProdBatchType of "0" and the row's
                    // ReferanceId into the order lookup. After the loop obj still holds the last
                    // processed row's values.
                    if (row["Casting_ID"] != null && Guid.TryParse(row["Casting_ID"].ToString(), out var castingId))
                    {
                        obj.CastingId = castingId;
                        obj.ProdBatchType = "0";
                        obj.ReferanceId = row["ReferanceId"]?.ToString();
                        // The page configuration's PrintOrderNo setting for obj.EntityId is passed
                        // to the order lookup.
                        DataTable dtOrderDetails = await _DieProductionDataProvider.GetCustomerOrderdetailsPouringForMelting(obj, pageConfiguration.PrintOrderNo);
                        if ((dtOrderDetails == null || dtOrderDetails.Rows.Count == 0))
                        {
                            continue; // Skip further processing for invalid data
                        }
                        if (dtOrderDetails != null)
                        {
                            if (dtOrderDetails.Rows.Count > 0)
                            {
                                // Convert the order details DataTable to an XML string
                                using (StringWriter stringWriter = new System.IO.StringWriter())
                                {
                                    // Naming the table fixes the element name WriteXml uses for
                                    // each row. WriteXml escapes angle brackets inside cell text.
                                    // The Replace calls turn &lt; and &gt; back into < and >, so
                                    // markup held in a cell comes out as markup in the stored
                                    // string.
                                    dtOrderDetails.TableName = "OrderDetailTable";
                                    dtOrderDetails.WriteXml(stringWriter);
                                    row["OrderDetails"] = stringWriter.ToString().Replace("&lt;", "<").Replace("&gt;", ">");
                                }
                            }
                            else
                            {
                                row["OrderDetails"] = string.Empty;
                            }
                        }
                    }
                }
            }

            DataTable dt = new DataTable();
            DataTable dt_rej = new DataTable();

            // BOQ rows are fetched by batch and entity only. The plant is not part of this
            // request.
            var context = new PouringRequestContext
            {
                BatchId = obj.batchid,
                EntityId = obj.EntityId
            };

            var dtBOQ = new DataTable();
            dtBOQ = await _PouringDataProvider.FetchBOQDetailAsync(context);

            obj.BOQInsertOrEdit = true;
            // The copy is taken before BatchDetails is added a few steps below. As a result
            // BOQConsumptionForEditDetails keeps the columns and values exactly as loaded, while
            // dtBOQ gets the extra column. The core copy is made the same way.
            DataTable dtBOQConsumptionForEdit = dtBOQ.Copy();
            // IsHeatwise is copied from configuration onto obj just before the core lookup, so the
            // provider receives the configured flag.
            obj.IsHeatwise = applicationConfiguration.IsHeatwise;
            DataTable dtCore = await _DieProductionDataProvider.FetchCoreDetailAsync(obj);
            DataTable dtCoreConsumptionForEdit = dtCore.Copy();
            bool CoreInsertOrEdit = true;

            if (!dtBOQ.Columns.Contains("BatchDetails")) dtBOQ.Columns.Add("BatchDetails");
            int CastingPlantId = 0;
            // CastingPlantId is taken from the first batch row's PlantId and stays 0 when no batch
            // row was found. It feeds obj.PlantId and each PouringRequestContext built below.
            if (dt_batch != null && dt_batch.Rows.Count > 0) CastingPlantId = Convert.ToInt32(dt_batch.Rows[0]["PlantId"]);
            PouringEntry pouringEntry = new PouringEntry();
            // In batch-wise inward mode, each BOQ row receives the batch stock consumed from it as
            // XML in BatchDetails. obj.ConsumptionID is the batch id. obj.ReferenceID is the row's
            // BOQConsumptionID, or Guid.Empty when that column is missing or empty.
            if (applicationConfiguration.IsInwardBatchWise)//for Batch wise
            {
                obj.ConsumptionID = obj.batchid;
                obj.PlantId = CastingPlantId;
                for (int i = 0; i < dtBOQ.Rows.Count; i++)
                {
                    Guid ConsumptionID = Guid.Empty;
                    if (dtBOQ.Columns.Contains("BOQConsumptionID") && dtBOQ.Rows[i]["BOQConsumptionID"] != null && dtBOQ.Rows[i]["BOQConsumptionID"].ToString() != string.Empty)
                        ConsumptionID = Guid.Parse(dtBOQ.Rows[i]["BOQConsumptionID"].ToString());
                    obj.ReferenceID = ConsumptionID;
                    // purchaseItemId must hold Guid text, or Guid.Parse throws FormatException and
                    // the whole edit load fails.
                    obj.PurchaseItemId = Guid.Parse(dtBOQ.Rows[i]["purchaseItemId"].ToString());
                    // The provider reads ConsumptionID, ReferenceID, PurchaseItemId and PlantId
                    // from obj, which is why they are all set first. A null or empty result leaves
                    // BatchDetails empty for that BOQ row.
                    var dtBatchStock = await _DieProductionDataProvider.FetchConsumptionBatchDetail(obj);
                    if (dtBatchStock != null && dtBatchStock.Rows.Count > 0)
                    {
                        // Convert the batch stock DataTable to an XML string
                        using (StringWriter stringWriter = new StringWriter())
                        {
                            // This uses the same XML form as the order details above: the table
                            // name becomes the row element name and escaped angle brackets are
                            // restored.
                            dtBatchStock.TableName = "BatchDetails";
                            dtBatchStock.WriteXml(stringWriter);
                            dtBOQ.Rows[i]["BatchDetails"] = stringWriter.ToString().Replace("&lt;", "<").Replace("&gt;", ">");
                        }
                    }
                }
            }
            if (applicationConfiguration.SinglePieceCastingTraceability)
            {
                var dtGrdHeatCode = await _DieProductionDataProvider.HeatCodeHistory(obj);
            }
            int MetalID = 0;
            DataTable dt_RR = new DataTable();
            DataTable dt_RR1 = new DataTable();
            if (dt_RR != null && dt_RR.Rows.Count > 0)
            {
                if (dt_RR != null && dt_RR.Rows.Count > 0)
                {
                    for (int row = 0; row < dt_RR.Rows.Count; row++)
                    {
                        string tmpRrval = dt_RR.Rows[row]["RRQty"].ToString();
                        tmpRrval = tmpRrval.Trim();
                        if (tmpRrval == "")
                            tmpRrval = "0";
                        decimal rrvalues = Convert.ToDecimal(tmpRrval);
                    }
                }
            }
            else
            {
                // Loads RR rows for the edit. First the charge name comes from the consumption
                // edit data, or an empty string when there is none. Then the saved RR quantities
                // for the batch are read. When none are saved, the charging entry is read instead.
                var context1 = new PouringRequestContext
                {
                    BatchId = obj.batchid,
                    PlantId = CastingPlantId,
                    EntityId = obj.EntityId
                };
                var dtNew = await _PouringDataProvider.GetDataForConsumptionEditqty(context1);
                DataTable dt_consumption_edit = new DataTable();
                string CcName = "";
                if (dtNew != null && dtNew.Rows.Count > 0)
                    CcName = dtNew.Rows[0]["ChargeName"].ToString();
                else
                    CcName = "";

                obj.CHARGENAME = CcName;
                obj.MetalId = MetalID;
                // A positive plant id is used as is. Zero or a negative value is stored as 0.
                if (CastingPlantId > 0)
                {

                    obj.PlantId = CastingPlantId;
                }
                else
                {
                    obj.PlantId = 0;
                }

                var context2 = new PouringRequestContext
                {
                    BatchId = obj.batchid,
                    PlantId = CastingPlantId,
                    EntityId = obj.EntityId
                };

                // Saved RR rows are fetched with the same batch, plant and entity as the
                // consumption data above.
                dt_RR = await _PouringDataProvider.GetDataForRREditQtyMeltingPouring(context2);
                if (dt_RR == null || dt_RR.Rows.Count <= 0)
                {
                    int InitialLoad = 0;
                    if (CcName != String.Empty)
                    {
                        obj.CHARGENAME = CcName;

                    }

                    // The fallback passes metal id 0, an initial load of 0 and the configured
                    // consumption method. The result is used without a null check, so the provider
                    // must return a table.
                    dt_RR = await _MeltingDataProvider.GetChargingEntry(MetalID, obj.CHARGENAME,
                        applicationConfiguration.IsConsumptionMethod, InitialLoad, obj.EntityId, obj.PlantId, obj.batchid);
                    if (dt_RR.Rows.Count > 0)
                    {
                        #region To Bind RRQty Column

                        if (dt_RR != null && dt_RR.Columns.Count > 0)
                        {
                            // RRQty is added before the Type filter so that the column carries
                            // into the filtered copy.
                            if (!dt_RR.Columns.Contains("RRQty"))
                            {
                                dt_RR.Columns.Add("RRQty");
                            }
                        }

                        #endregion To Bind RRQty Column
                        // Only rows whose Type is 'R' are kept. CopyToDataTable builds a new table
                        // with the same columns. When no row matches, an empty table without
                        // columns replaces dt_RR. DataTable.Select throws if the table has no Type
                        // column.
                        DataRow[] dr_RR = dt_RR.Select("Type = 'R'");
                        if (dr_RR != null && dr_RR.Length > 0)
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
            // The matching loop below writes to all four columns. Adding them only when absent
            // avoids a DuplicateNameException if the provider already returned them.
            if (dt_RR != null && dt_RR.Rows.Count > 0)
            {
                if (!dt_RR.Columns.Contains("hidenqtyRR")) dt_RR.Columns.Add("hidenqtyRR"); //add column to Dattable
                if (!dt_RR.Columns.Contains("batchid")) dt_RR.Columns.Add("batchid"); //add column to Dattable
                if (!dt_RR.Columns.Contains("chargingQnty")) dt_RR.Columns.Add("chargingQnty"); //add column to Dattable
                if (!dt_RR.Columns.Contains("stockqty")) dt_RR.Columns.Add("stockqty"); //add column to Dattable
            }
            DataTable dt_rr_edit1 = new System.Data.DataTable();
            if (CastingPlantId > 0)
            {

                obj.PlantId = CastingPlantId;
            }
            else
            {
                obj.PlantId = 0;
            }
            var context3 = new PouringRequestContext
            {
                BatchId = obj.batchid,
                PlantId = CastingPlantId,
                EntityId = obj.EntityId
            };
            // Saved RR quantities for the batch are fetched on their own here and merged into
            // dt_RR by purchase item below.
            dt_rr_edit1 = await _PouringDataProvider.FetchDataForRREditQtyAsync(context3);

            if (dt_RR.Rows.Count > 0)
            {
                if (dt_RR != null && dt_RR.Columns.Count > 0)
                {
                    if (!dt_RR.Columns.Contains("RRQty"))
                    {
                        dt_RR.Columns.Add("RRQty");
                    }
                }
                // When saved quantities exist and the table has a Type column, the 'R' filter is
                // applied again. If no row matches, dt_RR becomes an empty table without columns.
                if ((dt_RR.Columns.Contains("Type")) && dt_rr_edit1 != null && dt_rr_edit1.Rows.Count > 0)
                {
                    DataRow[] dr_RR = dt_RR.Select("Type = 'R'");
                    if (dr_RR != null && dr_RR.Length > 0)
                    {
                        dt_RR = dr_RR.CopyToDataTable();
                    }
                    else
                    {
                        DataTable dt_rr = new DataTable();
                        dt_RR = dt_rr.Copy();
                    }
                }
                // Columns from a provider or from CopyToDataTable can be read-only, and assigning
                // to a read-only column throws ReadOnlyException. Every column is therefore made
                // writable before the merge.
                foreach (DataColumn dc in dt_RR.Columns)
                {
                    if (dc.ReadOnly == true)
                    {
                        dc.ReadOnly = false;
                    }
                }
                // For each RR row, the first saved row with the same purchase item id, compared as
                // text, supplies returnqty to RRQty and chargingQnty and hidenqty to hidenqtyRR
                // and stockqty. The break ignores any later duplicates. Example: saved returnqty
                // 12 and hidenqty 40 give RRQty 12, chargingQnty 12, hidenqtyRR 40 and stockqty
                // 40. RR rows with no saved match keep their loaded values.
                if ((dt_rr_edit1 != null && dt_rr_edit1.Rows.Count > 0))
                {
                    for (int i = 0; i < dt_RR.Rows.Count; i++)
                    {
                        for (int j = 0; j < dt_rr_edit1.Rows.Count; j++)
                        {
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
            // The batch date moves from ProductionDateTmp into a new ProductionDateTemp column,
            // and the raw ProductionDateTmp, ST and ET columns are dropped. StartTime and EndTime
            // are added empty. Columns.Remove throws ArgumentException for a missing column, so
            // the provider result must contain all three.
            if (dt_batch != null)
            {
                if (dt_batch.Rows.Count > 0)
                {
                    // Columns added without a type are string columns, so the converted DateTime
                    // is stored as text. Convert.ToDateTime throws if ProductionDateTmp is not a
                    // date.
                    dt_batch.Columns.Add("ProductionDateTemp");
                    dt_batch.Columns.Add("StartTime");
                    dt_batch.Columns.Add("EndTime");
                    for (int i = 0; i < dt_batch.Rows.Count; i++)
                    {
                        dt_batch.Rows[i]["ProductionDateTemp"] = Convert.ToDateTime(dt_batch.Rows[i]["ProductionDateTmp"]);
                    }
                    dt_batch.Columns.Remove("ProductionDateTmp");
                    dt_batch.Columns.Remove("ST");
                    dt_batch.Columns.Remove("ET");
                }
            }
            if (dt_casting_detail != null)
            {
                if (dt_casting_detail.Rows.Count > 0)
                {
                    double temp = CalculateTotalGrossWt(dt_casting_detail);
                }
            }

            DataSet dsBOQ = new DataSet();

            // DelayReason holds the ISVISIBLE flag returned as DelayReasonDetails. It is a single
            // true row when reasons are already saved for the batch or when there are no casting
            // rows. Otherwise it has one row per casting row, with the flag computed from that
            // row's target quantity.
            DataTable DelayReason = new DataTable();
            DelayReason.Columns.Add("ISVISIBLE");
            // The reason rows fetched here are also returned as TimeDetails, and their presence
            // alone decides the branch below.
            var dtTimeDetail = await _DieProductionDataProvider.FetchReasonDetails(obj);

            if (dtTimeDetail.Rows.Count > 0)
            {
                DataRow drrr = DelayReason.NewRow();
                drrr["ISVISIBLE"] = true;
                DelayReason.Rows.Add(drrr);
            }
            else
            {
                if (dt_casting_detail.Rows.Count > 0)
                {
                    // Each casting row is rerun through SetProcessTimeDurationForProduction with
                    // its own quantity, metal and machine. Casting_ID and machineid must parse as
                    // Guids, ProductionQty and MetalID as ints, and obj.batchid as an int, or this
                    // loop throws.
                    for (int row = 0; row < dt_casting_detail.Rows.Count; row++)
                    {
                        var processRequest = new InhouseProcessPerformRequestContext
                        {
                            CastingID = Guid.Parse(dt_casting_detail.Rows[row]["Casting_ID"].ToString()),
                            Qty = Convert.ToInt32(dt_casting_detail.Rows[row]["ProductionQty"].ToString()),
                            MetalID = Convert.ToInt32(dt_casting_detail.Rows[row]["MetalID"].ToString()),
                            MachineId = Guid.Parse(dt_casting_detail.Rows[row]["machineid"].ToString()),
                            BatchId = int.Parse(obj.batchid.ToString())
                        };
                        // A new request is built for every row, so each ISVISIBLE value reflects
                        // only whether that row's computed target exceeded its production
                        // quantity.
                        await SetProcessTimeDurationForProduction(processRequest);
                        DataRow drrr = DelayReason.NewRow();
                        drrr["ISVISIBLE"] = processRequest.btnDelayReason;
                        DelayReason.Rows.Add(drrr);
                    }
                }
                else
                {
                    DataRow drrr = DelayReason.NewRow();
                    drrr["ISVISIBLE"] = true;
                    DelayReason.Rows.Add(drrr);
                }
            }

            // Table names must be unique within a DataSet, and a DataTable can belong to only one
            // DataSet. Every table here is a separate instance with its own name, which lets the
            // BOQ and core copies sit alongside dtBOQ and dtCore.
            DataSet ds = new DataSet();
            dt_batch.TableName = "BatchDetails";
            dt_casting_detail.TableName = "CastingDetails";
            dtTimeDetail.TableName = "TimeDetails";
            dt_RR.TableName = "RRDetails";
            dtCore.TableName = "CoreDetails";
            DelayReason.TableName = "DelayReasonDetails";
            dtBOQConsumptionForEdit.TableName = "BOQConsumptionForEditDetails";
            dtCoreConsumptionForEdit.TableName = "CoreConsumptionForEditDetails";
            // dtBoq is the same object as dtBOQ, so renaming it also renames dtBOQ.
            var dtBoq = dtBOQ;
            dtBoq.TableName = "BOQDetails";
            ds.Tables.Add(dt_batch);
            ds.Tables.Add(dt_casting_detail); //Casting Details
            ds.Tables.Add(dt_RR); //RR Details
            ds.Tables.Add(dtBoq); //BOQ Details
            ds.Tables.Add(dtCore); //CORE Details
            ds.Tables.Add(DelayReason);   ///DelayReasonDetails
            ds.Tables.Add(dtBOQConsumptionForEdit);   ///BOQConsumptionForEditDetails
            ds.Tables.Add(dtCoreConsumptionForEdit);   ///CoreConsumptionForEditDetails
            ds.Tables.Add(dtTimeDetail);
            // The nine tables are flattened in the order they were added: batch, casting, RR, BOQ,
            // core, delay, BOQ copy, core copy and time details.
            var response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }
       
        /// <summary>
        /// Runs the in-memory add or update of a batch, then recalculates quantities through
        /// SetCalculatedData using the RR rows sent by the client. It then loads BOQ rows for every
        /// casting in the result and works out BOQ stock and core visibility. The result has seven
        /// tables: Batch, BOQStock, CoreVisible, CASTINGDETAIL, CALCULATION, RR and DELAY.
        /// </summary>
        public async Task<IEnumerable<object>> ProductionAddUpdate(PouringRequestContext obj)
        {
            PouringEntry pouringEntry = new PouringEntry();
            // ds holds batch, casting, total weight and delay flag at indexes 0 to 3, as
            // AddOrUpdateBatchAsync builds it.
            var ds = await AddOrUpdateBatchAsync(obj);
            DataTable dt_RR = null;
            // A missing rRs list becomes a null RR table for SetCalculatedData.
            if (obj.rRs != null)
                dt_RR = obj.rRs.ToDataTable();
            else
                dt_RR = null;

            // obj.DieCode is cleared before the calculation call and is not restored afterwards,
            // so the caller's object comes back without it.
            obj.DieCode = null;
            // The calculation receives the updated batch and casting tables. Its table 0 becomes
            // CALCULATION and table 1 becomes RR below.
            var ds1 = await _commonService.SetCalculatedData(obj, dt_RR, ds.Tables[0], ds.Tables[1], obj.FORMNAME);
            DataTable dt = ds1.Tables[0];
            string CastingId = string.Empty;
            // Builds a quoted, comma-joined list of casting ids with a leading comma, skipping
            // values that are not Guids. Example: two castings give ",'guid1','guid2'". When there
            // are none the string stays empty, and Guid.Empty's text is sent instead below.
            for (int j = 0; j < ds.Tables[1].Rows.Count; j++)
            {
                Guid castingGuid;
                if (Guid.TryParse(ds.Tables[1].Rows[j]["Casting_ID"].ToString(), out castingGuid))
                    CastingId = CastingId + ",'" + castingGuid.ToString() + "'";
            }
            List<object> QtyList = new List<object>();
            if (CastingId != string.Empty)
                QtyList.Add(CastingId);
            else
                QtyList.Add(Guid.Empty.ToString());

            // The second list entry is the batch id as a long. Convert.ToInt64 throws if BatchId
            // does not convert.
            QtyList.Add(Convert.ToInt64(obj.BatchId));

            var dtBOQ = await _PouringDataProvider.GetBOQByCastingID(QtyList, obj);
            // The client's edited BOQ consumption is passed when present and null otherwise.
            DataTable dtBOQConsumptionForEdit = obj.bOQsConsumptionEdit != null ? obj.bOQsConsumptionEdit.ToDataTable() : null;
            var dsBOQ = await _commonService.BOQConsumptionItem(obj, dtBOQ, ds.Tables[0], dtBOQConsumptionForEdit, null);

            // Each table still belongs to ds, ds1 or dsBOQ, and a DataTable cannot be added to a
            // second DataSet, so copies are added instead.
            var dtdgvBatch = ds.Tables[0].Copy();
            var dtdgvCasting = ds.Tables[1].Copy();
            var dtBOQStock = dsBOQ.Tables[0].Copy();
            var dtCorevisible = dsBOQ.Tables[1].Copy();
            var dtCalculation = ds1.Tables[0].Copy();
            var dtRR = ds1.Tables[1].Copy();
            DataTable dtDelay = ds.Tables[3].Copy();

            dtdgvBatch.TableName = "Batch";
            dtdgvCasting.TableName = "CASTINGDETAIL";
            dtBOQStock.TableName = "BOQStock";
            dtCorevisible.TableName = "CoreVisible";
            dtCalculation.TableName = "CALCULATION";
            dtRR.TableName = "RR";
            dtDelay.TableName = "DELAY";

            var dsRet = new DataSet();
            dsRet.Tables.Add(dtdgvBatch);
            dsRet.Tables.Add(dtBOQStock);
            dsRet.Tables.Add(dtCorevisible);
            dsRet.Tables.Add(dtdgvCasting);
            dsRet.Tables.Add(dtCalculation);
            dsRet.Tables.Add(dtRR);
            dsRet.Tables.Add(dtDelay);

            var response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataSetToDynamicList(dsRet);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Rebuilds the client's batch and casting grids as DataTables, applies one add or update
        /// from obj, refreshes the delay-reason flag and returns four tables: batch, casting
        /// detail, TotalWeight and a one-row ISVISIBLE flag. ButtonAdd chooses the action ("Add" or
        /// "Update"); any other value leaves the rows as sent. ButtonSave "Update" means the batch
        /// was already saved. In that mode extra columns are added and it changes which casting
        /// rows get replaced.
        /// </summary>
        public async Task<DataSet> AddOrUpdateBatchAsync(PouringRequestContext obj)
        {
            try
            {
                var applicationConfiguration = _commonService.GetAppConfiguration();
                // Both builders iterate the incoming lists, so a null obj.Diedt_batch or
                // obj.Diedt_casting_detail throws NullReferenceException inside them.
                DataTable dt_batch = BatchTable(obj.Diedt_batch, obj.ButtonSave);
                DataTable dt_casting_detail = CastingTable(obj.Diedt_casting_detail, obj.ButtonSave);
                bool IsUpdateRRFLg = false;

                if (dt_batch.Columns.Count <= 0)
                {
                    dt_batch.Columns.Add("SrNo");
                    dt_batch.Columns.Add("BatchNo");
                    dt_batch.Columns.Add("ProductionDate");
                    dt_batch.Columns.Add("ProductionDateTemp");
                    dt_batch.Columns.Add("MetalName");
                    dt_batch.Columns.Add("operatorName");
                    dt_batch.Columns.Add("MachineName");
                    dt_batch.Columns.Add("DieName");
                    dt_batch.Columns.Add("DieCode");
                    dt_batch.Columns.Add("OurEntryNo");
                    dt_batch.Columns.Add("NoofShots");
                    dt_batch.Columns.Add("StartTime");
                    dt_batch.Columns.Add("EndTime");
                    dt_batch.Columns.Add("FReadingFrom");
                    dt_batch.Columns.Add("FreadingTo");
                    dt_batch.Columns.Add("eReadingFrom");
                    dt_batch.Columns.Add("ereadingTo");
                    dt_batch.Columns.Add("DieID");
                    dt_batch.Columns.Add("MetalID");
                    dt_batch.Columns.Add("MachineId");
                    dt_batch.Columns.Add("OperatorID");
                    if (obj.ButtonSave == "Save")
                        dt_batch.Columns.Add("BatchID");
                    dt_batch.Columns.Add("ReferanceId");
                    dt_batch.Columns.Add("UniqueId");
                }
                if (dt_casting_detail.Columns.Count <= 0)
                {
                    dt_casting_detail.Columns.Add("Casting_Code", typeof(string));
                    dt_casting_detail.Columns.Add("Casting_Name");
                    dt_casting_detail.Columns.Add("No_of_cavity");
                    dt_casting_detail.Columns.Add("Weight");
                    dt_casting_detail.Columns.Add("OK_Qty");
                    dt_casting_detail.Columns.Add("Rejected_qty");
                    dt_casting_detail.Columns.Add("OKQtyWeight");
                    dt_casting_detail.Columns.Add("RejectedQtyWeight");
                    dt_casting_detail.Columns.Add("Reason_rejection", typeof(string));
                    dt_casting_detail.Columns.Add("Die_ID");
                    dt_casting_detail.Columns.Add("Casting_ID", typeof(string));
                    dt_casting_detail.Columns.Add("Batch_No");
                    dt_casting_detail.Columns.Add("SerialNo");
                    dt_casting_detail.Columns.Add("ProductionQty");
                    dt_casting_detail.Columns.Add("ReasonID");
                    dt_casting_detail.Columns.Add("HeatCode");
                    dt_casting_detail.Columns.Add("GrossWeight");
                    dt_casting_detail.Columns.Add("OrderDetails");
                    dt_casting_detail.Columns.Add("ReferanceId");
                    dt_casting_detail.Columns.Add("UniqueId");
                    dt_casting_detail.Columns.Add("TargetQty");
                    dt_casting_detail.Columns.Add("HeatCodeId");
                }

                DataTable DtCastingWiseOrder = new DataTable();
                DataTable DtAddedCastingsData = new DataTable();
                // With null inputs, GetCastingWiseOrderTable returns only its empty column layout
                // and GetAddedCastingsData returns null, so neither table gets rows in this
                // method.
                if (applicationConfiguration.OrderWisePouring && applicationConfiguration.IsOrderPopUp && !applicationConfiguration.SinglePieceCastingTraceability)
                {
                    DtCastingWiseOrder = GetCastingWiseOrderTable(null, null, 0);
                    DtAddedCastingsData = GetAddedCastingsData(null);
                }
                // Add appends one batch row and one casting row per item-entry row, all sharing a
                // new UniqueId. SrNo is the current row count plus one, so with two batch rows the
                // new one is 3, and its casting rows take the same number as SerialNo.
                if (obj.ButtonAdd == "Add")
                {
                    Guid UniqueId = Guid.NewGuid();
                    DataRow dr_batch = dt_batch.NewRow();
                    int SrNo = dt_batch.Rows.Count + 1;
                    dr_batch["SrNo"] = SrNo;
                    dr_batch["OurEntryNo"] = obj.OurEntryNo;
                    dr_batch["BatchNo"] = obj.batchno;
                    dr_batch["ProductionDate"] = obj.Productiondate.ToString("dd MMM yyyy");
                    dr_batch["ProductionDateTemp"] = obj.Productiondate;
                    // DataRow lookup by column name ignores case when there is no exact match.
                    // Names here such as Noofshots, Metalname, operatorID and MachineID therefore
                    // reach the columns NoofShots, MetalName, OperatorID and MachineId.
                    dr_batch["OperatorName"] = obj.OperatorName;
                    dr_batch["MachineName"] = obj.MachineName;
                    dr_batch["DieCode"] = obj.DieCode;
                    dr_batch["DieName"] = obj.DieName;
                    dr_batch["Noofshots"] = obj.NoOfShots;
                    dr_batch["Metalname"] = obj.MetalName;
                    dr_batch["operatorID"] = obj.SelectedOperatorId;
                    dr_batch["MachineID"] = obj.MachineId;
                    dr_batch["DieID"] = obj.DieID;
                    dr_batch["MetalID"] = obj.MetalId;
                    dr_batch["UniqueId"] = UniqueId;
                    dt_batch.Rows.Add(dr_batch);
                    DataTable dgvitementry = dgvitementryDataTable(obj.Diedgvitementry, obj.ButtonSave);
                    for (int i = 0; i < dgvitementry.Rows.Count; i++)
                    {
                        DataRow dr_castingDetail = dt_casting_detail.NewRow();
                        dr_castingDetail["SerialNo"] = SrNo;
                        // The same case-insensitive lookup lets CastingNetWeight, noofcavity and
                        // CastingID read the item-entry columns CastingnetWeight, NoOfCavity and
                        // CastingId.
                        dr_castingDetail["Casting_Code"] = dgvitementry.Rows[i]["CastingCode"].ToString();
                        dr_castingDetail["Casting_Name"] = dgvitementry.Rows[i]["CastingName"].ToString();
                        dr_castingDetail["no_of_cavity"] = dgvitementry.Rows[i]["noofcavity"].ToString();
                        dr_castingDetail["Weight"] = dgvitementry.Rows[i]["CastingNetWeight"].ToString();
                        dr_castingDetail["OK_qty"] = dgvitementry.Rows[i]["OKQty"].ToString();
                        dr_castingDetail["Rejected_Qty"] = dgvitementry.Rows[i]["RejectedQty"].ToString();
                        // OKQtyWeight is the OK quantity times the net weight, formatted to three
                        // decimals, while RejectedQtyweight keeps the raw product. Example: OKQty
                        // 100, RejectedQty 3 and net weight 2.5 give "250.000" and 7.5. Both
                        // values parse with the current culture and throw on empty text.
                        dr_castingDetail["OKQtyWeight"] = (Convert.ToDouble(dgvitementry.Rows[i]["OKQty"].ToString()) * Convert.ToDouble(dgvitementry.Rows[i]["CastingNetWeight"].ToString())).ToString("f3");
                        dr_castingDetail["RejectedQtyweight"] = (Convert.ToDouble(dgvitementry.Rows[i]["RejectedQty"].ToString()) * Convert.ToDouble(dgvitementry.Rows[i]["CastingNetWeight"].ToString()));
                        dr_castingDetail["Reason_Rejection"] = dgvitementry.Rows[i]["Reason"].ToString();
                        dr_castingDetail["Die_Id"] = obj.DieID.ToString();
                        dr_castingDetail["Casting_ID"] = dgvitementry.Rows[i]["CastingID"].ToString();
                        dr_castingDetail["Batch_No"] = obj.batchno;
                        dr_castingDetail["ProductionQty"] = dgvitementry.Rows[i]["ProductionQty"].ToString();
                        // The Reason text is reused as ReasonID. A null or empty reason stores 0.
                        if (dgvitementry.Rows[i]["Reason"] != null && dgvitementry.Rows[i]["Reason"].ToString() != "")
                        {
                            dr_castingDetail["ReasonID"] = dgvitementry.Rows[i]["Reason"].ToString();
                        }
                        else
                        {
                            dr_castingDetail["ReasonID"] = 0;
                        }
                        dr_castingDetail["HeatCode"] = obj.HeatCode;

                        dr_castingDetail["GrossWeight"] = dgvitementry.Rows[i]["GrossWeight"].ToString();
                        dr_castingDetail["ReferanceId"] = dgvitementry.Rows[i]["ReferanceId"].ToString();
                        dr_castingDetail["UniqueId"] = UniqueId;
                        // TargetQty is the quantity the batch time allows for this casting, from
                        // SetProcessTimeDurationForProduction. CastingID must be a Guid,
                        // ProductionQty an int, and obj.BatchId must convert to int.
                        var processRequest = new InhouseProcessPerformRequestContext
                        {
                            CastingID = Guid.Parse(dgvitementry.Rows[i]["CastingID"].ToString()),
                            Qty = Convert.ToInt32(dgvitementry.Rows[i]["ProductionQty"].ToString()),
                            MetalID = obj.MetalId,
                            MachineId = obj.MachineId,
                            BatchId = int.Parse(obj.BatchId.ToString())
                        };
                        dr_castingDetail["TargetQty"] = await SetProcessTimeDurationForProduction(processRequest);
                        // obj.btnDelayReason is overwritten on every row, so after the loop it
                        // holds the flag from the last row.
                        obj.btnDelayReason = processRequest.btnDelayReason;
                        // New rows start with HeatCodeId "0", while the update path below uses
                        // obj.HeatCodeID.
                        dr_castingDetail["HeatCodeId"] = "0";

                        dt_casting_detail.Rows.Add(dr_castingDetail);
                    }
                }
                else if (obj.ButtonAdd == "Update")
                {
                    // obj.RowId indexes the batch row being edited, and an out-of-range value
                    // throws IndexOutOfRangeException. Its SrNo identifies the casting rows that
                    // belong to that batch.
                    int SerialNo = Convert.ToInt32(dt_batch.Rows[obj.RowId]["SrNo"]);
                    // For a saved batch, casting rows are found by the ProductionID of the first
                    // item-entry row plus UniqueId. For an unsaved batch they are found by batch
                    // number and serial number. AcceptChanges then commits the deletions and marks
                    // the remaining rows Unchanged.
                    if (obj.ButtonSave == "Update")
                    {
                        DataTable dgvitementry = dgvitementryDataTable(obj.Diedgvitementry, obj.ButtonSave);
                        if (dgvitementry.Rows.Count > 0)
                        {
                            if (dgvitementry.Rows[0]["ProductionID"] != null && dgvitementry.Rows[0]["ProductionID"].ToString() != string.Empty)
                            {
                                DataRow[] rows;
                                // EscapeFilterValue doubles any single quote so the ids can sit
                                // inside the quoted filter literals.
                                rows = dt_casting_detail.Select("ProductionID = '" + EscapeFilterValue(dgvitementry.Rows[0]["ProductionID"].ToString()) + "' AND UniqueId = '" + EscapeFilterValue(obj.UniqueId.ToString()) + "' ");
                                foreach (DataRow row in rows)
                                    row.Delete();
                                if (dt_casting_detail != null)
                                    dt_casting_detail.AcceptChanges();
                            }
                        }
                    }
                    else
                    {
                        DataRow[] rows;
                        rows = dt_casting_detail.Select("Batch_No ='" + EscapeFilterValue(Convert.ToString(obj.batchno)) + "' AND SerialNo = " + SerialNo.ToString());
                        foreach (DataRow row in rows)
                            row.Delete();
                        if (dt_casting_detail != null)
                            if (dt_casting_detail.Rows.Count > 0)
                        dt_casting_detail.AcceptChanges();
                    }
                    // The edited batch row is overwritten field by field from obj. SrNo,
                    // OurEntryNo, ReferanceId and UniqueId keep their earlier values.
                    dt_batch.Rows[obj.RowId]["BatchNo"] = obj.batchno;
                    dt_batch.Rows[obj.RowId]["ProductionDate"] = obj.Productiondate.ToString("dd MMM yyyy");
                    dt_batch.Rows[obj.RowId]["ProductionDateTemp"] = obj.Productiondate;
                    dt_batch.Rows[obj.RowId]["OperatorName"] = obj.OperatorName;
                    dt_batch.Rows[obj.RowId]["MachineName"] = obj.MachineName;
                    dt_batch.Rows[obj.RowId]["DieCode"] = obj.DieCode;
                    dt_batch.Rows[obj.RowId]["DieName"] = obj.DieName;
                    dt_batch.Rows[obj.RowId]["NoofShots"] = obj.NoOfShots;
                    dt_batch.Rows[obj.RowId]["MetalName"] = obj.MetalName;
                    dt_batch.Rows[obj.RowId]["OperatorId"] = obj.SelectedOperatorId;
                    dt_batch.Rows[obj.RowId]["MachineID"] = obj.MachineId.ToString();
                    dt_batch.Rows[obj.RowId]["DieID"] = obj.DieID.ToString();
                    dt_batch.Rows[obj.RowId]["MetalID"] = obj.MetalId;
                    // The edited casting rows are added back whatever the cast-code setting.
                    {
                        // For a saved batch, the casting rows are removed by KnockoutID and
                        // UniqueId when the batch row carries a KnockoutID, and by die, serial
                        // number and UniqueId otherwise. Rows.Remove takes them out at once. In
                        // both modes the item-entry rows are then added back.
                        if (obj.ButtonSave == "Update")
                        {
                            DataRow[] dr;
                            if (dt_batch.Columns.Contains("KnockoutID") && dt_batch.Columns.Contains("KnockoutID") && dt_batch.Rows[obj.RowId]["KnockoutID"] != null && dt_batch.Rows[obj.RowId]["KnockoutID"].ToString() != "")
                                dr = dt_casting_detail.Select("KnockoutID='" + Convert.ToInt32(dt_batch.Rows[obj.RowId]["KnockoutID"]) + "'  AND UniqueId = '" + EscapeFilterValue(obj.UniqueId.ToString()) + "' ");
                            else
                                dr = dt_casting_detail.Select("Die_Id ='" + EscapeFilterValue(obj.DieID.ToString()) + "' AND SerialNo = " + SerialNo.ToString() + "  AND UniqueId = '" + EscapeFilterValue(obj.UniqueId.ToString()) + "' ");

                            for (int i = 0; i < dr.Length; i++)
                            {
                                dt_casting_detail.Rows.Remove(dr[i]);
                            }
                            if (dt_casting_detail != null)
                                if (dt_casting_detail.Rows.Count > 0)
                            dt_casting_detail.AcceptChanges();
                        }
                        // Re-added rows keep the batch's SerialNo and take UniqueId from the batch
                        // row, so they stay linked to the edited batch.
                        DataTable dgvitementry = dgvitementryDataTable(obj.Diedgvitementry, obj.ButtonSave);
                        for (int i = 0; i < dgvitementry.Rows.Count; i++)
                        {
                            DataRow dr_castingDetail = dt_casting_detail.NewRow();
                            dr_castingDetail["serialNo"] = SerialNo;
                            dr_castingDetail["Casting_Code"] = dgvitementry.Rows[i]["CastingCode"].ToString();
                            dr_castingDetail["Casting_Name"] = dgvitementry.Rows[i]["CastingName"].ToString();
                            dr_castingDetail["no_of_cavity"] = dgvitementry.Rows[i]["noofcavity"].ToString();
                            dr_castingDetail["Weight"] = dgvitementry.Rows[i]["CastingNetWeight"].ToString();
                            dr_castingDetail["OK_qty"] = dgvitementry.Rows[i]["OKQty"].ToString();
                            dr_castingDetail["Rejected_Qty"] = dgvitementry.Rows[i]["RejectedQty"].ToString();
                            dr_castingDetail["OKQtyWeight"] = (Convert.ToDouble(dgvitementry.Rows[i]["OKQty"].ToString()) * Convert.ToDouble(dgvitementry.Rows[i]["CastingNetWeight"].ToString())).ToString("f3");
                            dr_castingDetail["RejectedQtyweight"] = (Convert.ToDouble(dgvitementry.Rows[i]["RejectedQty"].ToString()) * Convert.ToDouble(dgvitementry.Rows[i]["CastingNetWeight"].ToString()));
                            dr_castingDetail["Reason_Rejection"] = dgvitementry.Rows[i]["Reason"].ToString();
                            dr_castingDetail["Die_Id"] = obj.DieID;
                            dr_castingDetail["Casting_ID"] = dgvitementry.Rows[i]["CastingID"].ToString();
                            dr_castingDetail["Batch_No"] = obj.batchno;
                            dr_castingDetail["ProductionQty"] = dgvitementry.Rows[i]["ProductionQty"].ToString();
                            if (dgvitementry.Rows[i]["Reason"] != null && dgvitementry.Rows[i]["Reason"].ToString() != "")
                                dr_castingDetail["ReasonID"] = dgvitementry.Rows[i]["Reason"].ToString();
                            else
                                dr_castingDetail["ReasonID"] = 0;
                            dr_castingDetail["HeatCode"] = obj.HeatCode;
                            dr_castingDetail["GrossWeight"] = dgvitementry.Rows[i]["GrossWeight"].ToString();
                            // In Update mode, the TEMP quantities, ProductionID, KnockoutID and
                            // Stock are copied only when the item-entry value is non-empty.
                            // Otherwise the new row leaves them null. These columns exist only in
                            // Update mode.
                            if (obj.ButtonSave == "Update")
                            {
                                if (dgvitementry.Rows[i]["OKQtyTEMP"] != null && dgvitementry.Rows[i]["OKQtyTEMP"].ToString() != string.Empty)
                                    dr_castingDetail["OKQtyTEMP"] = dgvitementry.Rows[i]["OKQtyTEMP"].ToString();
                                if (dgvitementry.Rows[i]["RejectedQtyTEMP"] != null && dgvitementry.Rows[i]["RejectedQtyTEMP"].ToString() != string.Empty)
                                    dr_castingDetail["RejectedQtyTEMP"] = dgvitementry.Rows[i]["RejectedQtyTEMP"].ToString();
                                if (dgvitementry.Rows[i]["ProductionID"] != null && dgvitementry.Rows[i]["ProductionID"].ToString() != string.Empty)
                                    dr_castingDetail["ProductionID"] = dgvitementry.Rows[i]["ProductionID"].ToString();
                                if (dgvitementry.Rows[i]["KnockoutID"] != null && dgvitementry.Rows[i]["KnockoutID"].ToString() != string.Empty)
                                    dr_castingDetail["KnockoutID"] = dgvitementry.Rows[i]["KnockoutID"].ToString();
                                if (dgvitementry.Rows[i]["Stock"] != null && dgvitementry.Rows[i]["Stock"].ToString() != string.Empty)
                                    dr_castingDetail["Stock"] = dgvitementry.Rows[i]["Stock"].ToString();
                            }
                            dr_castingDetail["ReferanceId"] = dgvitementry.Rows[i]["ReferanceId"].ToString();
                            dr_castingDetail["UniqueId"] = Convert.ToString(dt_batch.Rows[obj.RowId]["UniqueId"]);
                            var processRequest = new InhouseProcessPerformRequestContext
                            {
                                CastingID = Guid.Parse(dgvitementry.Rows[i]["CastingId"].ToString()),
                                Qty = Convert.ToInt32(dgvitementry.Rows[i]["ProductionQty"].ToString()),
                                MetalID = obj.MetalId,
                                MachineId = obj.MachineId,
                                BatchId = int.Parse(obj.BatchId.ToString())
                            };
                            dr_castingDetail["TargetQty"] = await SetProcessTimeDurationForProduction(processRequest);
                            obj.btnDelayReason = processRequest.btnDelayReason;
                            // Updated rows take obj.HeatCodeID rather than the "0" used when
                            // adding.
                            dr_castingDetail["HeatCodeId"] = obj.HeatCodeID;

                            dt_casting_detail.Rows.Add(dr_castingDetail);
                        }
                    }
                }
                // When the last computed flag is true, every casting row in the table is checked
                // again and the flag ends as the value from the final row. Each casting row's
                // UniqueId must match a batch row, because CopyToDataTable throws
                // InvalidOperationException on an empty selection.
                if (obj.btnDelayReason)
                {
                    if (dt_casting_detail != null)
                    {
                        if (dt_casting_detail.Rows.Count > 0)
                        {
                            obj.btnDelayReason = false;
                            for (int row = 0; row < dt_casting_detail.Rows.Count; row++)
                            {
                                var selectedRow = dt_batch.Select("UniqueId='" + EscapeFilterValue(dt_casting_detail.Rows[row]["UniqueId"].ToString()) + "'");
                                DataTable dttemp = selectedRow.CopyToDataTable();
                                var processRequest = new InhouseProcessPerformRequestContext
                                {
                                    CastingID = Guid.Parse(dt_casting_detail.Rows[row]["Casting_ID"].ToString()),
                                    Qty = Convert.ToInt32(dt_casting_detail.Rows[row]["ProductionQty"].ToString()),
                                    MetalID = obj.MetalId,
                                    MachineId = obj.MachineId,
                                    BatchId = int.Parse(obj.BatchId.ToString())
                                };
                                string result = await SetProcessTimeDurationForProduction(processRequest);
                                obj.btnDelayReason = processRequest.btnDelayReason;
                            }
                        }
                    }
                }
             
               
                // The total is computed from the incoming obj.Diedt_casting_detail list rather
                // than from dt_casting_detail as changed above, and is rounded to three decimals.
                double TotalWeight = CalculateTotalGrossWt(obj.Diedt_casting_detail);
                DataTable dt_totalWeight = new DataTable("TotalWeight");
                dt_totalWeight.Columns.Add("TotalWeight", typeof(double));
                DataRow drTotal = dt_totalWeight.NewRow();
                drTotal["TotalWeight"] = TotalWeight;
                dt_totalWeight.Rows.Add(drTotal);
                DataTable btndelay = new DataTable();
                // The untyped column is a string column, so the bool flag is stored as its text
                // form.
                btndelay.Columns.Add("ISVISIBLE");
                DataRow drr = btndelay.NewRow();
                drr["ISVISIBLE"] = obj.btnDelayReason;
                btndelay.Rows.Add(drr);
                // The shown caller, ProductionAddUpdate, reads tables by position: 0 batch, 1
                // casting, 2 total weight, 3 delay flag.
                DataSet ds = new DataSet();
                ds.Tables.Add(dt_batch);
                ds.Tables.Add(dt_casting_detail);
                ds.Tables.Add(dt_totalWeight);
                ds.Tables.Add(btndelay);
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Builds the batch grid table from the client's list, one row per item, with untyped
        /// string columns so values are stored as text. Update mode adds TEMP, ProductionID,
        /// KnockoutID, Stock and rejqtyfettling, and fills all of them except rejqtyfettling. A
        /// null list throws in the foreach. The date is stored both as dd MMM yyyy text, with the
        /// month abbreviation from the current culture, and as the raw value.
        /// </summary>
        public static DataTable BatchTable(List<DAL.Models.Request.dt_batch> Diedt_batch, string btnSave)
        {
            var table = new DataTable();
            table.Columns.Add("SrNo");
            table.Columns.Add("BatchNo");
            table.Columns.Add("ProductionDate");
            table.Columns.Add("ProductionDateTemp");
            table.Columns.Add("MetalName");
            table.Columns.Add("OperatorName");
            table.Columns.Add("MachineName");
            table.Columns.Add("DieName");
            table.Columns.Add("DieCode");
            table.Columns.Add("OurEntryNo");
            table.Columns.Add("NoofShots");
            table.Columns.Add("DieID");
            table.Columns.Add("MetalID");
            table.Columns.Add("MachineId");
            table.Columns.Add("OperatorID");
            table.Columns.Add("ReferanceId");
            table.Columns.Add("UniqueId");
            if (btnSave == "Update")
            {
                table.Columns.Add("OKQtyTEMP");
                table.Columns.Add("RejectedQtyTEMP");
                table.Columns.Add("ProductionID");
                table.Columns.Add("KnockoutID");
                table.Columns.Add("Stock");
                table.Columns.Add("rejqtyfettling");
            }
            foreach (var item in Diedt_batch)
            {
                var row = table.NewRow();
                row["SrNo"] = item.SrNo;
                row["BatchNo"] = item.BatchNo;
                row["ProductionDate"] = item.ProductionDate.ToString("dd MMM yyyy");
                row["ProductionDateTemp"] = item.ProductionDate;
                row["MetalName"] = item.MetalName;
                row["OperatorName"] = item.OperatorName;
                row["MachineName"] = item.MachineName;
                row["DieName"] = item.DieName;
                row["DieCode"] = item.DieCode;
                row["OurEntryNo"] = item.OurEntryNo;
                row["NoofShots"] = item.NoOfShots;
                row["DieID"] = item.DieID;
                row["MetalID"] = item.MetalId;
                row["MachineId"] = item.MachineId;
                row["OperatorID"] = item.OperatorID;
                row["ReferanceId"] = item.ReferanceId;
                row["UniqueId"] = item.UniqueId;
                if (btnSave == "Update")
                {
                    row["OKQtyTEMP"] = item.OKQtyTEMP;
                    row["RejectedQtyTEMP"] = item.RejectedQtyTEMP;
                    row["ProductionID"] = item.ProductionID;
                    row["KnockoutID"] = item.KnockoutID;
                    row["Stock"] = item.Stock;
                }
                table.Rows.Add(row);
            }
            return table;
        }
        /// <summary>
        /// Builds the casting table the same way. In Update mode all six extra columns are filled,
        /// rejqtyfettling included. A null list throws in the foreach.
        /// </summary>
        public DataTable CastingTable(List<DAL.Models.Request.dt_casting_detail> items, string btnSave)
        {
            var table = new DataTable();
            table.Columns.Add("Casting_Code");
            table.Columns.Add("Casting_Name");
            table.Columns.Add("No_of_cavity");
            table.Columns.Add("Weight");
            table.Columns.Add("OK_Qty");
            table.Columns.Add("Rejected_qty");
            table.Columns.Add("OKQtyWeight");
            table.Columns.Add("RejectedQtyWeight");
            table.Columns.Add("Reason_rejection");
            table.Columns.Add("Die_ID");
            table.Columns.Add("Casting_ID");
            table.Columns.Add("Batch_No");
            table.Columns.Add("SerialNo");
            table.Columns.Add("ProductionQty");
            table.Columns.Add("ReasonID");
            table.Columns.Add("HeatCode");
            table.Columns.Add("GrossWeight");
            table.Columns.Add("OrderDetails");
            table.Columns.Add("ReferanceId");
            table.Columns.Add("UniqueId");
            table.Columns.Add("TargetQty");
            table.Columns.Add("HeatCodeId");
            if (btnSave == "Update")
            {
                table.Columns.Add("OKQtyTEMP");
                table.Columns.Add("RejectedQtyTEMP");
                table.Columns.Add("ProductionID");
                table.Columns.Add("KnockoutID");
                table.Columns.Add("Stock");
                table.Columns.Add("rejqtyfettling");
            }
            foreach (var item in items)
            {
                var row = table.NewRow();
                row["Casting_Code"] = item.Casting_Code;
                row["Casting_Name"] = item.Casting_Name;
                row["No_of_cavity"] = item.No_of_cavity;
                row["Weight"] = item.Weight;
                row["OK_Qty"] = item.OK_Qty;
                row["Rejected_qty"] = item.Rejected_qty;
                row["OKQtyWeight"] = item.OKQtyWeight;
                row["RejectedQtyWeight"] = item.RejectedQtyWeight;
                row["Reason_rejection"] = item.Reason_rejection;
                row["Die_ID"] = item.Die_ID;
                row["Casting_ID"] = item.Casting_ID;
                row["Batch_No"] = item.Batch_No;
                row["SerialNo"] = item.SerialNo;
                row["ReasonID"] = item.ReasonID;
                row["HeatCode"] = item.HeatCode;
                row["GrossWeight"] = item.GrossWeight;
                row["OrderDetails"] = item.OrderDetails;
                row["ReferanceId"] = item.ReferanceId;
                row["UniqueId"] = item.UniqueId;
                row["TargetQty"] = item.TargetQty;
                row["HeatCodeId"] = item.HeatCodeId;
                row["ProductionQty"] = item.ProductionQty;
                if (btnSave == "Update")
                {
                    row["OKQtyTEMP"] = item.OKQtyTEMP;
                    row["RejectedQtyTEMP"] = item.RejectedQtyTEMP;
                    row["ProductionID"] = item.ProductionID;
                    row["KnockoutID"] = item.KnockoutID;
                    row["Stock"] = item.Stock;
                    row["rejqtyfettling"] = item.rejqtyfettling;
                }
                table.Rows.Add(row);
            }
            return table;
        }
        /// <summary>
        /// Builds the item-entry table the same way. Its column names match the rows built by
        /// GetCastingCavityDetailsfromDieID, and a null list throws.
        /// </summary>
        public DataTable dgvitementryDataTable(List<DAL.Models.Request.dgvitementry> items, string btnSave)
        {
            var table = new DataTable();
            table.Columns.Add("CastingCode");
            table.Columns.Add("CastingName");
            table.Columns.Add("NoOfCavity");
            table.Columns.Add("CastingnetWeight");
            table.Columns.Add("OKQty");
            table.Columns.Add("RejectedQty");
            table.Columns.Add("Reason");
            table.Columns.Add("CastingId");
            table.Columns.Add("ProductionQty");
            table.Columns.Add("GrossWeight");
            table.Columns.Add("ReferanceId");
            if (btnSave == "Update")
            {
                table.Columns.Add("OKQtyTEMP");
                table.Columns.Add("RejectedQtyTEMP");
                table.Columns.Add("ProductionID");
                table.Columns.Add("KnockoutID");
                table.Columns.Add("Stock");
                table.Columns.Add("rejqtyfettling");
            }
            foreach (var item in items)
            {
                var row = table.NewRow();
                row["CastingCode"] = item.CastingCode;
                row["CastingName"] = item.CastingName;
                row["NoOfCavity"] = item.NoOfCavity;
                row["CastingnetWeight"] = item.CastingnetWeight;
                row["OKQty"] = item.OKQty;
                row["RejectedQty"] = item.RejectedQty;
                row["Reason"] = item.Reason;
                row["CastingId"] = item.CastingId;
                row["ProductionQty"] = item.ProductionQty;
                row["GrossWeight"] = item.GrossWeight;
                row["ReferanceId"] = item.ReferanceId;
                if (btnSave == "Update")
                {
                    row["OKQtyTEMP"] = item.OKQtyTEMP;
                    row["RejectedQtyTEMP"] = item.RejectedQtyTEMP;
                    row["ProductionID"] = item.ProductionID;
                    row["KnockoutID"] = item.KnockoutID;
                    row["Stock"] = item.Stock;
                    row["rejqtyfettling"] = item.rejqtyfettling;
                }
                table.Rows.Add(row);
            }
            return table;
        }

        /// <summary>
        /// Builds a casting-to-order table in one of two modes. With isFromEdit 1 and non-null
        /// casting data, it takes only casting rows whose ReferanceId equals editCastingId and
        /// carries their OrderDetails as OrderXml. Otherwise it makes one row per item-entry row
        /// and, when isUpdate is set, copies OrderXml from the first casting row with the same
        /// ReferanceId. PouredQty and OldPouredQty start at 0 and OrderNo is empty.
        /// </summary>
        private DataTable GetCastingWiseOrderTable(DataTable dgvCastingData, DataTable dgvItemEntryData, int isFromEdit = 0, string editCastingId = "", bool isUpdate = false)
        {
            DataTable DtCastingWiseOrder = new DataTable();
            DtCastingWiseOrder.Columns.Add("CastingId", typeof(Guid));
            DtCastingWiseOrder.Columns.Add("CastingName", typeof(string));
            DtCastingWiseOrder.Columns.Add("CastingCode", typeof(string));
            DtCastingWiseOrder.Columns.Add("AvailablePourQty", typeof(string));
            DtCastingWiseOrder.Columns.Add("OrderXml", typeof(string));
            DtCastingWiseOrder.Columns.Add("OrderNo", typeof(string));
            DtCastingWiseOrder.Columns.Add("PouredQty", typeof(string));
            DtCastingWiseOrder.Columns.Add("PlanQty", typeof(string));
            DtCastingWiseOrder.Columns.Add("OldPouredQty", typeof(string));
            DtCastingWiseOrder.Columns.Add("ReferanceId", typeof(string));

            if (isFromEdit == 1 && dgvCastingData != null)
            {
                foreach (DataRow dr in dgvCastingData.Rows)
                {
                    if (dr["ReferanceId"].ToString() == editCastingId)
                    {
                        DataRow drOrderCasting = DtCastingWiseOrder.NewRow();
                        drOrderCasting["CastingId"] = dr["Casting_ID"];
                        drOrderCasting["CastingName"] = dr["Casting_Name"];
                        drOrderCasting["CastingCode"] = dr["Casting_Code"];
                        drOrderCasting["AvailablePourQty"] = dr["Ok_Qty"];
                        drOrderCasting["OrderXml"] = dr["OrderDetails"];
                        drOrderCasting["OrderNo"] = "";
                        drOrderCasting["PouredQty"] = 0;
                        drOrderCasting["OldPouredQty"] = 0;
                        drOrderCasting["ReferanceId"] = dr["ReferanceId"];
                        DtCastingWiseOrder.Rows.Add(drOrderCasting);
                    }
                }
            }
            else if (dgvItemEntryData != null)
            {
                foreach (DataRow drE in dgvItemEntryData.Rows)
                {

                    DataRow drOrderCasting = DtCastingWiseOrder.NewRow();
                    // Item-entry tables may name the id column CastingId or CastingID, so
                    // whichever exists is read, with Guid.Empty's text as the last resort.
                    drOrderCasting["CastingId"] = drE.Table.Columns.Contains("CastingId") ? drE["CastingId"] : (drE.Table.Columns.Contains("CastingID") ? drE["CastingID"] : Guid.Empty.ToString());
                    drOrderCasting["CastingName"] = drE["CastingName"];
                    drOrderCasting["CastingCode"] = drE["CastingCode"];
                    drOrderCasting["AvailablePourQty"] = drE["OKQty"];
                    drOrderCasting["OrderXml"] = "";
                    if (isUpdate && dgvCastingData != null)
                    {
                        foreach (DataRow drData in dgvCastingData.Rows)
                        {
                            if (drData["ReferanceId"].ToString() == drE["ReferanceId"].ToString())
                            {
                                drOrderCasting["OrderXml"] = drData["OrderDetails"];
                                break;
                            }
                        }
                    }
                    drOrderCasting["OrderNo"] = "";
                    drOrderCasting["PouredQty"] = 0;
                    drOrderCasting["OldPouredQty"] = 0;
                    drOrderCasting["ReferanceId"] = drE["ReferanceId"];
                    DtCastingWiseOrder.Rows.Add(drOrderCasting);
                }
            }
            // With both tables null, only the column layout comes back.
            return DtCastingWiseOrder;
        }

        /// <summary>
        /// Doubles single quotes so a value can go inside a quoted DataTable.Select literal,
        /// turning A'B into A''B. A null value becomes an empty string, which matches only empty
        /// values in the filter.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns CastingId, OrderDetails and ReferanceId for each casting row, or null when the
        /// table is null or has no rows.
        /// </summary>
        private DataTable GetAddedCastingsData(DataTable dgvCastingData)
        {
            if (dgvCastingData != null && dgvCastingData.Rows.Count > 0)
            {
                DataTable DtCastingWiseOrder = new DataTable();
                DtCastingWiseOrder.Columns.Add("CastingId", typeof(string));
                DtCastingWiseOrder.Columns.Add("OrderDetails", typeof(string));
                DtCastingWiseOrder.Columns.Add("ReferanceId", typeof(string));

                foreach (DataRow dr in dgvCastingData.Rows)
                {
                    DataRow drOrderCasting = DtCastingWiseOrder.NewRow();
                    drOrderCasting["CastingId"] = dr["Casting_ID"];
                    drOrderCasting["OrderDetails"] = dr["OrderDetails"];
                    drOrderCasting["ReferanceId"] = dr["ReferanceId"];
                    DtCastingWiseOrder.Rows.Add(drOrderCasting);
                }
                return DtCastingWiseOrder;
            }
            else
                return null;
        }

        /// <summary>
        /// Sums gross weight times production quantity over the list and rounds the total to three
        /// decimals. A null or empty list gives 0. Example: 2.5 × 100 plus 1.2 × 40 gives 298.
        /// </summary>
        private double CalculateTotalGrossWt(List<DAL.Models.Request.dt_casting_detail> entries)
        {
            double TotalGrossWt = 0;
            try
            {
                if (entries != null && entries.Any())
                {
                    foreach (var entry in entries)
                    {
                        TotalGrossWt += entry.GrossWeight * entry.ProductionQty;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return Math.Round(TotalGrossWt, 3);
        }

        /// <summary>
        /// Computes the same sum over a DataTable, parsing GrossWeight and ProductionQty as text
        /// with the current culture. An empty or non-numeric cell throws FormatException.
        /// </summary>
        private double CalculateTotalGrossWt(DataTable dt)
        {
            double TotalGrossWt = 0;
            try
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        TotalGrossWt += (Convert.ToDouble(dt.Rows[i]["GrossWeight"].ToString()) * (Convert.ToDouble(dt.Rows[i]["ProductionQty"].ToString())));
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return Math.Round(TotalGrossWt, 3);
        }

        #region Insert
        /// <summary>
        /// Converts each optional client list to a DataTable, or null when the list is absent.
        /// PouringEntry.ProductionBindTables then prepares the tables in SAVE mode. The first
        /// result row's BatchDetails text goes into obj.BatchTable, and the provider inserts the
        /// entry with the RR, heat code, time and BOQ tables.
        /// </summary>
        public async Task<int> InsertProductionEntry(PouringRequestContext obj)
        {
            DataTable rrEntryTable = null;
            if (obj.rRs != null)
                rrEntryTable = obj.rRs.ToDataTable();
            else
                rrEntryTable = null;


            DataTable dtHeatCodeDetails = null;
            if (obj.HeatCodeDetail != null)
                dtHeatCodeDetails = obj.HeatCodeDetail.ToDataTable();
            else
                dtHeatCodeDetails = null;

            DataTable dtdgvbatch = null;
            if (obj.Diedt_batch != null)
                dtdgvbatch = obj.Diedt_batch.ToDataTable();
            else
                dtdgvbatch = null;

            DataTable dtBOQ = null;
            if (obj.bOQs != null)
                dtBOQ = obj.bOQs.ToDataTable();
            else
                dtBOQ = null;

            DataTable dtCoreAll = null;
            if (obj.coreAlls != null)
                dtCoreAll = obj.coreAlls.ToDataTable();
            else
                dtCoreAll = null;

            DataTable dgvcasting = null;
            if (obj.Diedt_casting_detail != null)
                dgvcasting = obj.Diedt_casting_detail.ToDataTable();
            else
                dgvcasting = null;

            DataTable DtTimeDetail = null;
            if (obj.DieDtTimeDetail != null)
                DtTimeDetail = obj.DieDtTimeDetail.ToDataTable();
            else
                DtTimeDetail = null;

            PouringEntry pouringEntry = new PouringEntry();
            // BatchId must convert to int. ProductionBindTables must return at least one table
            // with one row, or the next line throws.
            var ds = await pouringEntry.ProductionBindTables(int.Parse(obj.BatchId.ToString()), dtBOQ, dtCoreAll, dtdgvbatch, dgvcasting,
            obj.Isupdated, obj.IsInwardBatchWise, obj.lnkBOQStock, "SAVE");
            obj.BatchTable = ds.Tables[0].Rows[0]["BatchDetails"].ToString();
            return await _DieProductionDataProvider.InsertProductionEntry(obj, rrEntryTable, dtHeatCodeDetails, DtTimeDetail, dtBOQ);

        }
        #endregion
        #region Update
        /// <summary>
        /// Follows the same sequence as InsertProductionEntry, but runs ProductionBindTables in
        /// UPDATE mode and calls the provider's update.
        /// </summary>
        public async Task<int> UpdateProductionEntry(PouringRequestContext obj)
        {
            DataTable rrEntryTable = null;
            if (obj.rRs != null)
                rrEntryTable = obj.rRs.ToDataTable();
            else
                rrEntryTable = null;

            DataTable dtHeatCodeDetails = null;
            if (obj.HeatCodeDetail != null)
                dtHeatCodeDetails = obj.HeatCodeDetail.ToDataTable();
            else
                dtHeatCodeDetails = null;

            DataTable dtdgvbatch = null;
            if (obj.Diedt_batch != null)
                dtdgvbatch = obj.Diedt_batch.ToDataTable();
            else
                dtdgvbatch = null;

            DataTable dtBOQ = null;
            if (obj.bOQs != null)
                dtBOQ = obj.bOQs.ToDataTable();
            else
                dtBOQ = null;

            DataTable dtCoreAll = null;
            if (obj.coreAlls != null)
                dtCoreAll = obj.coreAlls.ToDataTable();
            else
                dtCoreAll = null;

            DataTable dgvcasting = null;
            if (obj.Diedt_casting_detail != null)
                dgvcasting = obj.Diedt_casting_detail.ToDataTable();
            else
                dgvcasting = null;

            DataTable DtTimeDetail = null;
            if (obj.DieDtTimeDetail != null)
                DtTimeDetail = obj.DieDtTimeDetail.ToDataTable();
            else
                DtTimeDetail = null;

            PouringEntry pouringEntry = new PouringEntry();
            var ds = await pouringEntry.ProductionBindTables(int.Parse(obj.BatchId.ToString()), dtBOQ, dtCoreAll, dtdgvbatch, dgvcasting,
            obj.Isupdated, obj.IsInwardBatchWise, obj.lnkBOQStock, "UPDATE");
            obj.BatchTable = ds.Tables[0].Rows[0]["BatchDetails"].ToString();
            return await _DieProductionDataProvider.UpdateProductionEntry(obj, rrEntryTable, dtHeatCodeDetails, DtTimeDetail, dtBOQ);

        }
        #endregion

        /// <summary>
        /// Asks the provider for the next entry number for production entries. It uses ModuleCode
        /// "05", PaddingZeros "5", the current time for both dates and no duplicate check. A
        /// non-zero p_EditId switches to edit mode with that id.
        /// </summary>
        public async Task<IEnumerable<object>> GetNewEntryNo(long entityId, int financialMonth, int p_EditId = 0)
        {
            EntryNumber PM = new EntryNumber();
            PM.DateOldForTC = DateTime.Now;
            // entityId must fit in an int, or Convert.ToInt32 throws OverflowException.
            PM.EntityId = Convert.ToInt32(entityId);
            PM.Module = "Production Entry";
            PM.ModuleCode = "05";
            PM.PaddingZeros = "5";
            PM.Date = DateTime.Now;
            if (p_EditId != 0)
            {
                PM.EditMode = true;
                PM.EditIdInt = p_EditId;
            }
            else
            {
                PM.EditMode = false;
                PM.EditIdInt = 0;
            }
            PM.Month = financialMonth;
            PM.CheckDuplicate = false;
            DataTable dt = await _commonDataProvider.GetEntryNumber(PM);
            var response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Reads the batch's production detail synchronously and wraps the flattened rows in a
        /// completed task.
        /// </summary>
        public async Task<IEnumerable<object>> FetchPouringRecord(long batchId)
        {
            DataTable dt = _ProductionDataProvider.GetBatchWisePorductionDetail(batchId);
            var response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Calls the pouring provider's calculation with the batch rows and an empty RR table. When
        /// obj.batch is null, a table with no rows is built from dgvbatch's public properties.
        /// Nullable types are unwrapped because DataColumn does not accept Nullable&lt;T&gt;, so an
        /// int? property becomes an int column.
        /// </summary>
        public async Task<IEnumerable<object>> SetCalculation(PouringRequestContext obj)
        {
            DataTable dtdgvbatch = new DataTable();

            if (obj.batch == null)
            {
                Type dgvbatchType = typeof(dgvbatch);
                System.Reflection.PropertyInfo[] properties = dgvbatchType.GetProperties();

                foreach (var property in properties)
                {
                    dtdgvbatch.Columns.Add(property.Name, Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType);
                }
            }
            else
            {                
                dtdgvbatch= ApplicationHelper.ToDataTable(obj.batch);
            }
            DataTable dt_RR = new DataTable();

            var ds = await _PouringDataProvider.SetCalculation(obj, dt_RR, dtdgvbatch);
            var response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Computes how many castings the batch's time span allows and returns that number as text,
        /// also storing it in obj.ProdQtyValue. It fills obj.OkProdValue, obj.DiffValue and
        /// obj.ProcessId, and sets obj.btnDelayReason to true, never false, when the allowed
        /// quantity exceeds the produced one. If the casting or process id is empty, MetalID is not
        /// positive or no timing row exists, it returns whatever obj.ProdQtyValue already held.
        /// </summary>
        public async Task<string> SetProcessTimeDurationForProduction(InhouseProcessPerformRequestContext obj)
        {
            try
            {
                // A zero quantity becomes 1 so the per-casting time below never divides by zero.
                // The caller's request keeps the changed value.
                if (obj.Qty == 0)
                    obj.Qty = 1;
                obj.OkProdValue = Convert.ToString(obj.Qty);
                DieProductionRequestContext objClsMelting = new DieProductionRequestContext();
                objClsMelting.batchid = obj.BatchId;
                // The batch times come from Tables[0] row 0 and the process from Tables[1] row 0.
                // Both tables must hold a row, and the values must convert to DateTime and Guid.
                var dttime = await _DieProductionDataProvider.GetTImeOfbatch(objClsMelting);
                DateTime StartTime = Convert.ToDateTime(dttime.Tables[0].Rows[0]["Starttime"].ToString());
                DateTime EndTime = Convert.ToDateTime(dttime.Tables[0].Rows[0]["Endtime"].ToString());
                obj.ProcessId = Guid.Parse(dttime.Tables[1].Rows[0]["ProcessID"].ToString());
                // Seconds are dropped from the start time only, and the hh:mm format drops the
                // end's seconds. For example, 08:00:45 to 10:00:30 gives "02:00".
                StartTime = StartTime.AddSeconds(-StartTime.Second);
                string tmpProcess = EndTime.Subtract(StartTime).ToString("hh\\:mm");
                double totaldays = (EndTime - StartTime).TotalDays;
                // The hh part of a TimeSpan only goes up to 23, so spans longer than one day
                // rebuild the hour text from whole days. Example: 1 day 3 h 15 min formats as
                // 03:15 and becomes 27:15.
                if (totaldays > 1)
                {
                    string[] timSetupPrs1 = tmpProcess.Split(':');
                    double hrsProcss1 = Convert.ToDouble(timSetupPrs1[0]);
                    double mnisPrs1 = Convert.ToDouble(timSetupPrs1[1]);
                    tmpProcess = Convert.ToInt32(Convert.ToInt32(Math.Floor(totaldays)) * 24 + hrsProcss1).ToString() + ":" + mnisPrs1.ToString();
                }

                //actual process time
                string[] timSetupPrs = tmpProcess.Split(':');
                // Hours and minutes become total minutes. After the division, hrsProcss holds
                // fractional hours and ttlmniPrs is reduced by those hours to 0, up to rounding,
                // so MainTotolProcessMin below rebuilds the same total. Example: 2:30 gives 150
                // minutes and hrsProcss 2.5.
                double hrsProcss = Convert.ToDouble(timSetupPrs[0]);
                double mnisPrs = Convert.ToDouble(timSetupPrs[1]);
                double ttlmniPrs = (hrsProcss * 60) + mnisPrs;
                hrsProcss = (ttlmniPrs / 60);
                ttlmniPrs = ttlmniPrs - (hrsProcss * 60);

                //Loading time of casting and no of casting in per
                double LLoadingHr = 0;
                double LLoadingMin = 0;
                double DiffProsHr = 0;
                double DiffProsMin = 0;
                #region
                if (obj.CastingID != Guid.Empty && obj.ProcessId != Guid.Empty && obj.MetalID > 0)
                {
                    // Timing is looked up by casting, metal, process, machine and ConvertToPartId,
                    // and only the first row is read. The minute and second texts must parse as
                    // doubles, and the two per-count values must parse as ints.
                    var dtProcess = _ProductionDataProvider.Fetch_TimeDuration(obj.CastingID, obj.MetalID, obj.ProcessId, obj.MachineId, obj.ConvertToPartId);
                    if (dtProcess != null)
                    {
                        if (dtProcess.Rows.Count > 0)
                        {

                            string StMin = dtProcess.Rows[0]["SetupTime"].ToString();
                            string StSec = dtProcess.Rows[0]["SetupTimeSec"].ToString();
                            string PrMin = dtProcess.Rows[0]["Duration"].ToString();
                            string PrSec = dtProcess.Rows[0]["DurationSec"].ToString();
                            string LdMin = dtProcess.Rows[0]["LoadingUnloadingTime"].ToString();
                            string LdSec = dtProcess.Rows[0]["LoadingUnloadingTimeSec"].ToString();
                            int NoOfcastingProduce = Convert.ToInt32(dtProcess.Rows[0]["NoofPartProduce"].ToString());
                            int NoOfPerCastingLoadingTime = Convert.ToInt32(dtProcess.Rows[0]["NoOfUnloadingProduce"].ToString());

                            //for loading time processing
                            int TmpLodHr = 0;
                            // Loading seconds become fractional minutes added to the loading
                            // minutes, then the result is scaled by Qty over the castings per
                            // loading. Example: 2 min 30 s is 2.5 min, and for 10 castings at 5
                            // per loading SLoadTimes is 5 min. One extra minute is added only when
                            // seconds remain after the conversion.
                            double TmpLodMin = Convert.ToDouble(LdMin);
                            double TmpLodSec = Convert.ToDouble(LdSec);
                            double SrtTmpMinsPrs = (TmpLodSec / 60);
                            TmpLodSec = TmpLodSec - (SrtTmpMinsPrs * 60);
                            if (TmpLodSec > 0)
                                TmpLodMin = TmpLodMin + 1;
                            TmpLodMin = TmpLodMin + SrtTmpMinsPrs;
                            TmpLodMin = (TmpLodMin * obj.Qty) / NoOfPerCastingLoadingTime;
                            double SLoadTimes = TmpLodMin;
                            // Whole hours are split off toward zero, using floor for positive
                            // values and ceiling otherwise. So 5 minutes leaves LLoadingHr 0 and
                            // LLoadingMin 5.
                            double TmpLodHr1 = TmpLodMin / 60;
                            if (TmpLodHr1 > 0)
                                TmpLodHr = Convert.ToInt32(Math.Floor(TmpLodHr1));
                            else
                                TmpLodHr = Convert.ToInt32(Math.Ceiling(TmpLodHr1));
                            TmpLodMin = TmpLodMin - (TmpLodHr * 60);
                            LLoadingHr = TmpLodHr;
                            LLoadingMin = TmpLodMin;

                            //process time
                            double MainTotolProcessMin = ttlmniPrs + (hrsProcss * 60);
                            // Process time per cycle is the minutes plus the seconds over 60,
                            // scaled by Qty over the castings per cycle. Example: 3 min for 2
                            // castings, with 10 castings, gives 15 min.
                            double SubProcessMin = Convert.ToDouble(PrMin);
                            double SubProcessSec = Convert.ToDouble(PrSec);
                            //for process processing
                            double SubTotal = 0;
                            SubTotal = (SubProcessSec / 60);
                            SubProcessSec = SubProcessSec - (SubTotal * 60);
                            SubProcessMin = SubProcessMin + SubTotal;
                            SubProcessMin = (SubProcessMin * obj.Qty) / NoOfcastingProduce;

                            //calculate Qty that should process
                            double PerQtyTime = (SubProcessMin + SLoadTimes) / Convert.ToInt32(obj.Qty.ToString());
                            // Per-casting time is (process + loading) / Qty, and the allowed
                            // quantity is the batch minutes divided by it, or 0 when the
                            // per-casting time is 0. Example: (15 + 5) / 10 = 2 min, so a
                            // 120-minute batch allows 60 castings.
                            double QtyShouldProc = PerQtyTime != 0 ? MainTotolProcessMin / PerQtyTime : 0;

                            // The allowed quantity is floored to a whole number. A negative floor
                            // is stored as "0".
                            if (Convert.ToInt32(Math.Floor(QtyShouldProc)) >= 0)
                            {
                                obj.ProdQtyValue = Convert.ToInt32(Math.Floor(QtyShouldProc)).ToString();
                            }
                            else
                                obj.ProdQtyValue = "0";

                            // DiffValue is the allowed quantity minus the produced one, 60 − 10 =
                            // 50 in the example, or "0" when nothing is allowed. Only a larger
                            // allowed quantity sets the delay flag; an equal or smaller one leaves
                            // the flag as it was.
                            if (obj.ProdQtyValue != null && obj.ProdQtyValue.ToString() != string.Empty && Convert.ToInt32(obj.ProdQtyValue.ToString()) >= 0 && obj.OkProdValue != null && obj.OkProdValue.ToString() != string.Empty && Convert.ToInt32(obj.OkProdValue.ToString()) >= 0)
                            {
                                if (Convert.ToInt32(obj.ProdQtyValue.ToString()) != 0)
                                    obj.DiffValue = (Convert.ToInt32(obj.ProdQtyValue.ToString()) - Convert.ToInt32(obj.OkProdValue.ToString())).ToString();
                                else
                                    obj.DiffValue = "0";
                                if (Convert.ToInt32(obj.ProdQtyValue.ToString()) < Convert.ToInt32(obj.OkProdValue.ToString()))
                                {
                                }
                                else if (Convert.ToInt32(obj.ProdQtyValue.ToString()) > Convert.ToInt32(obj.OkProdValue.ToString()))
                                {
                                    obj.btnDelayReason = true;
                                }
                                else
                                {
                                }
                            }

                            // These locals end as the hours and minutes of batch time left after
                            // processing and do not leave the method. Example: 120 − 15 = 105 min,
                            // split into 1 h and 45 min, with DiffProsMin at 100 after loading.
                            MainTotolProcessMin = MainTotolProcessMin - SubProcessMin;
                            DiffProsMin = MainTotolProcessMin - SLoadTimes;

                            double hrsProcss12 = MainTotolProcessMin / 60;
                            if (hrsProcss12 > 0)
                                hrsProcss = Convert.ToInt32(Math.Floor(hrsProcss12));
                            else
                                hrsProcss = Convert.ToInt32(Math.Ceiling(hrsProcss12));
                            ttlmniPrs = MainTotolProcessMin - (hrsProcss * 60);
                        }


                    }
                }
                // The result is the allowed quantity text, or obj.ProdQtyValue unchanged when no
                // timing row applied.
                return await Task.FromResult(obj.ProdQtyValue);
                #endregion
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds a BOQ table from the item list with one untyped string column per field. A null
        /// list throws in the foreach.
        /// </summary>
        public static DataTable BOQTable(List<DAL.Models.Request.BOQItem> items)
        {
            var table = new DataTable();
            table.Columns.Add("Qty");
            table.Columns.Add("QtyPerCasting");
            table.Columns.Add("Consumption");
            table.Columns.Add("ConsumedQty");
            table.Columns.Add("BatchDetails");
            table.Columns.Add("ItemName");
            table.Columns.Add("ItemCode");
            table.Columns.Add("PurchaseItemID");
            table.Columns.Add("Stock");
            table.Columns.Add("ViewQty");
            table.Columns.Add("CastingId");
            foreach (var item in items)
            {
                var row = table.NewRow();
                row["Qty"] = item.Qty;
                row["QtyPerCasting"] = item.QtyPerCasting;
                row["Consumption"] = item.Consumption;
                row["ConsumedQty"] = item.ConsumedQty;
                row["BatchDetails"] = item.BatchDetails;
                row["ItemName"] = item.ItemName;
                row["ItemCode"] = item.ItemCode;
                row["PurchaseItemID"] = item.PurchaseItemID;
                row["Stock"] = item.Stock;
                row["ViewQty"] = item.ViewQty;
                row["CastingId"] = item.CastingId;
                table.Rows.Add(row);
            }
            return table;
        }

        /// <summary>
        /// Returns null for a null or empty casting id. Otherwise it returns the cores the provider
        /// finds for that id string.
        /// </summary>
        public async Task<DataTable> CoreStock_DoWork(string castingId)
        {
            if (string.IsNullOrEmpty(castingId))
                return null;

            var request = new DieProductionRequestContext()
            {
                CastingIdString = castingId
            };

            return await _DieProductionDataProvider.FetchCoreByCastingID(request);
        }
        /// <summary>
        /// Copies result into obj.CoreStockStatus.
        /// </summary>
        public void setCoreConsumptionStatus(DieProductionRequestContext obj,bool result)
        {
            if (result)
            {
                obj.CoreStockStatus = true;
            }
            else
            {
                obj.CoreStockStatus = false;
            }
        }

        /// <summary>
        /// Builds the core table the same way BOQTable builds the BOQ table, one untyped column per
        /// field. A null list throws.
        /// </summary>
        public static DataTable CoreTable(List<DAL.Models.Request.CoreItem> items)
        {
            var table = new DataTable();
            table.Columns.Add("CoreBoxID");
            table.Columns.Add("CoreBoxName");
            table.Columns.Add("Qty");
            table.Columns.Add("CoreperCasting");
            table.Columns.Add("ViewQty");
            table.Columns.Add("Stock");
            table.Columns.Add("CoreConsumption");
            table.Columns.Add("CoreConsumedQty");
            foreach (var item in items)
            {
                var row = table.NewRow();
                row["CoreBoxID"] = item.CoreBoxID;
                row["CoreBoxName"] = item.CoreBoxName;
                row["Qty"] = item.Qty;
                row["CoreperCasting"] = item.CoreperCasting;
                row["ViewQty"] = item.ViewQty;
                row["Stock"] = item.Stock;
                row["CoreConsumption"] = item.CoreConsumption;
                row["CoreConsumedQty"] = item.CoreConsumedQty;
                table.Rows.Add(row);
            }
            return table;
        }

        /// <summary>
        /// Returns the provider's batch number text for the request unchanged.
        /// </summary>
        public async Task<string> FetchBatchNoAsync(DieProductionRequestContext obj)
        {
            return await _DieProductionDataProvider.FetchBatchNoAsync(obj);
        }

        /// <summary>
        /// Unlike SaveProduction, this takes the heat-wise and cast-code flags from the request
        /// object rather than from the application configuration.
        /// </summary>
        public async Task<int> CheckStockByCastingId(DieProductionRequestContext obj)
        {
            return await _DieProductionDataProvider.CheckStockByCastingId(obj, obj.IsHeatwise, obj.IsCastCodeEnable);
        }

        /// <summary>
        /// Returns the die rows the provider finds for the request's machine, flattened into a
        /// list.
        /// </summary>
        public async Task<IEnumerable<object>> FetchDiecodeFromMachineIdAsync(DieProductionRequestContext obj)
        {
            DataTable dt = await _DieProductionDataProvider.FetchDiecodeFromMachineIdAsync(obj);
            var response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Returns the same batch rows EditProduction starts from, without the date and column
        /// reshaping that EditProduction applies.
        /// </summary>
        public async Task<IEnumerable<object>> ProductionEditData(DieProductionRequestContext obj)
        {
            DataTable dt = await _DieProductionDataProvider.ProductionEditData(obj);
            var response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Runs the same core lookup EditProduction uses and flattens it directly. obj.IsHeatwise
        /// is whatever the caller set, not the configured value.
        /// </summary>
        public async Task<IEnumerable<object>> FetchCoreDetailAsync(DieProductionRequestContext obj)
        {
            DataTable dt = await _DieProductionDataProvider.FetchCoreDetailAsync(obj);
            var response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Returns the heat code history rows for the request, flattened into a list.
        /// </summary>
        public async Task<IEnumerable<object>> HeatCodeHistory(DieProductionRequestContext obj)
        {
            DataTable dt = await _DieProductionDataProvider.HeatCodeHistory(obj);
            var response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Returns the provider's stock check result for the edit unchanged.
        /// </summary>
        public async Task<int> CheckStockEditProductionAsync(DieProductionRequestContext obj)
        {
            return await _DieProductionDataProvider.CheckStockEditProductionAsync(obj);
        }

        /// <summary>
        /// Unlike CoreStock_DoWork, this passes the request as given, with no check for an empty
        /// casting id, and returns a flattened list.
        /// </summary>
        public async Task<IEnumerable<object>> FetchCoreByCastingID(DieProductionRequestContext obj)
        {
            DataTable dt = await _DieProductionDataProvider.FetchCoreByCastingID(obj);
            var response =synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
    }
}
