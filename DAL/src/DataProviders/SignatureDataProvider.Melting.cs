/*
 * Fetches the signature details for one page of one entity as a table, through the base's
 * GetDataTable.
 */
using System.Data;

namespace DAL
{
    public partial class SignatureDataProvider
    {
        public DataTable GetSignatureDetails(int pageId, int entityId) =>
            GetDataTable("GetSignatureDetails", p => { p.AddWithValue("@PageId", pageId); p.AddWithValue("@EntityId", entityId); });
    }
}
