/*
 * Costing report query: passes the request's entity, plant and date range and returns every result
 * set the procedure yields as a DataSet.
 */
using System.Data;
using DAL.Models.Request;

namespace DAL
{
    public partial class AnalysisDataProvider
    {
        public DataSet CostingReportOptimise(CostingReportOptimiseRequestContext obj) =>
            GetDataSet("CostingReportOptimise", p => { p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PlantId", obj.PlantId); p.AddWithValue("@StartDate", obj.StartDate); p.AddWithValue("@EndDate", obj.EndDate); });
    }
}
