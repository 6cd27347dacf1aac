/*
 * Stores company images: the letterhead, logo and two certificate signature images. All four
 * public methods forward their arguments unchanged to SaveImage, which sends one command with four
 * parameters. The kind of image stored is therefore set only by the imageType the caller passes.
 */
using System.Threading.Tasks;

namespace DAL
{
    public partial class SystemConfigurationDataProvider
    {
        /// <summary>
        /// Identical to the three methods below. Nothing but the caller's imageType tells them
        /// apart.
        /// </summary>
        public Task<bool> SaveLetterHeadImageAsync(int entityId, byte[] imageBytes, string imageType, string fileName) => SaveImage(entityId, imageBytes, imageType, fileName);

        public Task<bool> SaveLogoImageAsync(int entityId, byte[] imageBytes, string imageType, string fileName) => SaveImage(entityId, imageBytes, imageType, fileName);

        public Task<bool> SaveTCPreparedBySignImageAsync(int entityId, byte[] imageBytes, string imageType, string fileName) => SaveImage(entityId, imageBytes, imageType, fileName);

        public Task<bool> SaveTCAuthorizedSignImageAsync(int entityId, byte[] imageBytes, string imageType, string fileName) => SaveImage(entityId, imageBytes, imageType, fileName);

        /// <summary>
        /// Stores the entity's image of the type, replacing the one stored before.
        /// </summary>
        private Task<bool> SaveImage(int entityId, byte[] imageBytes, string imageType, string fileName) =>
            Task.FromResult(ExecuteNonQuery("SaveCompanyImage", p =>
            {
                p.AddWithValue("@EntityId", entityId);
                // The raw bytes are sent as one parameter value. The method returns true only when
                // ExecuteNonQuery reports more than zero affected rows.
                p.AddWithValue("@ImageData", imageBytes);
                p.AddWithValue("@ImageType", imageType);
                p.AddWithValue("@FileName", fileName);
            }) > 0);
    }
}
