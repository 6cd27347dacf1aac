/*
 * Builds and reconciles a per-casting table that sets planned against actual quantities for
 * pouring entries. FillUp_PlanningRecord matches each production batch row to plan rows by casting
 * id. It spreads the batch's OK quantity across those plan rows and sets the date and quantity
 * mismatch flags. CheckForCasting_Plan and the branch for an empty plan table append unplanned
 * rows that follow the column set from AddColumnInDtReasonMaster. Reset_Reason_Master reloads plan
 * rows through the data provider and carries earlier Result and MyReasonId values over by PlanId,
 * while ManagePlanningWiseReason picks one of these paths from the request flags.
 */
using CommonUtilities;
using DAL;
using DAL.DataProviders.ProductionModule;
using DAL.Models.Request;
using synoNor.Common;
using synoNor.Common.Helper;
using synoNor.Common.Models;
using synoNor.Repository;
using synoNor.Servicie.Interface;
using Reports;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace synoNor.Servicie.Concrete
{
    public partial class PouringServiceAsync : ServiceBase, IPouringServiceAsync
    {
        /// <summary>
        /// When obj.DTREASONMASTER already has rows, it is edited in place, so the caller's table
        /// object holds the updated and appended rows as well as the returned reference. With plan
        /// rows present, each batch row updates every plan row of the same casting, or appends an
        /// unplanned row when none matches. With no plan rows, every batch row becomes a new
        /// unplanned row. An empty batch table leaves the reason table as it was.
        /// </summary>
        public async Task<DataTable> FillUp_PlanningRecord(PouringRequestContext obj)
        {
            var dtReasonMaster = (obj.DTREASONMASTER != null) ? obj.DTREASONMASTER : new DataTable();
            var dgvbatch = (obj.DTBATCH != null) ? obj.DTBATCH : new DataTable();

            // Plan rows present means each batch row is reconciled against them; otherwise the
            // else branch turns every batch row into an unplanned row.
            if (dtReasonMaster != null && dtReasonMaster.Rows.Count > 0)
            {
                if (dgvbatch != null && dgvbatch.Rows.Count > 0)
                {
                    for (int gdRow = 0; gdRow < dgvbatch.Rows.Count; gdRow++)
                    {
                        // A null OkQnty counts as "0". kQty keeps the text for the compare with
                        // the summed plan quantity, and TotalMoldQty is the integer pool handed
                        // out across this casting's plan rows. A non-numeric OkQnty makes
                        // Convert.ToInt32 throw.
                        string Cvt = "0";
                        if (dgvbatch.Rows[gdRow]["OkQnty"] != DBNull.Value)
                            Cvt = dgvbatch.Rows[gdRow]["OkQnty"].ToString();
                        string kQty = Cvt;
                        int TotalMoldQty = Convert.ToInt32(Cvt);
                        // A null CastingID falls back to the empty-Guid text, so such a batch row
                        // only matches plan rows whose CastingId text is the empty Guid.
                        string Csstid = Guid.Empty.ToString();
                        if (dgvbatch.Rows[gdRow]["CastingID"] != DBNull.Value)
                            Csstid = dgvbatch.Rows[gdRow]["CastingID"].ToString();
                        string TCsstid = Csstid;
                        bool CastingExistInPlan = false;

                        // Every plan row with this casting id is visited, and all of them share
                        // TotalMoldQty in table order, so earlier rows draw from the pool before
                        // later ones. Ids are compared as lower-cased text, which works whether
                        // the column holds Guid or string values.
                        for (int row = 0; row < dtReasonMaster.Rows.Count; row++)
                        {
                            var MCssid = dtReasonMaster.Rows[row]["CastingId"].ToString();

                            if (TCsstid.ToLower() == MCssid.ToLower())
                            {
                                CastingExistInPlan = true;

                                // The actual quantities, MyReasonId and NotMatchedQty are reset
                                // before they are recomputed, so values from an earlier pass are
                                // not kept; clearing MyReasonId drops any reason already set on
                                // the row.
                                dtReasonMaster.Rows[row]["ActualDate"] = obj.Productiondate.ToString("dd MMM yyyy");
                                string PPlnQty = dtReasonMaster.Rows[row]["PlanQty"].ToString().Trim();
                                if (string.IsNullOrEmpty(PPlnQty)) PPlnQty = "0";
                                dtReasonMaster.Rows[row]["ActualQty"] = 0;
                                dtReasonMaster.Rows[row]["ActualMoldQty"] = 0;
                                dtReasonMaster.Rows[row]["MyReasonId"] = "";
                                dtReasonMaster.Rows[row]["NotMatchedQty"] = 0;

                                // Dates are compared as "dd MMM yyyy" text, so the flag becomes 1
                                // whenever PlanDate is stored in another format or with a time
                                // part, even for the same day.
                                if (obj.Productiondate.ToString("dd MMM yyyy") != dtReasonMaster.Rows[row]["PlanDate"].ToString())
                                    dtReasonMaster.Rows[row]["NotMatchedDate"] = 1;
                                else
                                    dtReasonMaster.Rows[row]["NotMatchedDate"] = 0;

                                // The clone retypes CastingId and PlanQty to string so that
                                // Field<string> can read them when the source columns are Guid and
                                // int; ImportRow converts each value to the new column type.
                                DataTable dtCloned = dtReasonMaster.Clone();
                                dtCloned.Columns["CastingId"].DataType = typeof(string);
                                dtCloned.Columns["PlanQty"].DataType = typeof(string);
                                foreach (DataRow row1 in dtReasonMaster.Rows)
                                {
                                    dtCloned.ImportRow(row1);
                                }
                                // Filtering on this batch's casting collects every plan row for
                                // it, including the row being updated, so the sum below covers the
                                // casting's whole plan.
                                var filteredRows = dtCloned.AsEnumerable().Where(x => x.Field<string>("CastingId").ToLower() == TCsstid.ToLower());

                                // CopyToDataTable throws on an empty sequence, hence the empty
                                // clone when nothing matches.
                                DataTable dtFiltered = filteredRows.Any() ? filteredRows.CopyToDataTable() : dtCloned.Clone();

                                // A blank PlanQty counts as 0. Example: plan rows of 4 and 5 for
                                // one casting give totalPlanQty 9; with OkQnty "10" the text
                                // compare "10" != "9" sets NotMatchedQty to 1 on each of those
                                // rows.
                                int totalPlanQty = dtFiltered.AsEnumerable().Sum(x => string.IsNullOrEmpty(x.Field<string>("PlanQty")) ? 0 : Convert.ToInt32(x.Field<string>("PlanQty")));
                                if (kQty != totalPlanQty.ToString())
                                    dtReasonMaster.Rows[row]["NotMatchedQty"] = 1;
                                else
                                    dtReasonMaster.Rows[row]["NotMatchedQty"] = 0;

                                string OldQty = dtReasonMaster.Rows[row]["OldActualQty"].ToString().Trim();
                                if (string.IsNullOrEmpty(OldQty)) OldQty = "0";

                                string TpActlmldQty = dtReasonMaster.Rows[row]["ActualMoldQty"].ToString().Trim();
                                if (string.IsNullOrEmpty(TpActlmldQty)) TpActlmldQty = "0";
                                // When the batch quantity equals the plan total, each plan row's
                                // actual and actual mold quantities are simply its own PlanQty.
                                if (kQty == totalPlanQty.ToString())
                                {
                                    dtReasonMaster.Rows[row]["ActualQty"] = dtReasonMaster.Rows[row]["PlanQty"].ToString();
                                    dtReasonMaster.Rows[row]["ActualMoldQty"] = dtReasonMaster.Rows[row]["PlanQty"].ToString();
                                }
                                else
                                {
                                    // Otherwise the pool is spread across the rows. Example with
                                    // OkQnty 10 and plan rows A (4) then B (5): A matches its
                                    // PlanId at i=0, takes 4 and leaves 6; B does not match at
                                    // i=0, then reaches i=1, the last position, and takes the 6.
                                    // With a single plan row, i=0 is already last, so that row
                                    // gets the whole OkQnty.
                                    for (int i = 0; i < dtFiltered.Rows.Count; i++)
                                    {
                                        // The last filtered row is checked before the PlanId
                                        // match. Whichever plan row reaches it therefore receives
                                        // the full remaining TotalMoldQty, which may be larger
                                        // than its PlanQty.
                                        if (i + 1 == dtFiltered.Rows.Count)
                                        {
                                            dtReasonMaster.Rows[row]["ActualQty"] = TotalMoldQty;
                                            dtReasonMaster.Rows[row]["ActualMoldQty"] = TotalMoldQty;
                                            TotalMoldQty = 0;
                                            break;
                                        }

                                        var PlanningPlanId = dtFiltered.Rows[i]["PlanId"].ToString();

                                        if (dtReasonMaster.Rows[row]["PlanId"].ToString() == PlanningPlanId)
                                        {
                                            var strPlanQty = dtReasonMaster.Rows[row]["PlanQty"].ToString();
                                            // A row planned for more than the remainder gets the
                                            // remainder, which is then used up.
                                            if (Convert.ToInt32(strPlanQty) > TotalMoldQty)
                                            {
                                                dtReasonMaster.Rows[row]["ActualQty"] = TotalMoldQty;
                                                dtReasonMaster.Rows[row]["ActualMoldQty"] = TotalMoldQty;
                                                TotalMoldQty = 0;
                                                break;
                                            }
                                            else
                                            {
                                                dtReasonMaster.Rows[row]["ActualQty"] = dtReasonMaster.Rows[row]["PlanQty"].ToString();
                                                dtReasonMaster.Rows[row]["ActualMoldQty"] = dtReasonMaster.Rows[row]["PlanQty"].ToString();
                                                // Subtracting this row's PlanQty leaves the right
                                                // remainder for the next plan row of the same
                                                // casting; the break ends the search once the
                                                // current row is filled.
                                                TotalMoldQty = TotalMoldQty - Convert.ToInt32(dtReasonMaster.Rows[row]["PlanQty"].ToString());
                                                break;
                                            }
                                        }
                                    }
                                }
                                // Cavity is zeroed only when obj.ISFIRSTTIME is set, while
                                // GridCavity is created if missing and always reset to "0" on
                                // matched rows.
                                if (obj.ISFIRSTTIME)
                                    dtReasonMaster.Rows[row]["Cavity"] = "0";

                                if (!dtReasonMaster.Columns.Contains("GridCavity"))
                                    dtReasonMaster.Columns.Add("GridCavity");
                                dtReasonMaster.Rows[row]["GridCavity"] = "0";
                            }
                        }
                        // No plan row had this casting, so the batch row is appended as an
                        // unplanned entry with PlanQty 0, NotMatchedQty 1 and the batch OK
                        // quantity as actual, old actual and actual mold quantity. The Field<Guid>
                        // read requires CastingId to be a Guid-typed column.
                        if (!CastingExistInPlan)
                        {
                            var existingRows = dtReasonMaster.AsEnumerable()
                                           .Where(x => x.Field<Guid>("CastingId").ToString().ToLower() == TCsstid.ToLower());

                            if (!existingRows.Any())
                            {
                                if (!dtReasonMaster.Columns.Contains("GridCavity"))
                                    dtReasonMaster.Columns.Add("GridCavity");

                                DataRow dr = dtReasonMaster.NewRow();
                                dr["CastingCode"] = dgvbatch.Rows[gdRow]["CastingCode"] != DBNull.Value ? dgvbatch.Rows[gdRow]["CastingCode"].ToString() : "";
                                dr["CastingName"] = dgvbatch.Rows[gdRow]["CastingName"] != DBNull.Value ? dgvbatch.Rows[gdRow]["CastingName"].ToString() : "";
                                // MELTDATE goes through Convert.ToDateTime, so it must be a date
                                // string that the current culture accepts; a blank value leaves
                                // PlanDate empty.
                                if (!string.IsNullOrEmpty(obj.MELTDATE))
                                    dr["PlanDate"] = Convert.ToDateTime(obj.MELTDATE).ToString("dd MMM yyyy");
                                else dr["PlanDate"] = "";
                                dr["ActualDate"] = obj.Productiondate.ToString("dd MMM yyyy");
                                dr["PlanQty"] = 0;
                                dr["ActualQty"] = dgvbatch.Rows[gdRow]["OkQnty"] != DBNull.Value ? dgvbatch.Rows[gdRow]["OkQnty"].ToString() : "0";
                                dr["CastingId"] = TCsstid;
                                dr["PatternId"] = dgvbatch.Rows[gdRow]["PatternId"] == DBNull.Value ? Guid.Empty.ToString() : dgvbatch.Rows[gdRow]["PatternId"].ToString();
                                dr["PlanMasterID"] = obj.PlanMasterID;
                                dr["Result"] = 0;
                                dr["MyReasonId"] = "";
                                dr["NotMatchedDate"] = 0;
                                dr["NotMatchedQty"] = 1;
                                dr["OldActualQty"] = dgvbatch.Rows[gdRow]["OkQnty"] != DBNull.Value ? dgvbatch.Rows[gdRow]["OkQnty"].ToString() : "0";
                                dr["Cavity"] = 0;
                                dr["ReqMoldQty"] = 0;
                                dr["ActualMoldQty"] = dgvbatch.Rows[gdRow]["OkQnty"] != DBNull.Value ? dgvbatch.Rows[gdRow]["OkQnty"].ToString() : "0";
                                dr["PlanId"] = Guid.Empty;
                                dr["GridCavity"] = 0;
                                dr["OrderNo"] = "";

                                dtReasonMaster.Rows.Add(dr);
                            }
                        }
                    }
                }
            }
            else
            {
                // With no plan rows, every batch row becomes an unplanned row. Unlike the branch
                // above, NotMatchedDate is "1", and null batch cells other than OkQnty are written
                // as empty text instead of being given defaults.
                if (dgvbatch != null && dgvbatch.Rows.Count > 0)
                {
                    for (int gdRow = 0; gdRow < dgvbatch.Rows.Count; gdRow++)
                    {
                        string Cvt = "0";
                        if (dgvbatch.Rows[gdRow]["OkQnty"] != DBNull.Value)
                            Cvt = dgvbatch.Rows[gdRow]["OkQnty"].ToString();
                        string Csstid = Guid.Empty.ToString();
                        Csstid = dgvbatch.Rows[gdRow]["CastingID"].ToString();
                        string TCsstid = Guid.Empty.ToString();
                        TCsstid = Csstid;
                        bool CastingExistInPlan = false;
                        if (!CastingExistInPlan)
                        {
                            // AddColumnInDtReasonMaster is called once, on the first batch row,
                            // and the table it returns then collects every later row.
                            if (gdRow == 0)
                                dtReasonMaster = AddColumnInDtReasonMaster(obj);
                            if (!dtReasonMaster.Columns.Contains("GridCavity"))
                                dtReasonMaster.Columns.Add("GridCavity");
                            DataRow dr = dtReasonMaster.NewRow();
                            dr["CastingCode"] = dgvbatch.Rows[gdRow]["CastingCode"].ToString();
                            dr["CastingName"] = dgvbatch.Rows[gdRow]["CastingName"].ToString();
                            if (!string.IsNullOrEmpty(obj.MELTDATE))
                                dr["PlanDate"] = Convert.ToDateTime(obj.MELTDATE).ToString("dd MMM yyyy");
                            else dr["PlanDate"] = "";
                            dr["ActualDate"] = obj.Productiondate.ToString("dd MMM yyyy");
                            dr["PlanQty"] = "0";
                            dr["ActualQty"] = Cvt;
                            dr["CastingId"] = TCsstid;
                            dr["PatternId"] = dgvbatch.Rows[gdRow]["PatternId"].ToString();
                            dr["PlanMasterID"] = obj.PlanMasterID;
                            dr["Result"] = 0;
                            dr["MyReasonId"] = "";
                            dr["NotMatchedDate"] = "1";
                            dr["NotMatchedQty"] = "1";
                            dr["OldActualQty"] = dgvbatch.Rows[gdRow]["OkQnty"].ToString();
                            dr["Cavity"] = "0";
                            dr["ReqMoldQty"] = "0";
                            dr["ActualMoldQty"] = dgvbatch.Rows[gdRow]["OkQnty"].ToString();
                            dr["PlanId"] = Guid.Empty;
                            dr["GridCavity"] = "0";
                            dr["OrderNo"] = "";
                            dtReasonMaster.Rows.Add(dr);
                        }
                    }
                }
            }
            return dtReasonMaster;
        }

        /// <summary>
        /// Returns the same table as FillUp_PlanningRecord, turned into one dictionary per row for
        /// the caller.
        /// </summary>
        public async Task<IEnumerable<Object>> FillUpPlanningRecordAsync(PouringRequestContext obj)
        {
            DataTable dtReasonMaster = await FillUp_PlanningRecord(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dtReasonMaster);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Appends an unplanned reason row for every batch casting that the plan table lacks, and
        /// reports the outcome as a DataSet flattened into a list. When a message is raised, the
        /// set holds an error table and RESULT "true"; otherwise it holds the REASONMASTER table
        /// and RESULT "false". When obj.DTREASONMASTER already has rows, the rows are added to that
        /// same table. ManagePlanningWiseReason relies on this, since it discards this method's
        /// return value before calling FillUp_PlanningRecord.
        /// </summary>
        public async Task<IEnumerable<Object>> CheckForCasting_Plan(PouringRequestContext obj)
        {
            DataTable dtReasonMaster = (obj.DTREASONMASTER != null) ? obj.DTREASONMASTER : new DataTable();
            DataTable dgvbatch = (obj.DTBATCH != null) ? obj.DTBATCH : new DataTable();
            DataSet dsResult = new DataSet();


            // With ISSHOWMESSAGE set, an empty plan table stops here before any row is added;
            // without it, the table is built from the batch alone.
            if (obj.ISSHOWMESSAGE && (dtReasonMaster == null || dtReasonMaster.Rows.Count == 0))
            {
                obj.DTERROR = AddErrorData(obj, "Planning record not found.");
                obj.DTKEYVALUE = AddKeyValue(obj, "RESULT", "", "true");

                dsResult.Tables.Add(obj.DTERROR);
                dsResult.Tables.Add(obj.DTKEYVALUE);
                List<Object> response1 = GlobleFunctionsHelper.ConvertDataSetToDynamicList(dsResult);
                return await Task.FromResult(response1);
            }
            if (dgvbatch != null && dgvbatch.Rows.Count > 0)
            {
                int gdRow = 0;
                while (gdRow < dgvbatch.Rows.Count)
                {
                    string Csstid = Guid.Empty.ToString();
                    if (dgvbatch.Rows[gdRow]["CastingID"] != DBNull.Value) Csstid = dgvbatch.Rows[gdRow]["CastingID"].ToString();

                    string TCsstid = Csstid;
                    // Castings already present, compared as lower-cased text, are skipped. This
                    // also keeps a casting that appears in several batch rows from being added
                    // twice.
                    if (dtReasonMaster == null || dtReasonMaster.AsEnumerable().Where(x => x["CastingId"].ToString().ToLower() == TCsstid.ToString().ToLower()).Count() == 0)
                    {
                        // An empty table is swapped for the AddColumnInDtReasonMaster schema
                        // before its first row; after that the table has rows and is reused.
                        if (dtReasonMaster == null || dtReasonMaster.Rows.Count == 0)
                            dtReasonMaster = AddColumnInDtReasonMaster(obj);
                        if (!dtReasonMaster.Columns.Contains("GridCavity"))
                            dtReasonMaster.Columns.Add("GridCavity");

                        DataRow dr = dtReasonMaster.NewRow();
                        dr["CastingCode"] = dgvbatch.Rows[gdRow]["CastingCode"] != DBNull.Value ? dgvbatch.Rows[gdRow]["CastingCode"].ToString() : "";
                        dr["CastingName"] = dgvbatch.Rows[gdRow]["CastingName"] != DBNull.Value ? dgvbatch.Rows[gdRow]["CastingName"].ToString() : "";
                        if (!string.IsNullOrEmpty(obj.MELTDATE))
                            dr["PlanDate"] = Convert.ToDateTime(obj.MELTDATE).ToString("dd MMM yyyy");
                        else dr["PlanDate"] = "";
                        dr["ActualDate"] = obj.Productiondate.ToString("dd MMM yyyy");
                        dr["PlanQty"] = 0;
                        dr["ActualQty"] = dgvbatch.Rows[gdRow]["OkQnty"] != DBNull.Value ? dgvbatch.Rows[gdRow]["OkQnty"].ToString() : "0";
                        dr["CastingId"] = TCsstid;
                        dr["PatternId"] = dgvbatch.Rows[gdRow]["PatternId"] == DBNull.Value ? Guid.Empty.ToString() : dgvbatch.Rows[gdRow]["PatternId"].ToString();
                        dr["PlanMasterID"] = obj.PlanMasterID;
                        dr["Result"] = 0;
                        dr["MyReasonId"] = "";
                        dr["NotMatchedDate"] = 0;
                        dr["NotMatchedQty"] = 1;
                        dr["OldActualQty"] = dgvbatch.Rows[gdRow]["OkQnty"] != DBNull.Value ? dgvbatch.Rows[gdRow]["OkQnty"].ToString() : "0";
                        dr["Cavity"] = 0;
                        dr["ReqMoldQty"] = 0;
                        dr["ActualMoldQty"] = dgvbatch.Rows[gdRow]["OkQnty"] != DBNull.Value ? dgvbatch.Rows[gdRow]["OkQnty"].ToString() : "0";
                        dr["PlanId"] = Guid.Empty;
                        dr["GridCavity"] = 0;
                        dr["OrderNo"] = "";

                        dtReasonMaster.Rows.Add(dr);

                    }
                    gdRow++;
                }
                // The table is named REASONMASTER and added only when batch rows exist.
                dtReasonMaster.TableName = "REASONMASTER";
                dsResult.Tables.Add(dtReasonMaster);
            }
            else
            {
                // Without ISSHOWMESSAGE, an empty batch is not an error and falls through to the
                // RESULT "false" reply, with no reason table in the set.
                if (obj.ISSHOWMESSAGE)
                {
                    obj.DTERROR = AddErrorData(obj, "Enter at least one production entry.");
                    obj.DTKEYVALUE = AddKeyValue(obj, "RESULT", "", "true");

                    dsResult.Tables.Add(obj.DTERROR);
                    dsResult.Tables.Add(obj.DTKEYVALUE);
                    List<Object> response1 = GlobleFunctionsHelper.ConvertDataSetToDynamicList(dsResult);
                    return await Task.FromResult(response1);
                }
            }
            // Reached after a normal pass; here RESULT "false" is never paired with an error
            // table.
            obj.DTKEYVALUE = AddKeyValue(obj, "RESULT", "", "false");
            dsResult.Tables.Add(obj.DTKEYVALUE);

            List<Object> response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(dsResult);
            return await Task.FromResult(response);
           
        }

        /// <summary>
        /// Returns obj.DTREASONMASTER unchanged when IsNullOrEmpty is false for it. Otherwise it
        /// returns a new table with twenty columns, where PlanQty, ActualQty and Result are int,
        /// CastingId is Guid and the rest take the default string type. The new table is not stored
        /// back on obj. Every row builder in this class assigns these same columns, GridCavity
        /// included, so a column removed here must also be removed from their assignments.
        /// </summary>
        public DataTable AddColumnInDtReasonMaster(PouringRequestContext obj)
        {
            DataTable dtReasonMaster = (obj.DTREASONMASTER != null) ? obj.DTREASONMASTER : new DataTable();

            if (dtReasonMaster.IsNullOrEmpty())
            {
                dtReasonMaster = new DataTable();
                dtReasonMaster.Columns.Add("CastingCode");
                dtReasonMaster.Columns.Add("CastingName");
                dtReasonMaster.Columns.Add("PlanDate");
                dtReasonMaster.Columns.Add("ActualDate");
                dtReasonMaster.Columns.Add("PlanQty", typeof(int));
                dtReasonMaster.Columns.Add("ActualQty", typeof(int));
                dtReasonMaster.Columns.Add("CastingId", typeof(Guid));
                dtReasonMaster.Columns.Add("PatternId");
                dtReasonMaster.Columns.Add("PlanMasterID");
                dtReasonMaster.Columns.Add("Result", typeof(int));
                dtReasonMaster.Columns.Add("MyReasonId");
                dtReasonMaster.Columns.Add("NotMatchedDate");
                dtReasonMaster.Columns.Add("NotMatchedQty");
                dtReasonMaster.Columns.Add("OldActualQty");
                dtReasonMaster.Columns.Add("Cavity");
                dtReasonMaster.Columns.Add("ReqMoldQty");
                dtReasonMaster.Columns.Add("ActualMoldQty");
                dtReasonMaster.Columns.Add("PlanId");
                dtReasonMaster.Columns.Add("GridCavity");
                dtReasonMaster.Columns.Add("OrderNo");
            }
            return dtReasonMaster;
        }

        /// <summary>
        /// Returns the flattened form of the table from AddColumnInDtReasonMaster.
        /// </summary>
        public async Task<IEnumerable<Object>> AddColumnInDtReasonMasterAsync(PouringRequestContext obj)
        {
            DataTable dtReasonMaster = AddColumnInDtReasonMaster(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dtReasonMaster);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Reloads the plan rows through the pouring data provider and keeps the earlier table's
        /// Result and MyReasonId by matching PlanId, so a reordered plan still gets the right
        /// values. When PlanMasterID is 0 or negative, the returned table is empty and the earlier
        /// values are dropped. obj.DTREASONMASTER is only read, but obj.PrintOrderNo is set from
        /// the page configuration before the fetch.
        /// </summary>
        public async Task<DataTable> Reset_Reason_Master(PouringRequestContext obj)
        {
            DataTable dtReasonMaster = (obj.DTREASONMASTER != null) ? obj.DTREASONMASTER : new DataTable();
            // The copy keeps the old rows after dtReasonMaster is pointed at the fetched table.
            DataTable OldReasonData = dtReasonMaster.Copy();
            PageConfiguration PAGECONFIG = _commonService.GetPageConfiguration(obj.EntityId);
            dtReasonMaster = new DataTable();
            if (obj.PlanMasterID > 0)
            {
                obj.PrintOrderNo = PAGECONFIG.PrintOrderNo;
                DataTable dtPlanningRecord = await _PouringDataProvider.FetchPlanningRecordPouringAsync(obj);
                dtReasonMaster = dtPlanningRecord.Copy();
            }
            if (!dtReasonMaster.IsNullOrEmpty() && !OldReasonData.IsNullOrEmpty())
            {
                DataTable dtCloned = OldReasonData.Clone();
                // PlanId is retyped to string in the clone, and the lookup below compares it as
                // text, ignoring case, against each fetched row's PlanId.
                dtCloned.Columns["PlanId"].DataType = typeof(string);
                foreach (DataRow row in OldReasonData.Rows)
                {
                    dtCloned.ImportRow(row);
                }
                // A copied table keeps each column's ReadOnly flag, so the flags are cleared
                // before Result and MyReasonId are written back.
                foreach (DataColumn dc in dtReasonMaster.Columns)
                {
                    dc.ReadOnly = false;
                }
                for (int i = 0; i < dtReasonMaster.Rows.Count; i++)
                {
                    string NewPlanId = Convert.ToString(dtReasonMaster.Rows[i]["PlanId"]);
                    var responseData = dtCloned.AsEnumerable().Where(x => string.Equals(x["PlanId"].ToString(), NewPlanId, StringComparison.OrdinalIgnoreCase));

                    if (responseData.Any())
                    {
                        //If sequence is changed then it will bring according to new sequence
                        DataTable responseTable = responseData.CopyToDataTable();
                        // Only the first old row with this PlanId is used. Example: the old table
                        // has PlanId P at position 3 and the fetched table has P at position 1, so
                        // position 1 receives position 3's Result and MyReasonId. Fetched rows
                        // with no match keep their loaded values.
                        dtReasonMaster.Rows[i]["Result"] = responseTable.Rows[0]["Result"];
                        dtReasonMaster.Rows[i]["MyReasonId"] = responseTable.Rows[0]["MyReasonId"];
                    }
                }
            }
            return dtReasonMaster;
        }


        public async Task<IEnumerable<Object>> ResetReasonMasterAsync(PouringRequestContext obj)
        {
            DataTable dtReasonMaster = await Reset_Reason_Master(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dtReasonMaster);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Returns the pattern-wise mold rows for obj.BatchId. When BatchId is 0 or negative, the
        /// provider is not called and the list comes from an empty table. Provider exceptions
        /// propagate unchanged.
        /// </summary>
        public async Task<IEnumerable<Object>> BindMoldDataAsPlanning(PouringRequestContext obj)
        {

            try
            {
                DataTable dtMold = new DataTable();

                if (obj.BatchId > 0)
                {
                    dtMold = _ProductionDataProvider.GetPatternWiseMold(obj.BatchId, Guid.Empty, Guid.Empty, obj.EntityId, 0, 1, obj.PlantId);
                }

                List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dtMold);
                return await Task.FromResult(response);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Does its work only when both the PLANV2 application setting and the page's MeltPouring
        /// setting are on; otherwise the incoming reason table is returned as it came in. ISFROM 1
        /// reloads plan rows through Reset_Reason_Master, and any other value rebuilds the actual
        /// quantities from the batch. Insert and edit modes follow the same steps, except that edit
        /// first points BatchId at EditBatchID.
        /// </summary>
        public async Task<IEnumerable<Object>> ManagePlanningWiseReason(PouringRequestContext obj)
        {
            ApplicationConfiguration applicationConfiguration = _commonService.GetAppConfiguration();
            PageConfiguration pageConfiguration = _commonService.GetPageConfiguration(obj.EntityId);
            DataTable dtReasonMaster = obj.DTREASONMASTER != null ? obj.DTREASONMASTER : new DataTable();

            if (applicationConfiguration.PLANV2 && pageConfiguration.MeltPouring)
            {
                if (obj.ISINSERTMODE)
                {
                    if (obj.ISFROM == 1)
                    {
                        dtReasonMaster = await Reset_Reason_Master(obj);
                    }
                    else
                    {
                        // Only the exact text "According to Plan" runs CheckForCasting_Plan first.
                        // Its returned list is discarded, so only its changes to obj carry over
                        // into FillUp_PlanningRecord.
                        if (obj.ACCORDINGTOPLAN == "According to Plan")
                        {
                            await CheckForCasting_Plan(obj);
                        }
                        dtReasonMaster = await FillUp_PlanningRecord(obj);
                        // Check_Diff receives a copy, so the list returned below is built from
                        // dtReasonMaster, a separate table from the one on obj, and Check_Diff's
                        // own result is discarded.
                        obj.DTREASONMASTER = dtReasonMaster.Copy();
                        await Check_Diff(obj);
                    }
                }
                else
                {
                    if (obj.ISFROM == 1)
                    {
                        // BatchId on obj is left holding EditBatchID after this call.
                        obj.BatchId = obj.EditBatchID;
                        dtReasonMaster = await Reset_Reason_Master(obj);
                    }
                    else
                    {
                        if (obj.ACCORDINGTOPLAN == "According to Plan")
                        {
                            await CheckForCasting_Plan(obj);
                        }
                        dtReasonMaster = await FillUp_PlanningRecord(obj);
                        obj.DTREASONMASTER = dtReasonMaster.Copy();
                        await Check_Diff(obj);
                    }
                }
            }

            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dtReasonMaster);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Sets PouredQty_Pln in place on each row of obj.DTITEMINVENTORYPLN from that row's cavity
        /// records. The value is the ceiling of the smallest non-zero PlanQty divided by that
        /// record's Cavity. Rows with no cavity records or no non-zero PlanQty keep their existing
        /// value.
        /// </summary>
        public async Task<IEnumerable<Object>> ManagePourQuantityAsPerPlan(PouringRequestContext obj)
        {
            DataTable dtItemEntry = obj.DTITEMINVENTORYPLN != null ? obj.DTITEMINVENTORYPLN : new DataTable();

            if (dtItemEntry != null && dtItemEntry.Rows.Count > 0)
            {
                for (int i = 0; i < dtItemEntry.Rows.Count; i++)
                {
                    // MoldTypeId_Pln must parse as a Guid or Guid.Parse throws. A blank or
                    // empty-Guid MoldCastingID_Pln leaves TmpCastingID as Guid.Empty, and any
                    // other text must also parse.
                    string dgvMoldTypeId = Convert.ToString(dtItemEntry.Rows[i]["MoldTypeId_Pln"]);
                    Guid MoldTypeId = Guid.Parse(dgvMoldTypeId);
                    Guid TmpCastingID = Guid.Empty;
                    if (!string.IsNullOrEmpty(Convert.ToString(dtItemEntry.Rows[i]["MoldCastingID_Pln"])) && Guid.Parse(dtItemEntry.Rows[i]["MoldCastingID_Pln"].ToString()) != Guid.Empty)
                        TmpCastingID = Guid.Parse(dtItemEntry.Rows[i]["MoldCastingID_Pln"].ToString());


                    // The per-row ids reach GetCavityRecord_Pln through obj, so they are
                    // overwritten on each iteration and hold the last row's values afterwards.
                    obj.MoldTypeId = MoldTypeId;
                    obj.CastingId = TmpCastingID;


                    DataTable dtCavity = GetCavityRecord_Pln(obj);

                    if (!dtCavity.IsNullOrEmpty())
                    {
                        // The clone types PlanQty, AvailableCavity and Cavity as int so that the
                        // Field<int> reads below can work; ImportRow converts the original values
                        // into these columns.
                        DataTable dtCloned1 = dtCavity.Clone();
                        dtCloned1.Columns["PlanQty"].DataType = typeof(int);
                        dtCloned1.Columns["AvailableCavity"].DataType = typeof(int);
                        dtCloned1.Columns["Cavity"].DataType = typeof(int);

                        foreach (DataRow row in dtCavity.Rows)
                        {
                            dtCloned1.ImportRow(row);
                        }

                        // Picks the cavity record with the smallest non-zero PlanQty. When every
                        // record has PlanQty 0, drfiltered is null and this item row is skipped.
                        var drfiltered = dtCloned1.AsEnumerable().Where(x => x.Field<int>("PlanQty") != 0).OrderBy(t => t.Field<int>("PlanQty")).FirstOrDefault();

                        if (drfiltered != null && !string.IsNullOrEmpty(Convert.ToString(drfiltered.Field<int>("Cavity"))))
                        {
                            int MinPlanQty = drfiltered.Field<int>("PlanQty");
                            int AvailableCavity = drfiltered.Field<int>("AvailableCavity");
                            int CastingMoldCavity = drfiltered.Field<int>("Cavity");

                            // The poured quantity is PlanQty divided by the cavity count, rounded
                            // up: PlanQty 10 with Cavity 4 gives 2.5, stored as 3. When
                            // AvailableCavity is below PlanQty, the field is set to empty text
                            // instead.
                            if (AvailableCavity >= MinPlanQty)
                                dtItemEntry.Rows[i]["PouredQty_Pln"] = Math.Ceiling(Convert.ToDecimal(MinPlanQty) / Convert.ToDecimal(CastingMoldCavity));
                            else dtItemEntry.Rows[i]["PouredQty_Pln"] = "";
                        }
                    }
                }
            }

            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dtItemEntry);
            return await Task.FromResult(response);
        }
    }
}
