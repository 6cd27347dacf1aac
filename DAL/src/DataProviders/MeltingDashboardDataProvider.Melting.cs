/*
 * Every figure sends the same five filters from AddFilters and returns one table through Figure,
 * while GetKPIData asks for a DataSet, so all result sets of its procedure come back in one call.
 * The calls share no state and can be made in any order.
 */
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;

namespace DAL
{
    /// <summary>
    /// The melting dashboard's figures, each computed from the heats of the period.
    /// </summary>
    public partial class MeltingDashboardDataProvider
    {
        /// <summary>
        /// Five parameters: dates, plant, entity and furnace; no paging values are sent, so no
        /// figure here is paged.
        /// </summary>
        private static void AddFilters(MySqlParameterCollection p, MeltingDashboardRequestContext obj)
        {
            p.AddWithValue("@DateFrom", obj.DateFrom);
            p.AddWithValue("@DateTo", obj.DateTo);
            p.AddWithValue("@PlantIdString", obj.PlantIdString);
            p.AddWithValue("@EntityId", obj.EntityId);
            p.AddWithValue("@Furnace", obj.Furnace);
        }

        /// <summary>
        /// Shared by the eight single-table figures, so each needs only its procedure name.
        /// </summary>
        private Task<DataTable> Figure(string procedure, MeltingDashboardRequestContext obj) => Task.FromResult(GetDataTable(procedure, p => AddFilters(p, obj)));

        /// <summary>
        /// Uses GetDataSet instead of Figure, so the caller gets every result set of the procedure,
        /// each as its own table.
        /// </summary>
        public Task<DataSet> GetKPIData(MeltingDashboardRequestContext obj) => Task.FromResult(GetDataSet("MeltingDashboard_GetKPIData", p => AddFilters(p, obj)));

        public Task<DataTable> FirstTimeRightChemistry(MeltingDashboardRequestContext obj) => Figure("MeltingDashboard_FirstTimeRightChemistry", obj);

        public Task<DataTable> FirstTimeRightHeatDetails(MeltingDashboardRequestContext obj) => Figure("MeltingDashboard_FirstTimeRightHeatDetails", obj);

        public Task<DataTable> FirstTimeRightOKHeat(MeltingDashboardRequestContext obj) => Figure("MeltingDashboard_FirstTimeRightOKHeat", obj);

        public Task<DataTable> FurnaceData(MeltingDashboardRequestContext obj) => Figure("MeltingDashboard_FurnaceData", obj);

        public Task<DataTable> DayWiseMeltingSummary(MeltingDashboardRequestContext obj) => Figure("MeltingDashboard_DayWiseMeltingSummary", obj);

        public Task<DataTable> HeatWiseDetails(MeltingDashboardRequestContext obj) => Figure("MeltingDashboard_HeatWiseDetails", obj);

        public Task<DataTable> GetDayWisePowerConsuption(MeltingDashboardRequestContext obj) => Figure("MeltingDashboard_GetDayWisePowerConsuption", obj);

        public Task<DataTable> BurnLossDetails(MeltingDashboardRequestContext obj) => Figure("MeltingDashboard_BurnLossDetails", obj);
    }
}
