/*
 * Asynchronous contract for planning queries and planning-reason maintenance, where every member
 * takes one PlanningRequestContext. Query members return dynamic rows, while CheckPlanningUsed and
 * the insert, update and delete reason calls return an int.
 */
using Dal.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IPlanningServiceAsync
    {
        Task<IEnumerable<dynamic>> GetMoldSheetDataForDailyMoldPlan(PlanningRequestContext obj);
        Task<IEnumerable<dynamic>> GetSleeveAndRiserReqForDailyMoldPlan(PlanningRequestContext obj);
        Task<IEnumerable<dynamic>> GetMoldCorePlanningReportDetails(PlanningRequestContext obj);
        Task<IEnumerable<dynamic>> DailyPlanningDetails(PlanningRequestContext obj);
        Task<int> CheckPlanningUsed(PlanningRequestContext obj);
        Task<IEnumerable<dynamic>> GetPlanningDetailAsync(PlanningRequestContext obj);
        Task<IEnumerable<dynamic>> FetchProductionBatchno(PlanningRequestContext obj);
        Task<IEnumerable<dynamic>> SearchPlanningReasons(PlanningRequestContext obj);
        /// <summary>
        /// Returns rows, not a bool, so whether a duplicate exists has to be judged from the rows
        /// the caller receives.
        /// </summary>
        Task<IEnumerable<dynamic>> CheckDuplicatePlanningReason(PlanningRequestContext obj);
        Task<int> InsertPlanningReason(PlanningRequestContext obj);
        Task<int> UpdatePlanningReason(PlanningRequestContext obj);
        Task<int> DeletePlanningReason(PlanningRequestContext obj);
        Task<IEnumerable<dynamic>> CheckPlanningDifferences(PlanningRequestContext obj);
    }
}
