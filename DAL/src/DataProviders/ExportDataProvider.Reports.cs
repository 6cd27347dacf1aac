/*
 * Reads export data. The config settings are fetched with no parameters. The summary is filtered
 * by a date range, an entity id and a plant id passed as text.
 */
using System;
using System.Data;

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
