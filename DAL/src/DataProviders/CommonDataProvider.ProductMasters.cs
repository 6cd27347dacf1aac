/*
 * Looks up the Excel report names set up for a page code within one entity.
 */
using System.Data;

namespace DAL
{
    public partial class CommonDataProvider
    {
        public DataTable FetchExcelReportName(string pageCode, int entityId) =>
            GetDataTable("FetchExcelReportName", p => { p.AddWithValue("@PageCode", pageCode); p.AddWithValue("@EntityId", entityId); });
    }
}
