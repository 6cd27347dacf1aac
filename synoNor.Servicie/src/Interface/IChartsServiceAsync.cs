/*
 * Declares the asynchronous chart and dashboard queries. Some members return typed rows. Others
 * return IEnumerable<Dictionary<string, object>>, where each row maps a column name to an untyped
 * value that callers must look up by key and cast. Most members take their filters as separate
 * arguments such as entity id, plant id and string dates. A few take a single request object
 * instead.
 */
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;

using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IChartsServiceAsync
    {
        Task<IEnumerable<ClsSalesAmountTrendChart>> SalesAmountTrendChart(long EntityID, string PlantId);

        Task<IEnumerable<Dictionary<string, object>>> PurchaseAmountTrendChart(long EntityID, string PlantId);

        Task<SetDashboardData> Total_SPPR_Dashboard(string PageName, long EntityId);

        Task<IEnumerable<SetDashboardDetails>> Total_SPPR_Dashboard_Details(GetDashboardData getDashboardData, int userId, int printCustomerCode);

        /// <summary>
        /// CustomerId is a string here, whereas ReasonWiseRejectionChart and
        /// ProductionVsRejectionTrendChart take a Guid customer id.
        /// </summary>
        Task<IEnumerable<SetDashboardItemDetails>> Total_SPPR_Dashboard_Item_Details(string PageName, string PageCycle, string CustomerId, long EntityId, int ShowCastingName);

        /// <summary>
        /// Start and end dates are passed as strings, so their format is agreed between caller and
        /// implementation rather than enforced by the type system.
        /// </summary>
        Task<IEnumerable<Dictionary<string, object>>> DailyProductionChart(string StartDate, string EndtDate, string Furnace, string Shift, long EntityID, string PlantId);

        /// <summary>
        /// pageSize defaults to 0, so callers may omit it; as the only optional parameter it must
        /// stay after all required ones.
        /// </summary>
        Task<IEnumerable<SetReasonWiseRejectionData>> ReasonWiseRejectionChart(bool IsProductionDate, Guid CastingId, string CastingName, string Furnace, long MetalID, Guid CustomerId, string ProductionFrom, string ProductionTo, long EntityID, string plantId, string MetalType, Guid ComponentId, int isInhouse, int pageSize = 0);

        Task<IEnumerable<Dictionary<string, object>>> ProductionVsRejectionTrendChart(Guid CastingId, string CastingName, long MetalID, string metalGroup, Guid CustomerId, string customerGroup, long EntityID, string PlantId);

        Task<IEnumerable<Dictionary<string, object>>> ProductionVsRejectionTrendChartDrillThrough(GetProductionVsRejectionTrendDrillThroughData getProductionVsRejectionTrendDrillThroughData);

        Task<IEnumerable<Object>> OrderVsSalesChart(GetOrderVsSalesDetails getOrderVsSalesDetails);

        Task<IEnumerable<SetSalesAnalysisChart>> SalesAnalysisChart(long EntityId, string PlantId);

        Task<IEnumerable<Dictionary<string, object>>> GradeWiseProductionChart(string StartDate, string EndtDate, Guid CustomerId, long EntityId, string PlantId);

        /// <summary>
        /// Takes the same date, furnace and shift filters as DailyProductionChart but no plant id,
        /// and returns typed SetDailyProductionData rows.
        /// </summary>
        Task<IEnumerable<SetDailyProductionData>> DailyProductionChartMultiQuery(string StartDate, string EndtDate, string Furnace, string Shift, long EntityID);

        Task<IEnumerable<SetDailySalesChart>> DailySalesChart(long EntityId, string PlantId);

        Task<IEnumerable<Dictionary<string, object>>> GetTop10SalesItems(GetTop10SalesItems getTop10SalesItems);
    }
}
