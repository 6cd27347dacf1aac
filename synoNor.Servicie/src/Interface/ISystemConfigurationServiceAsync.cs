/*
 * Declares async uploads of a letterhead, a logo and two signature images per entity id. Each
 * takes a System.Web HttpPostedFile and reports the outcome as a bool.
 */
using System.Threading.Tasks;
using System.Web;

namespace synoNor.Servicie.Interface
{
    public interface ISystemConfigurationServiceAsync
    {
        Task<bool> UploadLetterHeadAsync(int entityId, HttpPostedFile file);
        Task<bool> UploadLogoImageAsync(int entityId, HttpPostedFile file);
        Task<bool> UploadTCPreparedBySignImageAsync(int entityId, HttpPostedFile file);
        Task<bool> UploadTCAuthorizedSignImageAsync(int entityId, HttpPostedFile file);
    }
}
