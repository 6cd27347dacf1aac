/*
 * Exposes planning queries and planning-reason maintenance by forwarding each request context to
 * the planning data provider. It then either reshapes the returned DataTable or DataSet into a
 * list of objects or passes an int result straight through. Some provider calls are synchronous
 * and their results are wrapped in completed tasks, while others are awaited.
 * CheckPlanningDifferences alone works on data in memory: it flags, row by row, whether the
 * planned and actual dates and quantities in the request's table differ, and returns that table in
 * the same list shape.
 */
using AutoMapper;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using Dal.Models.Request;
using DAL;
using DAL.Models;
using DAL.Models.Request;
using synoNor.Servicie.Interface;
using synoNor.Common.Models.Request;

namespace synoNor.Servicie.Concrete
{
    public class PlanningServiceAsync : ServiceBase, IPlanningServiceAsync
    {
        private IGenericQueryServiceAsync _QueryService;
        private PlanningDataProvider _planningDataProvider;

        public PlanningServiceAsync(IMapper mapper, IGenericQueryServiceAsync QueryService, PlanningDataProvider PlanningDataProvider) : base(mapper)
        {
            _QueryService = QueryService;
            _planningDataProvider = PlanningDataProvider;
        }

        public async Task<IEnumerable<object>> GetMoldSheetDataForDailyMoldPlan(PlanningRequestContext obj)
        {
            // A DataSet result goes through the DataSet converter, not the single-table one the
            // other list methods use.
            DataSet ds = _planningDataProvider.GetMoldSheetDataForDailyMoldPlan(obj);
            var response = Common.Helper.GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetSleeveAndRiserReqForDailyMoldPlan(PlanningRequestContext obj)
        {
            DataTable dt = _planningDataProvider.GetSleeveAndRiserReqForDailyMoldPlan(obj);
            var response = Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetMoldCorePlanningReportDetails(PlanningRequestContext obj)
        {
            DataTable dt = _planningDataProvider.GetMoldCorePlanningReportDetails(obj);
            var response = Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> DailyPlanningDetails(PlanningRequestContext obj)
        {
            DataSet ds = _planningDataProvider.DailyPlanningDetails(obj);
            var response = Common.Helper.GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }

        public async Task<int> CheckPlanningUsed(PlanningRequestContext obj)
        {
            // The provider's int is returned unchanged, and its meaning is set by the provider.
            return await _planningDataProvider.CheckPlanningUsed(obj);
        }

        public async Task<IEnumerable<object>> GetPlanningDetailAsync(PlanningRequestContext obj)
        {
            // This provider call is awaited, so the method finishes only after the provider's own
            // task does.
            DataTable dt = await _planningDataProvider.GetPlanningDetailAsync(obj);
            var response = Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> FetchProductionBatchno(PlanningRequestContext obj)
        {            
            DataTable dt = await _planningDataProvider.FetchProductionBatchno(obj);
            var response = Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> SearchPlanningReasons(PlanningRequestContext obj)
        {
            DataTable dt = await _planningDataProvider.SearchPlanningReasons(obj);
            var response = Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> CheckDuplicatePlanningReason(PlanningRequestContext obj)
        {
            DataTable dt = await _planningDataProvider.CheckDuplicatePlanningReason(obj);
            var response = Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<int> InsertPlanningReason(PlanningRequestContext obj)
        {
            // Insert, update and delete return the provider's int as is, with no check or mapping
            // here.
            return await _planningDataProvider.InsertPlanningReason(obj);
        }

        public async Task<int> UpdatePlanningReason(PlanningRequestContext obj)
        {
            return await _planningDataProvider.UpdatePlanningReason(obj);
        }

        public async Task<int> DeletePlanningReason(PlanningRequestContext obj)
        {
            return await _planningDataProvider.DeletePlanningReason(obj);
        }

        /// <summary>
        /// Adds NotMatchedDate and NotMatchedQty to each row of the caller's planning table as "0"
        /// or "1" strings and returns the whole table converted. A null table is replaced by an
        /// empty one, and empty tables skip the loop.
        /// </summary>
        public async Task<IEnumerable<object>> CheckPlanningDifferences(PlanningRequestContext obj)
        {
            // Any failure, such as a missing column, a null request or a quantity that is not an
            // integer, is rethrown with a message prefix and the original exception kept as inner.
            try
            {
                // obj.DTPLANNINGDETAILS is the planning details table
                DataTable dtPlanDtl = obj.DTPLANNINGDETAILS != null ? obj.DTPLANNINGDETAILS : new DataTable();
                
                // obj.PLAN_TYPE is the plan type (2 for plan type 2, 3 for plan type 3)
                int planType = obj.PLAN_TYPE;

                // Process planning differences
                if (dtPlanDtl != null && dtPlanDtl.Rows.Count > 0)
                {
                    // Ensure columns exist
                    if (!dtPlanDtl.Columns.Contains("NotMatchedDate"))
                        dtPlanDtl.Columns.Add("NotMatchedDate", typeof(string));
                    // The columns are added to the request's own table object, so the caller's
                    // DataTable is changed in place, not copied.
                    if (!dtPlanDtl.Columns.Contains("NotMatchedQty"))
                        dtPlanDtl.Columns.Add("NotMatchedQty", typeof(string));

                    for (int i = 0; i < dtPlanDtl.Rows.Count; i++)
                    {
                        // A DBNull cell gives an empty string here, so two empty dates compare
                        // equal. Dates are compared as text, not as date values.
                        string plnDt = dtPlanDtl.Rows[i]["PlanDate"]?.ToString() ?? string.Empty;
                        string actDt = dtPlanDtl.Rows[i]["ActualDate"]?.ToString() ?? string.Empty;
                        string plnQty = (dtPlanDtl.Rows[i]["PlanQty"]?.ToString() ?? "").Trim();
                        string actQty = (dtPlanDtl.Rows[i]["ActualQty"]?.ToString() ?? "").Trim();

                        // Coerce empty strings to "0"
                        if (string.IsNullOrEmpty(plnQty)) plnQty = "0";
                        // Without this, Convert.ToInt32 on an empty string would throw a
                        // FormatException. Whitespace-only values were already trimmed to empty
                        // above.
                        if (string.IsNullOrEmpty(actQty)) actQty = "0";

                        // Special handling for plan type 2: use ReqCore for PlanQty
                        if (planType == 2)
                        {
                            // For plan type 2, ReqCore replaces the planned quantity, and
                            // ActualQty is re-read with the same trimming and zero default, so the
                            // actual quantity is the same value as before.
                            string mActulQ = (dtPlanDtl.Rows[i]["ActualQty"]?.ToString() ?? "").Trim();
                            string mRqCore = (dtPlanDtl.Rows[i]["ReqCore"]?.ToString() ?? "").Trim();
                            if (string.IsNullOrEmpty(mActulQ)) mActulQ = "0";
                            if (string.IsNullOrEmpty(mRqCore)) mRqCore = "0";
                            plnQty = mRqCore;
                            actQty = mActulQ;
                        }

                        // Check if planned and actual are the same
                        if (plnDt == actDt && System.Convert.ToInt32(plnQty) == System.Convert.ToInt32(actQty))
                        {
                            // Example: both dates empty, PlanQty "10" and ActualQty " 10 " trim to
                            // equal integers, so both flags are "0".
                            dtPlanDtl.Rows[i]["NotMatchedDate"] = "0";
                            dtPlanDtl.Rows[i]["NotMatchedQty"] = "0";
                        }
                        else // Check both Date and Quantity
                        {
                            // Set defaults based on plan type
                            if (planType == 3)
                                dtPlanDtl.Rows[i]["NotMatchedDate"] = "1";  // Plan type 3: non-matching date by default
                            else
                                dtPlanDtl.Rows[i]["NotMatchedDate"] = "0";  // Other types: matching date by default

                            // Only plan type 3 can report a date mismatch. For other types the
                            // date flag starts at "0", and the later check can only set it to "0"
                            // again. So for type 2, with differing dates and quantities 5 and 5,
                            // both flags end as "0".
                            dtPlanDtl.Rows[i]["NotMatchedQty"] = "1";  // Qty non-matching by default

                            // If dates match, set date flag to 0
                            if (plnDt == actDt)
                            {
                                dtPlanDtl.Rows[i]["NotMatchedDate"] = "0";
                            }

                            // If quantities match, set qty flag to 0
                            if (System.Convert.ToInt32(plnQty) == System.Convert.ToInt32(actQty))
                            {
                                // Example for plan type 3: with differing dates, PlanQty "4" and
                                // ActualQty "4", NotMatchedDate stays "1" and NotMatchedQty
                                // becomes "0".
                                dtPlanDtl.Rows[i]["NotMatchedQty"] = "0";
                            }
                        }

                    }
                }

                // The table is converted whether or not any rows were processed, including the
                // empty table made for a null input.
                var response = Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dtPlanDtl);
                return await Task.FromResult(response);
            }
            catch (System.Exception ex)
            {
                throw new System.Exception($"Error checking planning differences: {ex.Message}", ex);
            }
        }
    }
}
