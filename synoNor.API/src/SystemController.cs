/*
 * Accepts image uploads for an entity's letterhead, logo and two signature images through
 * multipart POSTs whose routes carry an integer entityId. Each action takes the first posted file
 * from HttpContext.Current and rejects any extension other than .jpg, .jpeg or .png. It then
 * passes the file and entity id to the matching configuration service method, which reports the
 * outcome as a bool. True yields Success with a message, and false yields a ValidationError
 * reading "Invalid Image Data". Any exception is caught and returned as a Failure response with no
 * message.
 */
using System;
using System.Net.Http;
using System.Web.Http;
using System.Threading.Tasks;
using synoNor.Servicie.Interface;
using synoNor.Common.Models.Response;
using synoNor.API.CustomAuthorization;
using System.Web;
using System.IO;

namespace synoNor.API.Controllers.v1
{
    [RoutePrefix("api/{namespace}/System")]
    [CustomAuthorizationFilter]
    public class SystemController : ControllerBase
    {
        /// <summary>
        /// This is the only dependency, set by the constructor and shared by all four upload
        /// actions.
        /// </summary>
        private ISystemConfigurationServiceAsync _ISystemConfigurationServiceAsync;
        public SystemController(ISystemConfigurationServiceAsync iSystemConfigurationServiceAsync)
        {
            this._ISystemConfigurationServiceAsync = iSystemConfigurationServiceAsync;
        }

        [HttpPost]
        [Route("UploadLetterHead/{entityId}")]
        public async Task<HttpResponseMessage> UploadLetterHead(int entityId)
        {
            try
            {
                // The request is captured before the await. After ConfigureAwait(false) the
                // continuation may run without the request context, where HttpContext.Current can
                // be null.
                HttpRequest request = HttpContext.Current.Request;
                // With no posted files, this action answers "File is required." as a
                // ValidationError before touching the service.
                if(request.Files == null || request.Files.Count == 0)
                    return this.GetHttpResponse<Task>(ResponseStatus.ValidationError, null, "File is required.");

                if (request.Files.Count > 0)
                {
                    // Only the first file is used, and any further files in the same request are
                    // ignored.
                    HttpPostedFile file = request.Files[0];
                    // ToLower makes ".PNG" match ".png". A file name with no extension yields an
                    // empty string and is rejected as an invalid type.
                    var filetype = Path.GetExtension(file.FileName).ToLower();
                    if(filetype != ".jpg" && filetype != ".jpeg" &&  filetype != ".png")
                        return this.GetHttpResponse<Task>(ResponseStatus.ValidationError, null, "Invalid file type.");

                    // The service receives the raw posted file and reports success only as true or
                    // false.
                    var data = await _ISystemConfigurationServiceAsync.UploadLetterHeadAsync(entityId, file).ConfigureAwait(false);
                    if(data)
                        return this.GetHttpResponse<Task>(ResponseStatus.Success, null, "Letter Head File uploaded successfully.");
                }
                // This line is reached when the service returns false.
                return this.GetHttpResponse<Task>(ResponseStatus.ValidationError, null, "Invalid Image Data");
            }
            catch (Exception)
            {
                // The exception detail is discarded, so the client sees only a Failure status with
                // a null message.
                return this.GetHttpResponse<Task>(ResponseStatus.Failure, null);
            }
        }

        [HttpPost]
        [Route("UploadLogo/{entityId}")]
        public async Task<HttpResponseMessage> UploadLogo(int entityId)
        {
            try
            {
                HttpRequest request = HttpContext.Current.Request;
                // In this action and the two signature actions, a request with no files skips the
                // whole block and falls through to "Invalid Image Data". The "File is required."
                // message is not produced in that case.
                if (request.Files.Count > 0)
                {
                    if(request.Files == null || request.Files.Count == 0)
                        return this.GetHttpResponse<Task>(ResponseStatus.ValidationError, null, "File is required.");
                    
                    HttpPostedFile file = request.Files[0];
                    var filetype = Path.GetExtension(file.FileName).ToLower();
                    if(filetype != ".jpg" && filetype != ".jpeg" &&  filetype != ".png")
                        return this.GetHttpResponse<Task>(ResponseStatus.ValidationError, null, "Invalid file type.");

                    // Only the service method called here distinguishes logo uploads from the
                    // other three actions.
                    var data = await _ISystemConfigurationServiceAsync.UploadLogoImageAsync(entityId, file).ConfigureAwait(false);
                    if(data)
                        return this.GetHttpResponse<Task>(ResponseStatus.Success, null, "Logo File uploaded successfully.");
                }
                return this.GetHttpResponse<Task>(ResponseStatus.ValidationError, null, "Invalid Image Data");
            }
            catch (Exception)
            {
                return this.GetHttpResponse<Task>(ResponseStatus.Failure, null);
            }
        }

        /// <summary>
        /// This endpoint stores the prepared-by signature image. Its validation and responses match
        /// UploadLogo.
        /// </summary>
        [HttpPost]
        [Route("UploadTCPreparedBySign/{entityId}")]
        public async Task<HttpResponseMessage> UploadTCPreparedBySign(int entityId)
        {
            try
            {
                HttpRequest request = HttpContext.Current.Request;
                if (request.Files.Count > 0)
                {
                    if(request.Files == null || request.Files.Count == 0)
                        return this.GetHttpResponse<Task>(ResponseStatus.ValidationError, null, "File is required.");
                    
                    HttpPostedFile file = request.Files[0];
                    var filetype = Path.GetExtension(file.FileName).ToLower();
                    if(filetype != ".jpg" && filetype != ".jpeg" &&  filetype != ".png")
                        return this.GetHttpResponse<Task>(ResponseStatus.ValidationError, null, "Invalid file type.");

                    // A false result from the service falls through to the "Invalid Image Data"
                    // response below.
                    var data = await _ISystemConfigurationServiceAsync.UploadTCPreparedBySignImageAsync(entityId, file).ConfigureAwait(false);
                    if(data)
                        return this.GetHttpResponse<Task>(ResponseStatus.Success, null, "TC Prepared by Sign uploaded successfully.");
                }
                return this.GetHttpResponse<Task>(ResponseStatus.ValidationError, null, "Invalid Image Data");
            }
            catch (Exception)
            {
                return this.GetHttpResponse<Task>(ResponseStatus.Failure, null);
            }
        }

        /// <summary>
        /// This endpoint stores the authorized signature image with the same flow as the
        /// prepared-by signature.
        /// </summary>
        [HttpPost]
        [Route("UploadTCAuthorizedSign/{entityId}")]
        public async Task<HttpResponseMessage> UploadTCAuthorizedSign(int entityId)
        {
            try
            {
                HttpRequest request = HttpContext.Current.Request;
                if (request.Files.Count > 0)
                {
                    if(request.Files == null || request.Files.Count == 0)
                        return this.GetHttpResponse<Task>(ResponseStatus.ValidationError, null, "File is required.");
                    
                    HttpPostedFile file = request.Files[0];
                    var filetype = Path.GetExtension(file.FileName).ToLower();
                    if(filetype != ".jpg" && filetype != ".jpeg" &&  filetype != ".png")
                        return this.GetHttpResponse<Task>(ResponseStatus.ValidationError, null, "Invalid file type.");

                    // This calls the authorized-signature service method, which is the only
                    // difference from UploadTCPreparedBySign.
                    var data = await _ISystemConfigurationServiceAsync.UploadTCAuthorizedSignImageAsync(entityId, file).ConfigureAwait(false);
                    if(data)
                        return this.GetHttpResponse<Task>(ResponseStatus.Success, null, "TC Authorized Sign uploaded successfully.");
                }
                return this.GetHttpResponse<Task>(ResponseStatus.ValidationError, null, "Invalid Image Data");
            }
            catch (Exception)
            {
                // As in the other uploads, any failure during the request read, extension check or
                // service call ends here.
                return this.GetHttpResponse<Task>(ResponseStatus.Failure, null);
            }
        }
    }
}
