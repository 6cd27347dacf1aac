/*
 * Fetches one image record by its image path id as a DataTable.
 */
using System.Data;

namespace DAL
{
    public partial class InquiryDataProvider
    {
        public DataTable GetImage(long imagePathId) =>
            GetDataTable("GetImage", p => p.AddWithValue("@ImagePathId", imagePathId));
    }
}
