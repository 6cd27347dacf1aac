using synoNor.Common.Models.Response;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Security.Claims;
using System.Security.Principal;
using System.Web.Http;

namespace synoNor.API.Controllers
{
    public abstract class ControllerBase: ApiController
    {
        #region "method(s) - protected"

        /// <summary>
        /// The signed-in user's id, from the name-identifier claim of the request's token.
        /// </summary>
        protected long SignedInUserId => Convert.ToInt64(((ClaimsIdentity)User.Identity).FindFirst(ClaimTypes.NameIdentifier).Value);

        /// <summary>
        /// Get http response .
        /// </summary>
        /// <param name="responseStatus">Response status</param>
        /// <returns>HTTP response</returns>
        protected HttpResponseMessage GetHttpResponse(ResponseStatus responseStatus)
        {
            return Request.CreateResponse(HttpStatusCode.OK, new HttpResponse(responseStatus));
        }

        /// <summary>
        /// Get http response .
        /// </summary>
        /// <param name="responseStatus">Response status</param>
        /// <param name="message">Message</param>
        /// <returns>Http response</returns>
        protected HttpResponseMessage GetHttpResponse(ResponseStatus responseStatus, string message)
        {
            return Request.CreateResponse(HttpStatusCode.OK, new HttpResponse(responseStatus) {

                Message = message
            });
        }

        /// <summary>
        /// Get http response .
        /// </summary>
        /// <param name="responseStatus">Response status</param>
        /// <param name="responseModel">Response model</param>
        /// <typeparam name="T">Type of response model.</typeparam>
        /// <returns>Http response</returns>
        protected HttpResponseMessage GetHttpResponse<T>(ResponseStatus responseStatus, T responseModel)
        {
            return Request.CreateResponse(HttpStatusCode.OK, new HttpResponse<T>(responseStatus, responseModel));
        }

        /// <summary>
        /// Get http response .
        /// </summary>
        /// <param name="responseStatus">Response status</param>
        /// <param name="responseModel">Response model</param>
        /// <param name="message">Message</param>
        /// <typeparam name="T">Type of response model.</typeparam>
        /// <returns>Http response</returns>
        protected HttpResponseMessage GetHttpResponse<T>(ResponseStatus responseStatus, T responseModel, string message)
        {
            return Request.CreateResponse(HttpStatusCode.OK, new HttpResponse<T>(responseStatus, responseModel) {

                Message = message
            });
        }

        /// <summary>
        /// Export given file.
        /// </summary>
        /// <param name="filePath">Client file path.</param>
        /// <returns>Http response message.</returns>
        protected HttpResponseMessage ExportFile(string filePath)
        {
            string fileName = Path.GetFileName(filePath);
            var fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            var streamContent = new StreamContent(fileStream);
            HttpResponseMessage httResponse = new HttpResponseMessage(HttpStatusCode.OK);

            httResponse.Content = streamContent;
            httResponse.Content.Headers.ContentLength = fileStream.Length;
            httResponse.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
            httResponse.Content.Headers.ContentDisposition.FileName = fileName;
            httResponse.Content.Headers.ContentType = new MediaTypeHeaderValue(System.Web.MimeMapping.GetMimeMapping(fileName));

            return httResponse;
        }

        /// <summary>
        /// Get application directory path.
        /// </summary>
        private string GetApplicationDirectoryPath()
        {
            Assembly assembly = typeof(ControllerBase).GetTypeInfo().Assembly;
            string applicationPath = CommonUtilities.DirectoryHelper.GetApplicationDataDirectoryPath(Common.ApplicationDataDirectory.Common);
            string companyName = CommonUtilities.AssemblyHelper.GetAssemblyAttribute<AssemblyCompanyAttribute>(assembly, (x) => x.Company);
            string productName = CommonUtilities.AssemblyHelper.GetAssemblyAttribute<AssemblyProductAttribute>(assembly, (x) => x.Product);

            return Path.Combine(applicationPath, companyName, productName,"synoNor-Files");
        }

        /// <summary>
        /// Get default company image path.
        /// </summary>
        protected string GetDefaultCompanyImagesPath()
        {
            return Path.Combine(GetApplicationDirectoryPath(), "CompanyImages");
        }

        /// <summary>
        /// Get pattern image path.
        /// </summary>
        protected string GetPatternImagePath()
        {
            return Path.Combine(GetApplicationDirectoryPath(), "PatternFiles");

        }

        /// <summary>
        /// Get Core Image Path.
        /// </summary>
        protected string GetCoreImagePath()
        {
            return Path.Combine(GetApplicationDirectoryPath(), "CoreImage");

        }


        /// <summary>
        /// Get letter head image path.
        /// </summary>
        /// <returns>Letter head image path.</returns>
        protected string GetLetterHeadImagePath()
        {
            return Path.Combine(GetDefaultCompanyImagesPath(), "LetterHead.jpeg");
        }

        /// <summary>
        /// Get logo image path.
        /// </summary>
        /// <returns>Logo image path.</returns>
        protected string GetLogoImagePath()
        {
            return Path.Combine(GetDefaultCompanyImagesPath(), "Logo.jpeg");
        }

        /// <summary>
        /// Get footer image path.
        /// </summary>
        protected string GetFooterImagePath()
        {
            return Path.Combine(GetDefaultCompanyImagesPath(), "Footer.jpeg");
        }

        /// <summary>
        /// Get authorized sign image path.
        /// </summary>
        protected string GetTcAuthorizedImagePath()
        {
            return Path.Combine(GetDefaultCompanyImagesPath(), "AuthorizedSign.jpeg");
        }

        /// <summary>
        /// Get prepare by sign image path.
        /// </summary>
        protected string GetTcPrepareByImagePath()
        {
            return Path.Combine(GetDefaultCompanyImagesPath(), "PreparedBySign.jpeg");
        }

        /// <summary>
        /// To determine that requesting client is synoNor Mobile App.
        /// </summary>
        /// <returns>True if requsting client is mobile app else false.</returns>
        protected bool IsRequestFromApp()
        {
            return Request.Headers.Contains("RequestFromApp");
        }

        /// <summary>
        /// Get request user id.
        /// </summary>
        /// <returns>Request user id.</returns>
        protected int RequestUserId()
        {
            if (Request.Headers.Contains("UserId"))
            {
                return int.Parse(Request.Headers.GetValues("UserId").First());
            }
            else
                return 0;
        }

        /// <summary>
        /// Get request printCustomerCode.
        /// </summary>
        /// <returns>Request printCustomerCode.</returns>
        protected int RequestPrintCustomerCode()
        {
            if (Request.Headers.Contains("PrintCustomerCode"))
            {
                return int.Parse(Request.Headers.GetValues("PrintCustomerCode").First());
            }
            else
                return 0;
        }
        #endregion

        public string SerializeToJsonDefaultHeaderName(object obj)
        {
            var settings = new JsonSerializerSettings
            {
                ContractResolver = new DefaultContractResolver()
            };

            return JsonConvert.SerializeObject(obj, settings);
        }
    }
}
