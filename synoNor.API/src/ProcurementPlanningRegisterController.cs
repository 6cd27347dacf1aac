/*
 * Serves the procurement planning register as POST endpoints under
 * api/{namespace}/ProcurementPlanning, passing each request body to the injected
 * IProcurementPlanningRegisterServiceAsync. The two data endpoints return the service result after
 * a JSON round trip, and the delete endpoint returns it unchanged. The download endpoint first
 * rebuilds a letterhead image on disk from bytes fetched through ImageDataProvider. It then passes
 * that image's file URI, or an empty string, to the service and sends back the returned path
 * through ExportFile.
 */
using DAL;
using DAL.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;

namespace synoNor.API.Controllers.v1
{
    [RoutePrefix(prefix: "api/{namespace}/ProcurementPlanning")]
    [API.CustomAuthorization.CustomAuthorizationFilter]
    public class ProcurementPlanningRegisterController : ControllerBase
    {
        private IProcurementPlanningRegisterServiceAsync _IProcurementPlanningRegisterServiceAsync;
        /// <summary>
        /// Supplies the header and footer image bytes that DownloadFooterHeadFromDB writes to disk.
        /// </summary>
        private ImageDataProvider _ImageDataProvider;
        public ProcurementPlanningRegisterController(IProcurementPlanningRegisterServiceAsync IprocurementPlanningRegisterServiceAsync, ImageDataProvider ImageDataProvider)
        {
            _IProcurementPlanningRegisterServiceAsync = IprocurementPlanningRegisterServiceAsync;
            _ImageDataProvider = ImageDataProvider;
        }


        [HttpPost]
        [Route("GetProcurementRegisterData")]
        public async Task<HttpResponseMessage> GetProcurementRegisterData([FromBody] ProcurementPlanningRegister obj)
        {
            try
            {
                var response = await _IProcurementPlanningRegisterServiceAsync.GetProcurementRegisterData(obj).ConfigureAwait(false);
                var jsonResponse = response.SerializeToJsonDefaultHeaderName();
                return this.GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }


        }

        [HttpPost]
        [Route("GetProcurementDownloadData")]
        public async Task<HttpResponseMessage> GetProcurementDownloadData([FromBody] ProcurementPlanningRegister obj)
        {
            try
            {
                var response = await _IProcurementPlanningRegisterServiceAsync.GetProcurementDownloadData(obj).ConfigureAwait(false);
                var jsonResponse = response.SerializeToJsonDefaultHeaderName();
                return this.GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes the image stored for imageType and entityId to FileName in the default company
        /// images folder. FileMode.Create replaces any earlier file of that name, so a 2,048-byte
        /// image yields a 2,048-byte file, and a null result writes nothing.
        /// </summary>
        public void DownloadFooterHeadFromDB(string imageType, int entityId, string FileName)
        {
         
            var file = _ImageDataProvider.GetHeaderFooterImage(imageType, entityId);

            var byteImageLogo = file;
            byte[] profileImage = byteImageLogo;
            byte[] ImageArray = null;
            if (profileImage != null && Convert.ToString(profileImage) != "")
                ImageArray = (byte[])profileImage;
            if (ImageArray != null)
            {
                var unixDateTime = Convert.ToString(DateTime.Now.ToFileTime());
                FileStream fs = new FileStream(Path.Combine(GetDefaultCompanyImagesPath(), FileName), FileMode.Create, FileAccess.Write);
                fs.Write(ImageArray, 0, ImageArray.Length);
                fs.Flush();
                fs.Close();
            }
        }

        [CustomAuthorization.CustomAuthorizationFilter]
        [HttpPost]
        [Route("ProcurementPlanningDownload")]
        public async Task<HttpResponseMessage> ProcurementPlanningDownload([FromBody] ProcurementPlanningRegister request)
        {
            try
            {
                var entityId = request.EntityId;
                // Deleting the old letterhead first makes the check below find it missing, so the
                // image for this request's EntityId is fetched again on each call rather than
                // reused.
                if (System.IO.File.Exists(GetLetterHeadImagePath())) System.IO.File.Delete(GetLetterHeadImagePath());
                if (!System.IO.File.Exists(GetLetterHeadImagePath()))
                {
                    DownloadFooterHeadFromDB("LetterHead", request.EntityId, "LetterHead.jpeg");
                }
                string letterHeadImage = File.Exists(GetLetterHeadImagePath()) ? new Uri(Path.Combine(new string[] { GetLetterHeadImagePath() })).AbsoluteUri : string.Empty;
               
                var filePath = await _IProcurementPlanningRegisterServiceAsync.ProcurementPlanningDownload(request, request.EntityId, letterHeadImage).ConfigureAwait(false);
                return ExportFile(filePath);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("DeleteProcurementData")]
        public async Task<HttpResponseMessage> DeleteProcurementData([FromBody] ProcurementPlanningRegister obj)
        {
            try
            {
                var response = await _IProcurementPlanningRegisterServiceAsync.DeleteProcurementData(obj).ConfigureAwait(false);

                // The delete result is returned as object without the JSON round trip.
                return this.GetHttpResponse<object>(ResponseStatus.Success, response);
            }
            catch (Exception)
            {
                throw;
            }
        }

    }
}
