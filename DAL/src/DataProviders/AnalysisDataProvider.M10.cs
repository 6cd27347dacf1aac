using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using DAL.Models;
using DAL.Models.Request;
using DAL.Entities;

namespace DAL
{
    public partial class AnalysisDataProvider
    {
        public DataSet CostingReportOptimise(CostingReportOptimiseRequestContext obj) =>
            GetDataSet("CostingReportOptimise", p => { p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PlantId", obj.PlantId); p.AddWithValue("@StartDate", obj.StartDate); p.AddWithValue("@EndDate", obj.EndDate); });
    }
}
