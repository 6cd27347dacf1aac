namespace DAL
{
    public partial class ImageDataProvider
    {
        /// <summary>
        /// The entity's stored header, footer or logo image; null when there is none.
        /// </summary>
        public byte[] GetHeaderFooterImage(string imageType, int entityId) =>
            ExecuteScalar("GetHeaderFooterImage", p => { p.AddWithValue("@ImageType", imageType); p.AddWithValue("@EntityId", entityId); }) as byte[];
    }
}
