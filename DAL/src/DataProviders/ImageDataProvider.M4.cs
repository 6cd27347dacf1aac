using System.Data;

namespace DAL
{
    public partial class ImageDataProvider
    {
        public DataTable GetPageSetting(string name, int entityId) =>
            GetDataTable("GetPageSetting", p => { p.AddWithValue("@Name", name); p.AddWithValue("@EntityId", entityId); });

        public byte[] GetHeaderFooterImage(string imageType, int entityId) =>
            ExecuteScalar("GetHeaderFooterImage", p => { p.AddWithValue("@ImageType", imageType); p.AddWithValue("@EntityId", entityId); }) as byte[];
    }
}
