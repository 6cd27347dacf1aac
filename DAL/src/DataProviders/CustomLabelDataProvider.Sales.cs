/*
 * Looks up custom label text by module id, label id and entity, sends all three to
 * CustomLabelTextDetails, and returns its table.
 */
using System.Data;

namespace DAL
{
    public partial class CustomLabelDataProvider
    {
        public DataTable CustomLabelTextDetails(int moduleIdFilter, int labelIdFilter, long entityId) =>
            GetDataTable("CustomLabelTextDetails", p => { p.AddWithValue("@ModuleId", moduleIdFilter); p.AddWithValue("@LabelId", labelIdFilter); p.AddWithValue("@EntityId", entityId); });
    }
}
