/*
 * Exposes POST endpoints for the RFQ register. Each endpoint forwards its request body to the
 * injected RFQ register service and wraps the result in a success response. Most read endpoints
 * serialize the service result with SerializeToJsonDefaultHeaderName and parse it back into a
 * plain object before responding, while the grid total and delete endpoints pass the result
 * straight through. The two export endpoints hand the file path returned by the service to
 * ExportFile. Before the grid export, the letterhead, logo and footer images for the request's
 * entity are rewritten from the database onto disk. Every catch rethrows, so errors reach the
 * caller unhandled.
 */
using AutoMapper;
using DAL.Models.Request;
using synoNor.Servicie.Interface;
using System;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;
using System.Net.Http.Headers;
using synoNor.Common;
using Newtonsoft.Json;
using synoNor.Common.Models.Response;
using System.Net.Http;


using System.IO;
using System.Data.SqlTypes;
using synoNor.Repository;

using DAL;
using synoNor.API.CustomAuthorization;
using System.Runtime.Serialization.Json;
using Unity.Lifetime;
using Unity;

using CommonUtilities;


namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// Every action is routed under api/{namespace}/RFQRegister and passes through
    /// CustomAuthorizationFilter, which is repeated on the two export actions.
    /// </summary>
    [RoutePrefix("api/{namespace}/RFQRegister")]
    [CustomAuthorizationFilter]
    public class RFQRegisterController : ControllerBase
    {


        /// <summary>
        /// Both dependencies are set only in the constructor. The service does all the data work,
        /// and the image provider is used only by DownloadFooterHeadFromDB.
        /// </summary>
        private IRFQRegisterServiceAsync _IRFQRegisterServiceAsync;
        private ImageDataProvider _ImageDataProvider;
        public RFQRegisterController(IRFQRegisterServiceAsync irfQRegisterServiceAsync, ImageDataProvider ImageDataProvider)
        {

            _IRFQRegisterServiceAsync = irfQRegisterServiceAsync;
            _ImageDataProvider = ImageDataProvider;
        }


        [HttpPost]
        [Route("GetRFQRegisterData")]
        public async Task<HttpResponseMessage> GetRFQRegisterData([FromBody]RFQRegisterRequestContext obj)
        {
            try
            {
                var response = await _IRFQRegisterServiceAsync.GetRFQRegisterData(obj).ConfigureAwait(false);
                // Serializing and then parsing back to object turns the typed result into a
                // Newtonsoft token tree, so the response body keeps the shape and property names
                // that SerializeToJsonDefaultHeaderName produced.
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("GetRFQGridTotalRecord")]
        public async Task<HttpResponseMessage> GetRFQGridTotalRecord([FromBody] RFQRegisterRequestContext obj)
        {
            try
            {
                var response = await _IRFQRegisterServiceAsync.GetRFQGridTotalRecord(obj).ConfigureAwait(false);
                // The count from the service is returned as is, without the JSON round trip used
                // by the other read endpoints.
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("GetRFQItem")]
        public async Task<HttpResponseMessage> GetRFQItem([FromBody]RFQRegisterRequestContext obj)
        {
            try
            {
                var response = await _IRFQRegisterServiceAsync.GetRFQItem(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("GetRFQReportDownload")]
        public async Task<HttpResponseMessage> GetRFQReportDownload([FromBody]RFQRegisterRequestContext obj)
        {
            try
            {
                var response = await _IRFQRegisterServiceAsync.GetRFQReportDownload(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetRFQRegisterGridDownload")]
        public async Task<HttpResponseMessage> GetRFQRegisterGridDownload([FromBody]RFQRegisterRequestContext obj)
        {
            try
            {
                var response = await _IRFQRegisterServiceAsync.GetRFQRegisterGridDownload(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("RFQRegisterExport")]
        public async Task<HttpResponseMessage> RFQRegisterExport([FromBody]RFQRegisterRequestContext requestContext)
        {
            try
            {
                // The entity id comes from the same request context but is passed as a separate
                // argument. The service returns a path, which ExportFile turns into the HTTP
                // response.
                var filePath = await _IRFQRegisterServiceAsync.RFQRegisterExport(requestContext, requestContext.EntityId).ConfigureAwait(false);
                return ExportFile(filePath);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Download Header and footer Image From DB
        /// </summary>
        /// <param name="imageType"></param>
        /// <param name="entityId"></param>
        /// <param name="FileName"></param>
        public void  DownloadFooterHeadFromDB(string imageType, int entityId, string FileName)
        {
             byte[] img1 = _ImageDataProvider.GetHeaderFooterImage(imageType, entityId);
            // img11 is a second reference to the same array. img stays null when the provider
            // returns null, and in that case no file is created.
            byte[] img11 = img1;

            byte[] img = null;
            if (img11 != null && Convert.ToString(img11) != "")
                img = img11;

            if (img != null)
            {
                // FileMode.Create replaces any existing file of this name in the company images
                // folder, so each call leaves the latest bytes from the database.
                FileStream fs = new FileStream(Path.Combine(GetDefaultCompanyImagesPath(), FileName), System.IO.FileMode.Create, FileAccess.Write);
                fs.Write(img, 0, img.Length);
                fs.Flush();
                fs.Close();
            }
        }

        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("RFQGridExport")]
        public async Task<HttpResponseMessage> RFQGridExport([FromBody]RFQRegisterRequestContext rfqRegisterRequestContext)
        {
            try
            {
                // if File Not Exist Download
                if (File.Exists(GetLetterHeadImagePath())) File.Delete(GetLetterHeadImagePath());
                // Once the delete succeeds the file is gone, so this branch runs on every call and
                // the letterhead is refetched for the request's entity rather than reused from an
                // earlier export.
                if (!File.Exists(GetLetterHeadImagePath()))
                {
                    DownloadFooterHeadFromDB("LetterHead", rfqRegisterRequestContext.EntityId, "LetterHead.jpeg");
                }
                // The logo and footer follow the same delete-then-download order. The footer is
                // requested with image type FooterHead but written as Footer.jpeg.
                if (File.Exists(GetLogoImagePath())) File.Delete(GetLogoImagePath());
                if (!File.Exists(GetLogoImagePath()))
                {
                    DownloadFooterHeadFromDB("Logo", rfqRegisterRequestContext.EntityId, "Logo.jpeg");
                }
                if (File.Exists(GetFooterImagePath())) File.Delete(GetFooterImagePath());
                if (!File.Exists(GetFooterImagePath()))
                {
                    DownloadFooterHeadFromDB("FooterHead", rfqRegisterRequestContext.EntityId, "Footer.jpeg");
                }

                string letterHeadImage = File.Exists(GetLetterHeadImagePath()) ? new Uri(Path.Combine(GetLetterHeadImagePath())).AbsoluteUri : string.Empty;
                string logoImage = File.Exists(GetLogoImagePath()) ? Path.Combine(GetLogoImagePath()) : string.Empty;
                string footerImage = File.Exists(GetFooterImagePath()) ? Path.Combine(GetFooterImagePath()) : string.Empty;

                // The service takes the images in the order logo, letterhead, footer, which
                // differs from the order in which they were prepared above.
                var filePath = await _IRFQRegisterServiceAsync.RFQGridExport(rfqRegisterRequestContext, rfqRegisterRequestContext.EntityId, logoImage, letterHeadImage, footerImage).ConfigureAwait(false);
                return ExportFile(filePath);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        [HttpPost]
        [Route("CheckQuotationPrepared")]
        public async Task<HttpResponseMessage> CheckQuotationPrepared([FromBody]RFQRegisterRequestContext obj)
        {
            try
            {
                var response = await _IRFQRegisterServiceAsync.CheckQuotationPrepared(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("DeleteRFQRegister")]
        public async Task<HttpResponseMessage> DeleteRFQRegister([FromBody] RFQRegisterRequestContext obj)
        {
            try
            {
                // The service's integer result is returned as the payload without conversion.
                int response = await _IRFQRegisterServiceAsync.DeleteRFQRegister(obj).ConfigureAwait(false);
                return GetHttpResponse<object>(ResponseStatus.Success, response);
            }
            catch (Exception)
            {
                throw;
            }
        }

    }
}
