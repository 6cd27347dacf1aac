/*
 * Exposes report and chart queries as POST actions on the Reports controller, each passing its
 * bound request body to one _ReportsService method and wrapping the result in a Success response.
 * Most actions pass the service result through SerializeToJsonDefaultHeaderName and then parse
 * that JSON back with JsonConvert.DeserializeObject. The payload handed to GetHttpResponse is
 * therefore an untyped JSON token tree shaped by that serializer. GetCustomerOrderNo hands its
 * result over as is, and DispatchSlipReportExport returns a file through ExportFile instead of
 * JSON. No action validates its input or builds an error response of its own; any exception leaves
 * the action through its catch block.
 */
using DAL.Models;
using synoNor.API.CustomAuthorization;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;

namespace synoNor.API.Controllers.v1
{
    public partial class ReportsController : ControllerBase
    {
        /// <summary>
        /// Pattern shared by the actions below: await the service with ConfigureAwait(false),
        /// serialize, reparse, and wrap with ResponseStatus.Success. Because of
        /// ConfigureAwait(false), the lines after the await may run without the request's
        /// synchronization context, so code added there should not depend on HttpContext.Current.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetProductionVsRejectionTrendData")]
        public async Task<HttpResponseMessage> GetProductionVsRejectionTrendData([FromBody] GetProductionVsRejectionTrendData getProductionVsRejectionTrendData)
        {

            try
            {
                var response = await _ReportsService.GetProductionVsRejectionTrendData(getProductionVsRejectionTrendData).ConfigureAwait(false);
                // Serializing and reparsing replaces the service's typed result with a JToken
                // (JObject, JArray or JValue), or with null when the JSON text is "null". Whatever
                // property names SerializeToJsonDefaultHeaderName writes are the names the client
                // receives.
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                // The catch rethrows the caught exception object, so failures from the service or
                // from serialization propagate to Web API's exception handling rather than
                // becoming a Success response.
                throw ex;
            }

        }

        /// <summary>
        /// Shares the GetSalesAmountTrendMoMChart request type with the drill-through and download
        /// actions below, so a change to that model affects all three endpoints.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetSalesAmountTrendMoMChart")]
        public async Task<HttpResponseMessage> GetSalesAmountTrendMoMChart([FromBody] GetSalesAmountTrendMoMChart getSalesAmountTrendMoMChart)
        {

            try
            {
                var response = await _ReportsService.GetSalesAmountTrendMoMChart(getSalesAmountTrendMoMChart).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }




        /// <summary>
        /// Takes the same request body as GetSalesAmountTrendMoMChart but calls the service's
        /// drill-through method; the result goes through the same serialize-and-reparse path.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetSalesAmountTrendMoMChartDrillThrough")]
        public async Task<HttpResponseMessage> GetSalesAmountTrendMoMChartDrillThrough([FromBody] GetSalesAmountTrendMoMChart getSalesAmountTrendMoMChart)
        {

            try
            {
                var response = await _ReportsService.GetSalesAmountTrendMoMChartDrillThrough(getSalesAmountTrendMoMChart).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }



        /// <summary>
        /// This download route still answers with a JSON body via GetHttpResponse. In this file,
        /// only DispatchSlipReportExport answers with a file, through ExportFile.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetSalesAmountTrendMoMChartDownload")]
        public async Task<HttpResponseMessage> GetSalesAmountTrendMoMChartDownload([FromBody] GetSalesAmountTrendMoMChart getSalesAmountTrendMoMChart)
        {

            try
            {
                var response = await _ReportsService.GetSalesAmountTrendMoMChartDownload(getSalesAmountTrendMoMChart).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }



        /// <summary>
        /// Binds GetManageSchedulingPlanning, a request type no other action in this file uses.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetMonthPlaningDetails")]
        public async Task<HttpResponseMessage> GetMonthPlaningDetails([FromBody] GetManageSchedulingPlanning getManageSchedulingPlanning)
        {

            try
            {

                var response = await _ReportsService.GetMonthPlaningDetails(getManageSchedulingPlanning).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }



        /// <summary>
        /// The only action here that skips SerializeToJsonDefaultHeaderName. The service result
        /// goes to GetHttpResponse as a typed object, so its field names follow whatever
        /// GetHttpResponse does with it rather than the naming the other actions get from the round
        /// trip.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetCustomerOrderNo")]
        public async Task<HttpResponseMessage> GetCustomerOrderNo([FromBody] CustomerOrderNoRequestContext customerOrderNoRequestContext)
        {
            try
            {

                var response = await _ReportsService.GetCustomerOrderNo(customerOrderNoRequestContext).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }





        /// <summary>
        /// Binds the fully qualified type
        /// synoNor.Common.Models.Request.DispatchAdvicePendingReport, the same type
        /// GetDispatchAdviceNo binds, so changes to that model affect both endpoints.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("DispatchAdvicePendingReport")]
        public async Task<HttpResponseMessage> DispatchAdvicePendingReport([FromBody] synoNor.Common.Models.Request.DispatchAdvicePendingReport obj)
        {
            try
            {

                var response = await _ReportsService.DispatchAdvicePendingReport(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



        /// <summary>
        /// Accepts the same body as DispatchAdvicePendingReport, so one client request object can
        /// drive both the report and this lookup.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetDispatchAdviceNo")]
        public async Task<HttpResponseMessage> GetDispatchAdviceNo([FromBody] synoNor.Common.Models.Request.DispatchAdvicePendingReport obj)
        {
            try
            {

                var response = await _ReportsService.GetDispatchAdviceNo(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



        /// <summary>
        /// Reuses the GetMeltingLogSheet request model and passes it whole to the service.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetMinMaxPropertyOfMetalOrCasting")]
        public async Task<HttpResponseMessage> GetMinMaxPropertyOfMetalOrCasting([FromBody] GetMeltingLogSheet obj)
        {
            try
            {
                var response = await _ReportsService.GetMinMaxPropertyOfMetalOrCasting(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Like GetSalesAmountTrendMoMChartDownload, this returns JSON through GetHttpResponse
        /// rather than a file.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetItemInventoryDetailsRMDownload")]
        public async Task<HttpResponseMessage> GetItemInventoryDetailsRMDownload([FromBody] GetInventoryRM obj)
        {
            try
            {

                var response = await _ReportsService.GetItemInventoryDetailsRMDownload(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }




        /// <summary>
        /// Binds StockRequestContext; the response follows the common serialize-and-reparse path.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetBatchWiseStockBreakup")]
        public async Task<HttpResponseMessage> GetBatchWiseStockBreakup([FromBody] StockRequestContext obj)
        {
            try
            {
                var response = await _ReportsService.GetBatchWiseStockBreakup(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Only the entityId of the GetMetalGrade body reaches the service; no other field of the
        /// request is read.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetPortCodeFromOrder")]
        public async Task<HttpResponseMessage> GetPortCodeFromOrder([FromBody] GetMetalGrade getMetalDetails)
        {
            try
            {
                // Without a request body, getMetalDetails is null and reading entityId throws
                // NullReferenceException, which the catch rethrows. Unlike the other awaits here,
                // this one omits ConfigureAwait(false), so the rest of the method resumes on the
                // captured request context.
                var response = await _ReportsService.GetPortCodeFromOrder(getMetalDetails.entityId);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Shares the MeltingMasterEntries request type with GetHeatNo_MeltingAndPouringRegister
        /// below.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetStdVsActualConsumption")]
        public async Task<HttpResponseMessage> GetStdVsActualConsumption([FromBody] MeltingMasterEntries  meltingMasterEntries)
        {
            try
            {
                var response = await _ReportsService.GetStdVsActualConsumption(meltingMasterEntries).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



        /// <summary>
        /// Takes the same MeltingMasterEntries body as GetStdVsActualConsumption and passes it
        /// whole to the service.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetHeatNo_MeltingAndPouringRegister")]
        public async Task<HttpResponseMessage> GetHeatNo_MeltingAndPouringRegister([FromBody] MeltingMasterEntries meltingMasterEntries)
        {
            try
            {
                var response = await _ReportsService.GetHeatNo_MeltingAndPouringRegister(meltingMasterEntries).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// The request type has the same name as this action; the body is passed whole to the
        /// service.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("CastingWiseConsumption")]
        public async Task<HttpResponseMessage> CastingWiseConsumption([FromBody] CastingWiseConsumption obj)
        {
            try
            {
                var response = await _ReportsService.CastingWiseConsumption(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Binds GetDispatchDetailReport and returns the reparsed service result.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("SalesVsReturn")]
        public async Task<HttpResponseMessage> SalesVsReturn([FromBody] GetDispatchDetailReport getDispatchDetailReport)
        {
            try
            {
                var response = await _ReportsService.SalesVsReturn(getDispatchDetailReport).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// The GetCustomerOrderSplit body is also bound by GetPurchaseOrderData below, so both
        /// endpoints change together if that model changes.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("CustomerOrderSplit")]
        public async Task<HttpResponseMessage> CustomerOrderSplit([FromBody] GetCustomerOrderSplit getCustomerOrderSplit)
        {
            try
            {
                var response = await _ReportsService.CustomerOrderSplit(getCustomerOrderSplit).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// This action carries no CustomAuthorizationFilter attribute, unlike every other action in
        /// this file. Otherwise it follows the common path, using the same request type as
        /// CustomerOrderSplit.
        /// </summary>
        [HttpPost]
        [Route("GetPurchaseOrderData")]
       public async Task<HttpResponseMessage> GetPurchaseOrderData([FromBody] GetCustomerOrderSplit getCustomerOrderSplit)
        {
            try
            {
                var response = await _ReportsService.GetPurchaseOrderData(getCustomerOrderSplit).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }




        /// <summary>
        /// Returns a file rather than JSON: the service produces a file path, and ExportFile builds
        /// the HTTP response from that path.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("DispatchSlipReportExport")]
        public async Task<HttpResponseMessage> DispatchSlipReportExport([FromBody] GetDispatchSlipReport getDispatchSlipReport)
        {
            try
            {
                var filePath = await _ReportsService.DispatchSlipReportExportAsync(getDispatchSlipReport).ConfigureAwait(false);
                // A failure inside ExportFile also leaves through the catch below, with no Success
                // response sent.
                return ExportFile(filePath);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



    }
}
