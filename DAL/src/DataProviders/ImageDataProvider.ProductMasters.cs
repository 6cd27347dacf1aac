/*
 * Reads the company image table for an entity id passed as a long.
 */
using System.Data;

namespace DAL
{
    public partial class ImageDataProvider
    {
        public DataTable GetCompanyImage(long entityId) => GetDataTable("GetCompanyImage", p => p.AddWithValue("@EntityId", entityId));
    }
}
