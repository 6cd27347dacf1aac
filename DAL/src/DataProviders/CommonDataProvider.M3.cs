using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models;

namespace DAL
{
    public partial class CommonDataProvider
    {
        public DataTable GetOtherName() => GetDataTable("GetOtherName");

        public DataTable GetOANoFilter(string pageName, DateTime startDate, DateTime endDate, int entityId, string plantId) =>
            GetDataTable("GetOANoFilter", p => AddOrderNoFilters(p, pageName, entityId, plantId, startDate, endDate));

        public DataTable GetReforderNo(string pageName, int entityId, string plantId, DateTime startDate, DateTime endDate) =>
            GetDataTable("GetReforderNo", p => AddOrderNoFilters(p, pageName, entityId, plantId, startDate, endDate));

        public DataTable GetOANo(string pageName, int entityId, string plantId, DateTime startDate, DateTime endDate) =>
            GetDataTable("GetOANo", p => AddOrderNoFilters(p, pageName, entityId, plantId, startDate, endDate));

        /// <summary>Next entry number (column EntryNo) of a module's series for the entry's financial year.</summary>
        public Task<DataTable> GetEntryNumber(EntryNumber obj) =>
            Task.FromResult(GetDataTable("GetEntryNumber", p =>
            {
                p.AddWithValue("@Module", obj.Module);
                p.AddWithValue("@ModuleCode", obj.ModuleCode);
                p.AddWithValue("@PaddingZeros", Convert.ToInt32(obj.PaddingZeros));
                p.AddWithValue("@EntryDate", obj.Date);
                p.AddWithValue("@EditMode", obj.EditMode);
                p.AddWithValue("@EditIdInt", obj.EditIdInt);
                p.AddWithValue("@EntityId", obj.EntityId);
                p.AddWithValue("@Month", obj.Month);
                p.AddWithValue("@SeriesId", obj.SeriesId);
            }));

        private static void AddOrderNoFilters(MySqlConnector.MySqlParameterCollection p, string pageName, int entityId, string plantId, DateTime startDate, DateTime endDate)
        {
            p.AddWithValue("@PageName", pageName);
            p.AddWithValue("@EntityId", entityId);
            p.AddWithValue("@PlantId", plantId);
            p.AddWithValue("@StartDate", startDate);
            p.AddWithValue("@EndDate", endDate);
        }
    }
}
