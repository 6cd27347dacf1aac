/*
 * Stores uploaded image files for an entity. Each of the four upload methods reads the posted
 * file's stream fully into a byte array. It then passes the entity id, those bytes, a fixed label
 * string and the client file name to a matching SystemConfigurationDataProvider save method. The
 * provider's boolean result is returned as is. Any exception along the way, including one from a
 * null file, becomes false instead of being thrown.
 */
using AutoMapper;
using DAL;
using System;
using System.Linq;
using System.Threading.Tasks;

using synoNor.Repository;
using synoNor.Servicie.Interface;
using System.IO;
using System.Web;
using synoNor.Common.Helper;
using System.Drawing.Imaging;

namespace synoNor.Servicie.Concrete
{
    public class SystemConfigurationServiceAsync : ServiceBase, ISystemConfigurationServiceAsync
    {
        /// <summary>
        /// Set only in the constructor and shared by all four upload methods.
        /// </summary>
        private SystemConfigurationDataProvider systemConfigurationDataProvider;

        public SystemConfigurationServiceAsync(IMapper mapper, SystemConfigurationDataProvider _SystemConfigurationDataProvider) : base(mapper)
        {
            systemConfigurationDataProvider = _SystemConfigurationDataProvider;
        }

        public async Task<bool> UploadLetterHeadAsync(int entityId, HttpPostedFile file)
        {
       
            try
            {
                byte[] imageBytes;
                using (var ms = new MemoryStream())
                {
                    // CopyToAsync reads from the stream's current position, so a stream that
                    // earlier code has already read would yield fewer bytes or none.
                    await file.InputStream.CopyToAsync(ms);  // Use async copy
                    // ToArray is called before the using block disposes the MemoryStream, which
                    // gives a separate copy of exactly the bytes written.
                    imageBytes = ms.ToArray();
                }

                return await systemConfigurationDataProvider.SaveLetterHeadImageAsync(entityId, imageBytes, "LetterHead", file.FileName);
            }
            catch
            {
                // Callers cannot tell a read failure from a provider failure, because both arrive
                // as false.
                return false;
            }
        }

        public async Task<bool> UploadLogoImageAsync(int entityId, HttpPostedFile file)
        {
     
            try
            {
                byte[] imageBytes;
                using (var ms = new MemoryStream())
                {
                    await file.InputStream.CopyToAsync(ms);  // Use async copy
                    imageBytes = ms.ToArray();
                }

                return await systemConfigurationDataProvider.SaveLogoImageAsync(entityId, imageBytes, "Logo", file.FileName);
            }
            catch
            {
                return false;
            }
        }

        public async Task<bool> UploadTCPreparedBySignImageAsync(int entityId, HttpPostedFile file)
        {
          
            try
            {
                byte[] imageBytes;
                using (var ms = new MemoryStream())
                {
                    await file.InputStream.CopyToAsync(ms);  // Use async copy
                    imageBytes = ms.ToArray();
                }

                // Each method differs only in this label string and the provider method it calls.
                return await systemConfigurationDataProvider.SaveTCPreparedBySignImageAsync(entityId, imageBytes, "TC Prepared by Signature", file.FileName);
            }
            catch
            {
                return false;
            }
        }

        public async Task<bool> UploadTCAuthorizedSignImageAsync(int entityId, HttpPostedFile file)
        {
          
            try
            {
                byte[] imageBytes;
                using (var ms = new MemoryStream())
                {
                    await file.InputStream.CopyToAsync(ms);  // Use async copy
                    imageBytes = ms.ToArray();
                }

                return await systemConfigurationDataProvider.SaveTCAuthorizedSignImageAsync(entityId, imageBytes, "TC Authorized by Signature", file.FileName);
            }
            catch
            {
                return false;
            }
        }
    }
}
