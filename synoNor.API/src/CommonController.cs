/*
 * Handles reference document uploads, FTP file fetches and the currency and UQC lists, passing
 * each request to the injected common service. The upload reads files from HttpContext.Current and
 * wraps the service result with GetHttpResponse. The two fetch actions check folder and file names
 * with IsSinglePathSegment and, on success, return the service's HttpResponseMessage unchanged.
 * The list actions wrap their results after a serialize-then-parse pass through the base
 * controller's helper.
 */
using synoNor.API.CustomAuthorization;
using synoNor.Common.Models.Request;
using synoNor.Servicie.Interface;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// Every action below sits under this prefix and runs behind the custom authorization filter;
    /// {namespace} is a route value.
    /// </summary>
    [RoutePrefix("api/{namespace}/Common")]
    [CustomAuthorizationFilter]
    public class CommonController : ControllerBase
    {
        ICommonServiceAsync _ICommonServiceAsync;
        public CommonController(ICommonServiceAsync iCommonServiceAsync)
        {
            _ICommonServiceAsync = iCommonServiceAsync;
        }

        /// <summary>
        /// ReferenceDocUpload
        /// Purpose : Reference Doc Upload
        /// </summary>
        [HttpPost]
        [Route("ReferenceDocUpload/{folderName}/{entityId}")]
        public async Task<System.Net.Http.HttpResponseMessage> ReferenceDocUpload(string folderName, int entityId)
        {
            try
            {
                // The request is taken from HttpContext.Current before the awaited call, and the
                // files are read from it, not from model binding.
                var request = HttpContext.Current.Request;
                // With no files, the upload gets a Warning with no data, and the service is never
                // called.
                if (request.Files.Count > 0)
                {
                    CommonClass obj = new CommonClass();
                    obj.ImagePathDetails = new System.Collections.Generic.List<ImagePath>();
                    
                    for (int i = 0; i < request.Files.Count; i++)
                    {
                        var file = request.Files[i];
                        // Photo and FileName both hold the client file name, and SrNo follows
                        // upload order, so three files get SrNo 1, 2 and 3.
                        obj.ImagePathDetails.Add(new ImagePath
                        {
                            Photo = file.FileName,
                            SrNo = i + 1,
                            FileName = file.FileName
                        });
                    }
                    // The name list carries no file data, so the raw request goes to the service
                    // along with it.
                    var result = await _ICommonServiceAsync.ReferenceDocUpload(obj, folderName, entityId, request).ConfigureAwait(false);
                    return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, result);
                }
                return GetHttpResponse<Task>(Common.Models.Response.ResponseStatus.Warning, null, "Invalid Image Data");
            }
            catch (Exception)
            {
                // Any exception while reading the files or in the service becomes an Error
                // response with no data, and it is not rethrown, unlike in the other actions.
                return GetHttpResponse<Task>(Common.Models.Response.ResponseStatus.Error, null);
            }
        }

        /// <summary>
        /// ReferenceDocFiles
        /// Purpose : Get File from FTP
        /// Request body: CommonClass (Contains Photo and folderName)
        /// </summary>
        [HttpPost]
        [Route("ReferenceDocFiles")]
        public async Task<System.Net.Http.HttpResponseMessage> ReferenceDocFiles()
        {
            try
            {
                var request = HttpContext.Current.Request;
                // Reads the whole body as text; an empty body deserializes to null and hits the
                // missing-parameter check, while malformed JSON throws into the catch.
                StreamReader reader = new StreamReader(request.InputStream);
                string jsonString = reader.ReadToEnd();
                // Deserialize the JSON string to CommonClass object
                CommonClass requestObject = JsonConvert.DeserializeObject<CommonClass>(jsonString);
                // Validate that Photo and folderName are provided
                if (requestObject == null || string.IsNullOrEmpty(requestObject.Photo) || string.IsNullOrEmpty(requestObject.folderName))
                {
                    return GetHttpResponse(Common.Models.Response.ResponseStatus.Error, "Missing Photo or FolderName parameters.");
                }
                if (!IsSinglePathSegment(requestObject.Photo) || !IsSinglePathSegment(requestObject.folderName))
                {
                    return GetHttpResponse(Common.Models.Response.ResponseStatus.Error, "Invalid Photo or FolderName parameters.");
                }
                var serviceResponse = await _ICommonServiceAsync.DownloadFileFromFtp(requestObject.folderName, requestObject.Photo, requestObject.EntityId);

                if (!serviceResponse.IsSuccessStatusCode)
                {
                    string errorMessage;
                    // A failed service response may carry a body; if it does, that text becomes
                    // the error payload, otherwise a fixed message is used.
                    if (serviceResponse.Content != null)
                    {
                        errorMessage = await serviceResponse.Content.ReadAsStringAsync();
                    }
                    else
                    {
                        errorMessage = "File download failed.";
                    }
                    // The message is serialized by the base helper and parsed back into a generic
                    // JSON object, the same pass the list endpoints use, then wrapped as an Error.
                    var jsonResponseService = SerializeToJsonDefaultHeaderName(errorMessage);
                    return GetHttpResponse(Common.Models.Response.ResponseStatus.Error, JsonConvert.DeserializeObject(jsonResponseService));
                }

                // On success, the service's own response, headers and content included, goes back
                // to the client as is, without going through GetHttpResponse.
                return serviceResponse; // Return the response from the service
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// ReferenceDocFile New API
        /// Fetches a file from an FTP folder and returns it as a binary HTTP response with appropriate headers.
        /// </summary>
        /// <param name="request">Folder name on FTP (e.g., VendorDetails), file name to retrieve (e.g., image.png) and entity id</param>
        /// <returns>File content or error message</returns>
        [HttpPost]
        [Route("GetFile")]
        public async Task<System.Net.Http.HttpResponseMessage> GetFile([FromBody] FileRequestDto request)
        {
            // Same checks as ReferenceDocFiles, but Web API binds the body to FileRequestDto, so a
            // missing body gives a null request and the missing-parameter error.
            if (request == null || string.IsNullOrEmpty(request.Folder) || string.IsNullOrEmpty(request.FileName))
            {
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Error, "Missing Photo or FolderName parameters.");
            }
            if (!IsSinglePathSegment(request.Folder) || !IsSinglePathSegment(request.FileName))
            {
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Error, "Invalid Photo or FolderName parameters.");
            }

            // Unlike ReferenceDocFiles, a failed service response is returned unchanged, and with
            // no try block, service exceptions propagate directly.
            var serviceResponse = await _ICommonServiceAsync.DownloadFileFromFtp(request.Folder, request.FileName, request.EntityId);
            return serviceResponse; // Return the response from the service
        }

        /// <summary>
        /// True only when the name has no forward or back slash and does not trim to "." or "..":
        /// "image.png" passes, while "a/b.png", "..\x" and " .. " fail. A null name throws, so
        /// callers test for empty first.
        /// </summary>
        private static bool IsSinglePathSegment(string name)
        {
            return name.IndexOfAny(new[] { '/', '\\' }) < 0 && name.Trim() != "." && name.Trim() != "..";
        }

        /// <summary>
        /// GetCurrency
        /// Purpose : Get Currency
        /// </summary>
        [HttpGet]
        [Route("GetCurrency")]
        public async Task<System.Net.Http.HttpResponseMessage> GetCurrencyAsync()
        {
            try
            {
                // The result is serialized by the base helper and parsed back into an untyped JSON
                // object, so what gets wrapped as Success is that parsed tree, not the typed list.
                // GetUqcAsync follows the same pattern.
                var response = await _ICommonServiceAsync.GetCurrencyAsync().ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// GetUqc
        /// Purpose : Get Uqc
        /// </summary>
        [HttpGet]
        [Route("GetUqc")]
        public async Task<System.Net.Http.HttpResponseMessage> GetUqcAsync()
        {
            try
            {
                var response = await _ICommonServiceAsync.GetUqcAsync().ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
