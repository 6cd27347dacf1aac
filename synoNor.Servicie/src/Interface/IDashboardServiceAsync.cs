/*
 * Declares asynchronous dashboard and chart queries, each taking its own request model.
 * IsPOPlantWiseUser returns typed SetIsPOPlantWiseUser rows. Four members return string-keyed
 * dictionaries with dynamic values, and the rest return IEnumerable<object>.
 */
using DAL.Models.Request;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IDashboardServiceAsync
    {
        Task<IEnumerable<SetIsPOPlantWiseUser>> IsPOPlantWiseUser(GetDashboardData getDashboardData);
        Task<IEnumerable<object>> GetCostingReportOptimise(CostingReportOptimiseRequestContext obj);
        /// <summary>
        /// GetSalesDashboardCount and its WithPara1, 2, 4, 5 and 6 variants all take the same
        /// GetSalesDashboardCount model, so one filled model can be passed to any of them. The
        /// contract itself does not say how the variants differ.
        /// </summary>
        Task<IEnumerable<object>> GetSalesDashboardCount(GetSalesDashboardCount getSalesDashboardCount);
        Task<IEnumerable<Dictionary<string, dynamic>>> GetDefectWisePareToChart(GetDefectWisePareToChart getDefectWisePareToChart);
        /// <summary>
        /// GetTotalSpprDashboardDetails, TotalSpprDashboard and TotalSpprDashboardItemDetails share
        /// one request model. The last one returns IEnumerable&lt;object&gt; rather than
        /// dictionaries.
        /// </summary>
        Task<IEnumerable<Dictionary<string, dynamic>>> GetTotalSpprDashboardDetails(GetTotalSpprDashboardDetails getTotalSpprDashboardDetails);
        Task<IEnumerable<Dictionary<string, dynamic>>> TotalSpprDashboard(GetTotalSpprDashboardDetails getTotalSpprDashboardDetails);
        Task<IEnumerable<Dictionary<string, dynamic>>> GetRejectionByReason(GetRejectionByReason getRejectionByReason);
        Task<IEnumerable<object>> GetDailyProductionChart(GetDailyProductionChart getDailyProductionChart);
        /// <summary>
        /// GetProductionDashboardCount and GetDailySalesChart each have a WithPara1 variant that
        /// takes the same model as the base call.
        /// </summary>
        Task<IEnumerable<object>> GetProductionDashboardCount(GetProductionDashboardCount getProductionDashboardCount);
        Task<IEnumerable<object>> GetProductionDashboardCountWithPara1(GetProductionDashboardCount getProductionDashboardCount);
        Task<IEnumerable<object>> GetSalesDashboardCountWithPara5(GetSalesDashboardCount getSalesDashboardCount);
        Task<IEnumerable<object>> GetSalesDashboardCountWithPara6(GetSalesDashboardCount getSalesDashboardCount);
        Task<IEnumerable<object>> GetSalesDashboardCountWithPara2(GetSalesDashboardCount getSalesDashboardCount);
        Task<IEnumerable<object>> GetSalesDashboardCountWithPara4(GetSalesDashboardCount getSalesDashboardCount);
        Task<IEnumerable<object>> GetSalesDashboardCountWithPara1(GetSalesDashboardCount getSalesDashboardCount);
        Task<IEnumerable<object>> GetDailySalesChart(GetDailySalesChart getDailySalesChart);
        Task<IEnumerable<object>> GetDailySalesChartWithPara1(GetDailySalesChart getDailySalesChart);
        Task<IEnumerable<object>> TotalSpprDashboardItemDetails(GetTotalSpprDashboardDetails getTotalSpprDashboardDetails);

    }
}
