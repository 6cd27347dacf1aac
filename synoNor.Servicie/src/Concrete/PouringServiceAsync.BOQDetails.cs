/*
 * Serves the pouring (production entry) screen by wrapping pouring, production and common data
 * providers behind a PouringRequestContext. Most fetch methods await a provider DataTable and
 * return its rows as a dynamic list. GetBOQDetails chains several steps: GetBAlBOQDetails runs the
 * pouring calculation, the casting IDs it yields feed a BOQ lookup, and the common service builds
 * consumption tables that are returned under fixed table names. Other members generate the next
 * entry number, look up mold cavities with a fallback query, flag plan-versus-actual differences
 * that lack a positive result, and upsert rows in a key/value table. Several methods write back
 * onto the request object (DTBATCH, DTKEYVALUE), so callers see those changes after the call.
 */
using CommonUtilities;
using DAL;
using DAL.Models;
using DAL.Models.Request;
using DAL.DataProviders.ProductionModule;
using synoNor.Common;
using synoNor.Common.Helper;
using synoNor.Common.Models;
using synoNor.Servicie.Interface;
using BAL.Production;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Dynamic;
using System.Linq;
using System.Security.Policy;
using System.Threading.Tasks;

namespace synoNor.Servicie.Concrete
{
    public partial class PouringServiceAsync : ServiceBase, IPouringServiceAsync
    {
        #region New Methods
        /// <summary>
        /// The provider's table is turned into dynamic rows; Task.FromResult only wraps a value
        /// that has already been computed, so no extra asynchronous work happens.
        /// </summary>
        public async Task<IEnumerable<object>> FetchConsumptionBatchDetailAsync(PouringRequestContext obj)
        {
            DataTable dt = await _PouringDataProvider.FetchConsumptionBatchDetailAsync(obj);
            // Convert Datatable to List
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            //Return Response
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetDataForConsumptionEditqty(PouringRequestContext obj)
        {
            DataTable dt = await _PouringDataProvider.GetDataForConsumptionEditqty(obj);
            // Convert Datatable to List
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            //Return Response
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Passes the provider's integer result straight back without interpreting it.
        /// </summary>
        public async Task<int> CastingFurtherProcessDone(PouringRequestContext obj)
        {
            return await _PouringDataProvider.CastingFurtherProcessDone(obj);
        }

        public async Task<int> CheckChemicalProperties(PouringRequestContext obj)
        {
            return await _PouringDataProvider.CheckChemicalProperties(obj);
        }

        /// <summary>
        /// Runs PouringEntry.PouringAddUpdate with the request fields plus the caller's tables.
        /// Mold-wise core, core-all and mold-type tables are always passed as new empty tables
        /// here.
        /// </summary>
        public async Task<DataSet> GetBAlBOQDetails(PouringRequestContext obj, DataTable dgvitementry, DataTable dgvbatch, DataTable dtMoldTypeIdXML, string CastingCode, DataTable DtSelectedHelperList, DataTable dtCasting = null, bool IsMoldAndProduction = false)
        {
            try
            {
                PouringEntry pouringEntry = new PouringEntry();
                DataTable dtMoldWiseCoreOld = new DataTable();
                DataTable dtCoreAll = new DataTable();
                DataTable dtMoldType = new DataTable();
                DataTable dt_batch;
                DataTable dgvBatch ;
                // When the batch table has content, dt_batch and dgvBatch point to the same
                // DataTable object, so a change made through one is visible through the other.
                // Otherwise each gets its own new empty table.
                if (!dgvbatch.IsNullOrEmpty())
                {
                    dt_batch = dgvbatch;
                    dgvBatch = dgvbatch;
                }
                else
                {
                    dt_batch = new DataTable();
                    dgvBatch = new DataTable();
                }


                // Arguments are positional, so their order must match PouringAddUpdate's parameter
                // list exactly; inserting or swapping one silently shifts every later value.
                DataSet ds = await pouringEntry.PouringAddUpdate(obj.CoreConsumption, dgvitementry, dtMoldWiseCoreOld,  dtCoreAll, dtMoldType, obj.Isupdated, obj.BatchName,
                    obj.BatchId, dt_batch,dgvBatch, obj.OrderWisePouring, obj.IsOrderPopUp,
                    obj.SinglePieceCastingTraceability,obj.EntryNo,obj.Productiondate,obj.OperatorName,
                    obj.HeatCode,obj.CustomerCode,obj.OperatorId,obj.FurnaceCapacity,obj.PlantId,obj.MetalId,
                    obj.IsConsumptionMethod,obj.PLANV2,obj.MeltPouring,dtMoldTypeIdXML,CastingCode,
                    DtSelectedHelperList,obj.PRODUCTIONQTY,dtCasting,IsMoldAndProduction);
                return ds;
            }
            catch (Exception)
            {
                // throw; rethrows the original exception with its stack trace intact.
                throw;
            }
        }


        /// <summary>
        /// Builds the batch and BOQ view for the screen. The returned DataSet holds Batch at index
        /// 0, BOQStock at 1 and CoreVisible at 2, followed by CastingOrder and AddedCastingData
        /// when the pouring result has that many tables.
        /// </summary>
        public async Task<DataSet> GetBOQDetails(PouringRequestContext obj, DataTable dgvitementry, DataTable dgvbatch,
            DataTable dtMoldTypeIdXML, DataTable dtBOQConsumptionForEdit
            , DataTable DtSelectedHelperList, DataTable dtProductionCasting)
        {
            try
            {
                // The configuration's IsMoldingAndProduction flag is forwarded as the
                // IsMoldAndProduction argument of the pouring calculation.
                var applicationConfiguration = _commonService.GetAppConfiguration();
                PouringEntry pouringEntry = new PouringEntry();

                DataSet ds = await GetBAlBOQDetails(obj, dgvitementry, dgvbatch,dtMoldTypeIdXML,obj.CastingCode,
                    DtSelectedHelperList, dtProductionCasting, applicationConfiguration.IsMoldingAndProduction);

                // Calls the common service's calculation step for the request before the BOQ
                // lookup runs.
                DataSet ds1 = await _commonService.SetCalculatedData(obj, null, null, null, "");
                DataTable dt = ds1.Tables[0];

                string CastingId = string.Empty;

                // Builds a comma-led list of quoted casting IDs from the batch rows. For example,
                // rows with IDs A and B give ",'A','B'", leading comma included.
                for (int j = 0; j < ds.Tables[0].Rows.Count; j++)
                {
                    CastingId = CastingId + ",'" + ds.Tables[0].Rows[j]["CastingID"].ToString() + "'";
                }

                List<dynamic> QtyList = new List<dynamic>();
                // With no batch rows the ID text stays empty, so the all-zero Guid string is sent
                // in its place and the lookup still receives a first value.
                if (CastingId != string.Empty)
                    QtyList.Add(CastingId);
                else
                    QtyList.Add(Guid.Empty.ToString());
                // The provider reads the list by position: casting ID text first, batch id as
                // Int64 second.
                QtyList.Add(Convert.ToInt64(obj.BatchId));

                DataTable dtBOQ = await _PouringDataProvider.GetBOQByCastingID(QtyList, obj);
                // The batch table is also placed on obj, so the common service can read it from
                // the request as well as from its argument.
                obj.DTBATCH = ds.Tables[0];
                DataSet dsBOQ = await _commonService.BOQConsumptionItem(obj, dtBOQ, ds.Tables[0], dtBOQConsumptionForEdit, null,"");

                DataSet dsRet = new DataSet();
                // Copies are needed because a DataTable can belong to only one DataSet; adding
                // ds's own tables to dsRet would throw.
                DataTable dtdgvBatch = ds.Tables[0].Copy();
                dtdgvBatch.TableName = "Batch";
                dsRet.Tables.Add(dtdgvBatch);
                DataTable dtBOQStock = dsBOQ.Tables[0].Copy();
                dtBOQStock.TableName = "BOQStock";
                dsRet.Tables.Add(dtBOQStock);
                DataTable dtCorevisible = dsBOQ.Tables[1].Copy();
                dtCorevisible.TableName = "CoreVisible";
                dsRet.Tables.Add(dtCorevisible);

                // The pouring result's second table (index 1) is not forwarded. Index 2 is added
                // only when at least three tables exist, and index 3 only when there are four or
                // more.
                if (ds.Tables.Count > 2)
                {
                    DataTable DtCastingWiseOrder = ds.Tables[2].Copy();
                    DtCastingWiseOrder.TableName = "CastingOrder";
                    dsRet.Tables.Add(DtCastingWiseOrder);
                }
                if (ds.Tables.Count > 3)
                {
                    DataTable DtAddedCastingsData = ds.Tables[3].Copy();
                    DtAddedCastingsData.TableName = "AddedCastingData";
                    dsRet.Tables.Add(DtAddedCastingsData);
                }

                return dsRet;
            }
            catch (Exception)
            {
                throw;
            }

        }

        public async Task<IEnumerable<object>> FetchBOQByCastingIDAsync(PouringRequestContext obj)
        {
            DataTable dt = await _PouringDataProvider.FetchBOQByCastingIDAsync(obj);
            // Convert Datatable to List
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            //Return Response
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> FetchMoldCavityForEditAsync(PouringRequestContext obj)
        {
            DataTable dt = await _PouringDataProvider.FetchMoldCavityForEditAsync(obj);
            // Convert Datatable to List
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            //Return Response
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> FetchPlanningRecordPouringAsync(PouringRequestContext obj)
        {
            DataTable dt = await _PouringDataProvider.FetchPlanningRecordPouringAsync(obj);
            // Convert Datatable to List
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            //Return Response
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> FetchKnockoutMoldTypeIdAsync(PouringRequestContext obj)
        {
            DataTable dt = await _PouringDataProvider.FetchKnockoutMoldTypeIdAsync(obj);
            // Convert Datatable to List
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            //Return Response
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> FetchProductionBatchNoAll(PouringRequestContext obj)
        {
            DataTable dt = await _PouringDataProvider.FetchProductionBatchNoAll(obj);
            // Convert Datatable to List
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            //Return Response
            return await Task.FromResult(response);
        }

        public async Task<int> CheckPatternIsLooseOrNotAsync(PouringRequestContext obj)
        {
            return await _PouringDataProvider.CheckPatternIsLooseOrNotAsync(obj);
        }

        public async Task<int> UpdateProductionSandPouringForMeltingAsync(PouringRequestContext obj)
        {
            // Request lists become DataTables for the provider. A missing list gives null, except
            // mold types and mold-type XML, which fall back to empty tables; the reason-master
            // table is always sent empty.
            DataTable rrEntryTable = obj.rRs != null ? ApplicationHelper.ToDataTable(obj.rRs) : null;
            DataTable dtHeatCodeDetail = obj.HeatCodeDetail != null ? ApplicationHelper.ToDataTable(obj.HeatCodeDetail) : null;
            DataTable dtReasonMasterS = new DataTable();
            DataTable dtdgvbatch = obj.batch != null ? ApplicationHelper.ToDataTable(obj.batch) : null;
            DataTable dtBOQ = obj.bOQs != null ? ApplicationHelper.ToDataTable(obj.bOQs) : null;
            DataTable dtCoreAll = obj.coreAlls != null ? ApplicationHelper.ToDataTable(obj.coreAlls) : null;
            DataTable dtMoldType = obj.moldTypes != null ? ApplicationHelper.ToDataTable(obj.moldTypes) : new DataTable();
            DataTable dtMoldTypeIdXML = obj.moldTypeIdXMLs != null ? ApplicationHelper.ToDataTable(obj.moldTypeIdXMLs) : new DataTable();
            DataTable dt_Image = obj.ImagePathDetails != null ? ApplicationHelper.ToDataTable(obj.ImagePathDetails) : null;
            DataTable dtDeleteImage = obj.ImageDeleteDetails != null ? ApplicationHelper.ToDataTable(obj.ImageDeleteDetails) : null;


            // Note the positional order: the BOQ table is passed before the batch table, the
            // reverse of the order they were built above.
            return await _PouringDataProvider.UpdateProductionSandPouringForMeltingAsync(obj,
                rrEntryTable, dtHeatCodeDetail, dtReasonMasterS, dtBOQ, dtdgvbatch, dtCoreAll,
                dtMoldType, dtMoldTypeIdXML, dt_Image, dtDeleteImage);
        }
        #endregion

        #region Code Added For Entry No Generation

        /// <summary>
        /// Asks the common provider for the next Production Entry number using module code "05" and
        /// zero padding "5", and returns the result rows as a dynamic list.
        /// </summary>
        public async Task<IEnumerable<object>> GetNewEntryNo(long entityId, int financialMonth, int p_EditId = 0)
        {

            EntryNumber entryNumber = new EntryNumber();

            entryNumber.DateOldForTC = DateTime.Now;
            // Convert.ToInt32 throws OverflowException if entityId is outside the int range.
            entryNumber.EntityId = Convert.ToInt32(entityId);
            entryNumber.Module = "Production Entry";
            entryNumber.ModuleCode = "05";
            entryNumber.PaddingZeros = "5";
            entryNumber.Date = DateTime.Now;
            // A nonzero p_EditId (default 0) switches to edit mode for that record; 0 means a new
            // entry.
            if (p_EditId != 0)
            {
                entryNumber.EditMode = true;
                entryNumber.EditIdInt = p_EditId;
            }
            else
            {
                entryNumber.EditMode = false;
                entryNumber.EditIdInt = 0;
            }

            entryNumber.Month = financialMonth;
            entryNumber.CheckDuplicate = false;

           

            DataTable dt = await _commonDataProvider.GetEntryNumber(entryNumber);
            // Convert Datatable to List
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            //Return Response
            return await Task.FromResult(response);
        }

        #endregion

        #region Fetch
       
        /// <summary>
        /// Queries cavities with the request's IsEdit value first, then repeats the query with 0 in
        /// that position when the first result is null or empty. Runs synchronously.
        /// </summary>
        public DataTable GetCavityRecord_Pln(PouringRequestContext obj)
        {
            DataTable dtCavity = _ProductionDataProvider.FetchMoldCavity(1, obj.BatchId, obj.MoldTypeId, (long)obj.MetalId, obj.CastingId, obj.PlantId, obj.IsEdit);
            if (dtCavity.IsNullOrEmpty())
            {
                dtCavity = _ProductionDataProvider.FetchMoldCavity(1, obj.BatchId, obj.MoldTypeId, (long)obj.MetalId, obj.CastingId, obj.PlantId, 0);

            }
            return dtCavity;
        }

        public async Task<IEnumerable<object>> GetCavityRecordPlnAsync(PouringRequestContext obj)
        {
            try
            {
                // The lookup runs synchronously on the calling thread before the result is wrapped
                // in a completed task.
                DataTable dtCavity = GetCavityRecord_Pln(obj);
                // Convert Datatable to List
                var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dtCavity);
                //Return Response
                return await Task.FromResult(response);
            }
            catch (Exception)
            {

                throw;
            }
        }


        #endregion



        /// <summary>
        /// Returns true as soon as a plan row differs from its actual row, by date or by quantity,
        /// and its Result is blank or not positive. Example: PlanQty 10, ActualQty 8, Result "" →
        /// "0" → true; with Result "2" that row passes and the scan continues.
        /// </summary>
        public async Task<bool> Check_Diff(PouringRequestContext obj)
        {
            bool IsMatched = false;
            // A null DTREASONMASTER becomes an empty table, so the loop is skipped and the method
            // returns false.
            DataTable DtPlnDtl = obj.DTREASONMASTER != null ? obj.DTREASONMASTER : new DataTable();

            if (DtPlnDtl != null && DtPlnDtl.Rows.Count > 0)
            {
                for (int i = 0; i < DtPlnDtl.Rows.Count; i++)
                {
                    // Dates are compared as their ToString text, so equal values written in
                    // different formats count as a difference.
                    string PlnDt = DtPlnDtl.Rows[i]["PlanDate"].ToString();
                    string ActDt = DtPlnDtl.Rows[i]["ActualDate"].ToString();
                    if (PlnDt != ActDt)
                    {
                        string RRS = DtPlnDtl.Rows[i]["Result"].ToString().Trim();
                        if (string.IsNullOrEmpty(RRS)) RRS = "0";
                        // Convert.ToInt32 throws FormatException for non-integer text such as
                        // "2.5", and this applies to the quantities below as well.
                        if (Convert.ToInt32(RRS) <= 0)
                        {
                            IsMatched = true;
                            return await Task.FromResult(true);
                        }
                    }

                    string PlnQty = DtPlnDtl.Rows[i]["PlanQty"].ToString().Trim();
                    string ActQty = DtPlnDtl.Rows[i]["ActualQty"].ToString().Trim();

                    if (string.IsNullOrEmpty(PlnQty)) PlnQty = "0";
                    if (string.IsNullOrEmpty(ActQty)) ActQty = "0";

                    if (Convert.ToInt32(PlnQty) != Convert.ToInt32(ActQty))
                    {
                        string RRS = DtPlnDtl.Rows[i]["Result"].ToString().Trim();
                        if (string.IsNullOrEmpty(RRS)) RRS = "0";
                        if (Convert.ToInt32(RRS) <= 0)
                        {
                            return await Task.FromResult(true);
                        }
                    }
                }

            }
            return await Task.FromResult(IsMatched);//false
        }

        #region 
        /// <summary>
        /// Upserts a KEY/TYPE/VALUE row in obj.DTKEYVALUE, creating the table (named KEYVALUE) and
        /// any missing columns first, and returns that same table.
        /// </summary>
        public DataTable AddKeyValue(PouringRequestContext obj, string Key, string Type, string Value)
        {
            DataSet ds = new DataSet();
            if (obj.DTKEYVALUE == null)
            {
                obj.DTKEYVALUE = new DataTable();
                obj.DTKEYVALUE.TableName = "KEYVALUE";
            }
            if (!obj.DTKEYVALUE.Columns.Contains("KEY")) obj.DTKEYVALUE.Columns.Add("KEY");
            if (!obj.DTKEYVALUE.Columns.Contains("VALUE")) obj.DTKEYVALUE.Columns.Add("VALUE");
            if (!obj.DTKEYVALUE.Columns.Contains("TYPE")) obj.DTKEYVALUE.Columns.Add("TYPE");

            DataRow dr;
            // Keys are stored upper-cased, so "abc" and "ABC" name the same entry. Single quotes
            // are doubled so the values stay valid inside the Select filter; a null Type is
            // matched as an empty string.
            var drs = obj.DTKEYVALUE.Select("KEY = '" + Key.ToUpper().Replace("'", "''") + "' AND TYPE = '" + (Type ?? string.Empty).Replace("'", "''") + "'");
            // Select returns a separate array, so removing rows from the table while looping over
            // it does not disturb the loop.
            foreach (DataRow dr1 in drs)
            {
                obj.DTKEYVALUE.Rows.Remove(dr1);
            }
            // The new row is added after any old matches are removed, leaving one row per key and
            // type written by this method.
            dr = obj.DTKEYVALUE.NewRow();
            dr["KEY"] = Key.ToUpper();
            dr["VALUE"] = Value;
            dr["TYPE"] = Type;
            obj.DTKEYVALUE.Rows.Add(dr);
            return obj.DTKEYVALUE;
        }
        #endregion
    }
}
