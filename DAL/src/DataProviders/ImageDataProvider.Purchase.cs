/*
 * Reads a page setting by name for an entity and returns it as a table.
 */
using System.Data;

namespace DAL
{
    public partial class ImageDataProvider
    {
        public DataTable GetPageSetting(string name, int entityId) =>
            GetDataTable("GetPageSetting", p => { p.AddWithValue("@Name", name); p.AddWithValue("@EntityId", entityId); });
    }
}
