using System.Data;

namespace DAL
{
    public partial class CustomLabelDataProvider
    {
        /// <summary>
        /// One row whose columns are the entity's label keys (FooterTextSubjectTo, PFCharge, ...).
        /// </summary>
        public DataTable GetCustomLabel(string moduleName, long entityId) =>
            GetDataTable("GetCustomLabel", p => { p.AddWithValue("@ModuleName", moduleName); p.AddWithValue("@EntityId", entityId); });
    }
}
