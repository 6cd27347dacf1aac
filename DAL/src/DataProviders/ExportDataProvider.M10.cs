using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using DAL.Models;
using DAL.Models.Request;
using DAL.Entities;

namespace DAL
{
    public partial class ExportDataProvider
    {
        public DataTable FetchExportConfigSetting() =>
            GetDataTable("FetchExportConfigSetting");

        public DataTable GetExportSummary(DateTime startDate, DateTime endDate, int entityId, string plantId) =>
            GetDataTable("GetExportSummary", p => { p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });
    }
}
