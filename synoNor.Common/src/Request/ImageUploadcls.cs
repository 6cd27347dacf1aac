/*
 * Wraps a single Photo string for an image upload request.
 */
namespace synoNor.Common.Models.Request
{
    public class ImageUploadcls
    {
        public string Photo { get; set; }
    }
}
