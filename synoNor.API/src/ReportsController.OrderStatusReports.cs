/*
 * Exposes report endpoints in one part of a partial API controller. Each action hands its route or
 * body values to the reports service, then either wraps the returned data in a success response or
 * sends back the file the service produced through ExportFile. Endpoints that return report rows
 * pass the result through the shared JSON helper and back into an untyped object before wrapping
 * it. The purchase order and invoice exports first rewrite company image files on disk from the
 * image provider, then hand their locations to the service. Those image paths come from methods
 * that take no request argument, so the delete, download and check order inside an export decides
 * which picture the service sees.
 */
using System.IO;
using System.Threading.Tasks;
using System.Net.Http;
using System.Web.Http;
using synoNor.Common.Models.Response;
using System;
using Newtonsoft.Json;
using synoNor.API.CustomAuthorization;
using synoNor.Common.Models.Request;
using DAL;
using synoNor.Servicie.Interface;

namespace synoNor.API.Controllers.v1
{
    public partial class ReportsController : ControllerBase
    {
        /// <summary>
        /// Returns itemwise sales invoice data for the request body. IsRequestFromApp() tells the
        /// service whether the caller is the app. The service result is wrapped as is, without the
        /// JSON round trip the status reports use.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("ItemwiseSalesInvoice")]
        public async Task<HttpResponseMessage> ItemwiseSalesInvoice([FromBody] GetItemwiseSalesInvoice getItemwiseSalesInvoice)
        {
            try
            {
                var returnvalue = await _ReportsService.ItemwiseSalesInvoice(getItemwiseSalesInvoice, IsRequestFromApp()).ConfigureAwait(false);
                var response = returnvalue;
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds a purchase order summary file for one entity. For each of letterhead, logo and
        /// footer it deletes any existing file, downloads the entity's image, then passes the path
        /// only if a file now exists. An entity without a stored image therefore gets an empty
        /// string instead of a leftover picture from an earlier call. No authorization filter
        /// attribute is applied here, unlike the POST endpoints.
        /// </summary>
        [HttpGet]
        [Route("PurchaseOrderSummary/Export/{PurchaseOrderId}/{EntityId}")]
        public async Task<HttpResponseMessage> PurchaseOrderSummaryExport(Guid PurchaseOrderId, int EntityId)
        {
            try
            {
                // Deleting first makes the next existence check false in the normal case, so the
                // download runs on every call; if the provider has no image, no file is left
                // behind.
                if (File.Exists(GetLetterHeadImagePath())) File.Delete(GetLetterHeadImagePath());
                if (!File.Exists(GetLetterHeadImagePath()))
                {
                    DownloadFooterHeadFromDB("LetterHead", EntityId, "LetterHead.jpeg");
                }
                if (File.Exists(GetLogoImagePath())) File.Delete(GetLogoImagePath());
                if (!File.Exists(GetLogoImagePath()))
                {
                    DownloadFooterHeadFromDB("Logo", EntityId, "Logo.jpeg");
                }
                if (File.Exists(GetFooterImagePath())) File.Delete(GetFooterImagePath());
                if (!File.Exists(GetFooterImagePath()))
                {
                    DownloadFooterHeadFromDB("FooterHead", EntityId, "Footer.jpeg");
                }
                string letterHeadImage = File.Exists(GetLetterHeadImagePath()) ? new Uri(Path.Combine(GetLetterHeadImagePath())).AbsoluteUri : string.Empty;
                string logoImage = File.Exists(GetLogoImagePath()) ? Path.Combine(GetLogoImagePath()) : string.Empty;
                string footerImage = File.Exists(GetFooterImagePath()) ? Path.Combine(GetFooterImagePath()) : string.Empty;
                // The service receives the images in the order logo, letterhead, footer, which
                // differs from the order they are prepared above.
                var filePath = await _ReportsService.PurchaseOrderSummaryExport(PurchaseOrderId, EntityId, logoImage, letterHeadImage, footerImage).ConfigureAwait(false);
                return ExportFile(filePath);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Fetches one image type for an entity and writes it under FileName in
        /// GetDefaultCompanyImagesPath(), replacing any file of that name through FileMode.Create.
        /// When the provider returns null nothing is written, and the caller's later existence
        /// check then falls back to an empty path.
        /// </summary>
        public void DownloadFooterHeadFromDB(string imageType, int entityId, string FileName)
        {
            var ImageReturnValue = _ImageDataProvider.GetHeaderFooterImage(imageType, entityId);
            Byte[] bytes = ImageReturnValue;
            Byte[] img = null;

            // Only a non-null byte array is copied into img; otherwise img stays null and the
            // write block is skipped.
            if (bytes != null && Convert.ToString(bytes) != "")
                img = bytes;
            if (img != null)
            {
                // Writes the whole array from offset 0. Flushing and closing release the file
                // handle, so the export code can read the file right after this returns.
                FileStream fs = new FileStream(Path.Combine(GetDefaultCompanyImagesPath(), FileName), FileMode.Create, FileAccess.Write);
                fs.Write(img, 0, img.Length);
                fs.Flush();
                fs.Close();
            }
        }

        /// <summary>
        /// Exports the melting log sheet for a batch and metal. No image preparation is done here;
        /// the service receives only the four route values.
        /// </summary>
        [HttpGet]
        [Route("MeltingLogSheet/Export/{batchId}/{metalId}/{userId}/{entityId}")]
        public async Task<HttpResponseMessage> MeltingLogSheet(int batchId, int metalId, int userId, int entityId)
        {
            try
            {
                var filePath = await _ReportsService.MeltingLogSheetExport(batchId, metalId, userId, entityId).ConfigureAwait(false);
                return ExportFile(filePath);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Invoice export refreshes only the letterhead, using the same delete, download and check
        /// steps as the purchase order export. It passes the letterhead to the service as a file
        /// URI.
        /// </summary>
        [HttpGet]
        [Route("InvoiceReport/Export/{dispatchId}/{entityId}")]
        public async Task<HttpResponseMessage> InvoiceReport(int dispatchId, int entityId)
        {
            try
            {
                if (File.Exists(GetLetterHeadImagePath())) File.Delete(GetLetterHeadImagePath());
                if (!File.Exists(GetLetterHeadImagePath()))
                {
                    DownloadFooterHeadFromDB("LetterHead", entityId, "LetterHead.jpeg");
                }
                string letterHeadImage = File.Exists(GetLetterHeadImagePath()) ? new Uri(Path.Combine(GetLetterHeadImagePath())).AbsoluteUri : string.Empty;
                var filePath = await _ReportsService.InvoiceReportExport(dispatchId, entityId, letterHeadImage).ConfigureAwait(false);
                return ExportFile(filePath);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Uses the logo only if a file already exists at the logo path. Unlike the other exports,
        /// this method does not download it first, so the picture is whatever the last download
        /// left there. Pattern and core image locations are passed as paths without checking that
        /// they exist.
        /// </summary>
        [HttpGet]
        [Route("PatternMethodCard/Export/{patternId}/{userId}/{entityId}")]
        public async Task<HttpResponseMessage> PatternMethodCard(Guid patternId, int userId, int entityId)
        {
            try
            {
                string logoImage = File.Exists(GetLogoImagePath()) ? Path.Combine(GetLogoImagePath()) : string.Empty;
                string patternImagePath = GetPatternImagePath();
                string coreImagePath = GetCoreImagePath();
                var filePath = await _ReportsService.PatternMethodCardExport(patternId, userId, entityId, logoImage, patternImagePath, coreImagePath).ConfigureAwait(false);
                return ExportFile(filePath);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns delivery status rows. The result is serialized by
        /// SerializeToJsonDefaultHeaderName and parsed back with JsonConvert.DeserializeObject into
        /// an untyped JSON object. The client therefore sees the shape that helper writes, not the
        /// default serialization of the service type.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetDeliveryStatusReport")]
        public async Task<HttpResponseMessage> GetDeliveryStatusReport([FromBody] GetDeliveryStatus getDeliveryStatus)
        {
            try
            {
                var response = await _ReportsService.GetDeliveryStatusReport(getDeliveryStatus).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Takes the same request type as GetDeliveryStatusReport, but the service writes a file.
        /// entityId is passed again as its own argument even though it is also inside the request.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("DeliveryStatusReportExport")]
        public async Task<HttpResponseMessage> DeliveryStatusReportExport([FromBody] GetDeliveryStatus getDeliveryStatus)
        {
            try
            {
                var filePath = await _ReportsService.DeliveryStatusReportExport(getDeliveryStatus, getDeliveryStatus.entityId).ConfigureAwait(false);
                return ExportFile(filePath);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Returns order status rows for the filter, using the same JSON round trip as the delivery
        /// status report.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("OrderStatusReport")]
        public async Task<HttpResponseMessage> OrderStatusReport([FromBody] GetOrderStatus getOrderStatus)
        {
            try
            {
                var response = await _ReportsService.OrderStatusReport(getOrderStatus).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Stock variant of the order status report. It takes the same request type and returns its
        /// rows the same way.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("OrderStatusReportStock")]
        public async Task<HttpResponseMessage> OrderStatusReportStock([FromBody] GetOrderStatus getOrderStatus)
        {
            try
            {
                var response = await _ReportsService.OrderStatusReportStock(getOrderStatus).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// File export of the order status report; the path the service returns is sent back
        /// through ExportFile.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("OrderStatusReportExport")]
        public async Task<HttpResponseMessage> OrderStatusReportExport([FromBody] GetOrderStatus getOrderStatus)
        {
            try
            {
                var filePath = await _ReportsService.OrderStatusReportExport(getOrderStatus).ConfigureAwait(false);
                return ExportFile(filePath);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }     
        
        
        /// <summary>
        /// Returns ready-for-dispatch rows through the same serialize and parse round trip before
        /// wrapping them.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetReadyForDispatchReport")]
        public async Task<HttpResponseMessage> GetReadyForDispatchReport([FromBody] GetReadyForDispatch getReadyForDispatch)
        {
            try
            {
                var response = await _ReportsService.GetReadyForDispatchReport(getReadyForDispatch).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// File export for the same ready-for-dispatch filter. Only the request body goes to the
        /// service, with no separate entity argument.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("ReadyForDispatchExport")]
        public async Task<HttpResponseMessage> ReadyForDispatchExport([FromBody] GetReadyForDispatch getReadyForDispatch)
        {
            try
            {
                var filePath = await _ReportsService.ReadyForDispatchExport(getReadyForDispatch).ConfigureAwait(false);
                return ExportFile(filePath);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Calls the plural service method ScheduledDeliveryReports and returns its rows through
        /// the JSON round trip.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("ScheduledDeliveryReport")]
        public async Task<HttpResponseMessage> ScheduledDeliveryReport([FromBody] GetScheduleReportStatus getScheduleReportStatus)
        {
            try
            {
                var response = await _ReportsService.ScheduledDeliveryReports(getScheduleReportStatus).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// As in DeliveryStatusReportExport, entityId is taken from the body and passed again as a
        /// separate service argument.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("ScheduledDeliveryExport")]
        public async Task<HttpResponseMessage> ScheduledDeliveryExport([FromBody] GetScheduleReportStatus getScheduleReportStatus)
        {
            try
            {
                var filePath = await _ReportsService.ScheduledDeliveryExport(getScheduleReportStatus, getScheduleReportStatus.entityId).ConfigureAwait(false);
                return ExportFile(filePath);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Calls the same OrderStatusReport service method as the OrderStatusReport endpoint, so
        /// both routes return identical results for the same body. Despite its parameter name, the
        /// body is a GetOrderStatus. This await has no ConfigureAwait(false), so it resumes on the
        /// request context.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("PendingOrderStatus")]
        public async Task<HttpResponseMessage> PendingOrderStatus([FromBody] GetOrderStatus getCastingWip)
        {
            try
            {
                var response = await _ReportsService.OrderStatusReport(getCastingWip);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Unpacks plant, series type, page name and the block flag from the body into separate
        /// service arguments. The result is wrapped directly, without the JSON round trip.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetSeriesType")]
        public async Task<HttpResponseMessage> GetSeriesType([FromBody] SeriesTypes seriesTypes)
        {
            try
            {
                var response = await _ReportsService.GetSeriesType(seriesTypes.PlantId, seriesTypes.SeriesType, seriesTypes.PageName,seriesTypes.IsBlock);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns metal types for an entity and forwards assemblyNotFetch as given. It shares the
        /// GetMetalGrade request type but reads only these two fields from it.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetMetalType")]
        public async Task<HttpResponseMessage> GetMetalType([FromBody] GetMetalGrade getMetalDetails)
        {
            try
            {
                var response = await _ReportsService.GetMetalType(getMetalDetails.entityId, getMetalDetails.assemblyNotFetch);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Passes the whole GetMetalGrade body to the service, whereas GetMetalType passes only two
        /// of its fields.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetMetalGrade")]
        public async Task<HttpResponseMessage> GetMetalGrade([FromBody] GetMetalGrade getMetalDetails)
        {
            try
            {
                var response = await _ReportsService.GetMetalGrade(getMetalDetails);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns customer order schedule rows through the JSON round trip, using the same request
        /// type as the scheduled delivery endpoints.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("CustomerOrderScheduleReport")]
        public async Task<HttpResponseMessage> CustomerOrderScheduleReport([FromBody] GetScheduleReportStatus getScheduleReportStatus)
        {
            try
            {
                var response = await _ReportsService.CustomerOrderScheduleReport(getScheduleReportStatus).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns order numbers that match the body; the result is wrapped directly.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetOrderNo")]
        public async Task<HttpResponseMessage> GetOrderNo([FromBody] GetOrderNo getOrderNo)
        {
            try
            {
                var response = await _ReportsService.GetOrderNo(getOrderNo).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// GET endpoint with no inputs, so the service call receives no entity or filter values
        /// from this layer.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpGet]
        [Route("GetMoldType")]
        public async Task<HttpResponseMessage> GetMoldType()
        {
            try
            {
                var response = await _ReportsService.GetMoldType().ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns sand types for the body filter and wraps the result directly.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetSandType")]
        public async Task<HttpResponseMessage> GetSandType([FromBody] GetSandType getSandType)
        {
            try
            {
                var response = await _ReportsService.GetSandType(getSandType).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
