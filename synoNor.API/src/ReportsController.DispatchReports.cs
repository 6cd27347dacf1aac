/*
 * Exposes report queries as POST actions on the reports controller. Every action carries the
 * CustomAuthorizationFilter attribute and hands its bound request model to one method on the
 * shared _ReportsService field. Results leave by one of two paths. Most actions turn the service
 * result into JSON text with SerializeToJsonDefaultHeaderName, then parse that text back with
 * JsonConvert.DeserializeObject<object>, so GetHttpResponse receives a Newtonsoft token tree
 * shaped by that helper. The lookups for slip, challan and JO numbers, supply conditions, record
 * counts and approval rights pass the service result straight through. Every action reports
 * ResponseStatus.Success when it returns and rethrows whatever its try block raises, and none of
 * them keeps state between calls.
 */
using synoNor.API.CustomAuthorization;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.Repository;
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
        #region HeatCode Dispatch Report

        /// <summary>
        /// Get HeatNo wise report with details
        /// </summary>
        /// <param name="getHeatNoCastingDispatchReport"></param>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetHeatCodeCastingDispatchReport")]
        public async Task<HttpResponseMessage> GetHeatCodeCastingDispatchReport([FromBody] GetHeatNoCastingDispatchReport getHeatNoCastingDispatchReport)
        {
            // The try covers the service call, the JSON round trip and the response build, so a
            // failure in any of the three reaches the catch below instead of producing a Success
            // response.
            try
            {
                // The bound model goes to the service as it is, with no null or field check here,
                // so a request with an empty body reaches _ReportsService as null.
                // ConfigureAwait(false) lets the rest of the method run without resuming on the
                // request's synchronization context.
                var response = await _ReportsService.GetHeatCodeCastingDispatchReport(getHeatNoCastingDispatchReport).ConfigureAwait(false);
                // The result becomes JSON text through SerializeToJsonDefaultHeaderName, so
                // property names and formatting follow that helper rather than whatever
                // GetHttpResponse would do with the raw result object.
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                // DeserializeObject<object> parses the text into a JObject, JArray or primitive
                // token. For example, a list result comes back as a JArray, so the payload passed
                // on is plain JSON structure carrying the helper's names and no longer tied to the
                // service's result type.
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception e)
            {
                // Any exception is thrown again, so error responses come from whatever handles
                // unhandled exceptions further up the pipeline, not from this action.
                throw e;
            }
        }

        /// <summary>
        /// Get dispatch slip  wise details
        /// </summary>
        /// <param name="getCastingDispatchDetail"></param>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetCastingDispatchDetail")]
        public async Task<HttpResponseMessage> GetCastingDispatchDetail([FromBody] GetCastingDispatchDetail getCastingDispatchDetail)
        {
            try
            {
                // Same service-call, serialize and parse sequence as the heat code report; only
                // the request type and the service method differ, so the same null and failure
                // behaviour applies.
                var response = await _ReportsService.GetCastingDispatchDetail(getCastingDispatchDetail).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion HeatCode Dispatch Report

        #region GetCustomerTonnage
        /// <summary>
        /// Sends the bound GetCustomerTonnage model to _ReportsService.GetCustomerTonnage and
        /// returns the result through the same serialize-then-parse path as the dispatch reports
        /// above.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetCustomerTonnage")]
        public async Task<HttpResponseMessage> GetCustomerTonnage([FromBody] GetCustomerTonnage getCustomerTonnage)
        {
            try
            {
                var response = await _ReportsService.GetCustomerTonnage(getCustomerTonnage).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        #endregion GetCustomerTonnage

        #region Business Analysis Details

        /// <summary>
        /// Get BusinessAnalysis Details
        /// </summary>
        /// <param name="getBusinessAnalysisDetails"></param>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetBusinessAnalysisDetails")]
        public async Task<HttpResponseMessage> GetBusinessAnalysisDetails([FromBody] GetBusinessAnalysisDetails getBusinessAnalysisDetails)
        {
            try
            {
                // The details query returns its result through the JSON round trip, so the
                // property names clients see come from SerializeToJsonDefaultHeaderName.
                var response = await _ReportsService.GetBusinessAnalysisDetails(getBusinessAnalysisDetails).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Binds the same GetBusinessAnalysisDetails model as the details action, so one request
        /// body can drive both routes; only the service method called differs, and changes to that
        /// model affect both.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetBusinessAnalysisItems")]
        public async Task<HttpResponseMessage> GetBusinessAnalysisItems([FromBody] GetBusinessAnalysisDetails getBusinessAnalysisDetails)
        {
            try
            {
                var response = await _ReportsService.GetBusinessAnalysisItems(getBusinessAnalysisDetails).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion Business Analysis Details

        #region Dispatch Slip Number
        /// <summary>
        /// Get Dispatch Slip Number
        /// </summary>
        /// <param name="getDispatchSlipNumber"></param>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetDispatchSlipNumber")]
        public async Task<HttpResponseMessage> GetDispatchSlipNumber([FromBody] GetDispatchSlipNumber getDispatchSlipNumber)
        {
            try
            {
                var response = await _ReportsService.GetDispatchSlipNumber(getDispatchSlipNumber).ConfigureAwait(false);
                // Here the service result goes to GetHttpResponse directly, without the JSON round
                // trip, so its serialization is left entirely to that method; moving it onto the
                // round trip could change the field names clients receive.
                return this.GetHttpResponse(Common.Models.Response.ResponseStatus.Success, response);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion Dispatch Slip Number


        #region Cond Of Supply Data    
        /// <summary>
        /// Get CondOfSupply Data
        /// </summary>
        /// <param name="condOfSupply"></param>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("CondOfSupply")]
        public async Task<HttpResponseMessage> CondOfSupply([FromBody] CondOfSupply condOfSupply)
        {
            try
            {
                // Like the slip number lookup, the supply-condition result is passed through
                // unchanged rather than serialized and parsed first.
                var response = await _ReportsService.CondOfSupply(condOfSupply).ConfigureAwait(false);
                return this.GetHttpResponse(Common.Models.Response.ResponseStatus.Success, response);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion Cond Of Supply Data

        #region Dispatch Detail Report

        /// <summary>
        /// Get Dispatch Detail With Invoice Number
        /// </summary>
        /// <param name="getDispatchDetailReport"></param>
        /// <returns>Dispatch Data</returns>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetDispatchDetailReport")]
        public async Task<HttpResponseMessage> GetDispatchDetailReport([FromBody] GetDispatchDetailReport getDispatchDetailReport)
        {
            try
            {
                // The dispatch detail query takes a GetDispatchDetailReport model and follows the
                // serialize-then-parse path, so its payload shape is set by the helper.
                var response = await _ReportsService.GetDispatchDetailReport(getDispatchDetailReport).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception e)
            {
                throw e;
            }
        }


        #endregion Dispatch Detail Report

        #region Dispatch Vs Return Data    
        /// <summary>
        /// Get Dispatch VS Return Data
        /// </summary>
        /// <param name="getDispatchVsReturnData"></param>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetDispatchVsReturnData")]
        public async Task<HttpResponseMessage> GetDispatchVsReturnData([FromBody] GetDispatchVsReturnData getDispatchVsReturnData)
        {
            try
            {
                // Dispatch-versus-return data follows the same round trip; a service exception
                // skips both serialization steps and goes to the catch.
                var response = await _ReportsService.GetDispatchVsReturnData(getDispatchVsReturnData).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion Dispatch Vs Return Data

        #region Get Export Summary
        /// <summary>
        /// Get Export Summary Data 
        /// </summary>
        /// <param name="GetExportSummary"></param>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetExportSummary")]
        public async Task<HttpResponseMessage> GetExportSummary([FromBody] GetExportSummary GetExportSummary)
        {
            try
            {
                // The parameter has the same name as its type, GetExportSummary, so inside the
                // method that name refers to the bound argument, which is what the service
                // receives.
                var response = await _ReportsService.GetExportSummary(GetExportSummary).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion Get Export Summary

        #region Get HSN Sales Summary Report

        /// <summary>
        /// Get HSN Sales Summary Report
        /// </summary>
        /// <param name="getHSNSalesSummaryReport"></param>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetHSNSalesSummaryReport")]
        public async Task<HttpResponseMessage> GetHSNSalesSummaryReport([FromBody] GetHSNSalesSummaryReport getHSNSalesSummaryReport)
        {
            try
            {
                // The HSN summary result is serialized and reparsed before it is returned, like
                // the other report actions.
                var response = await _ReportsService.GetHSNSalesSummaryReport(getHSNSalesSummaryReport).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion Get HSN Sales Summary Report

        #region Get Customer Payment Details   

        /// <summary>
        /// Get Customer Payment Details
        /// </summary>
        /// <param name="getCustomerPaymentDetails"></param>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetCustomerPaymentDetails")]
        public async Task<HttpResponseMessage> GetCustomerPaymentDetails([FromBody] GetCustomerPaymentDetails getCustomerPaymentDetails)
        {
            try
            {
                // Customer payment details are returned through the same JSON round trip, keeping
                // their names consistent with the other report payloads.
                var response = await _ReportsService.GetCustomerPaymentDetails(getCustomerPaymentDetails).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion Get Customer Payment Details

        #region Metal Group Wise SalesC hart

        /// <summary>
        /// Get Metal Group Wise Sales Chart
        /// </summary>
        /// <param name="getMetalGroupWiseSalesChart"></param>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetMetalGroupWiseSalesChart")]
        public async Task<HttpResponseMessage> GetMetalGroupWiseSalesChart([FromBody] GetMetalGroupWiseSalesChart getMetalGroupWiseSalesChart)
        {
            try
            {
                // The chart data from the service is converted through the helper and parsed back
                // before it is handed to GetHttpResponse.
                var response = await _ReportsService.GetMetalGroupWiseSalesChart(getMetalGroupWiseSalesChart).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion Metal Group Wise SalesC hart

        #region Get Sales Report
        /// <summary>
        /// Get Sales Report 
        /// </summary>
        /// <param name="getSalesReport"></param>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetSalesReport")]
        public async Task<HttpResponseMessage> GetSalesReport([FromBody] GetSalesReport getSalesReport)
        {
            try
            {
                // The sales report follows the round trip; the bound GetSalesReport model reaches
                // the service without checks.
                var response = await _ReportsService.GetSalesReport(getSalesReport).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion Get Sales Report
        #region Get Dispatch Slip Number
        /// <summary>
        /// Get chalan Number
        /// </summary>
        /// <param name="getChalanNo"></param>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetChalanNo")]
        public async Task<HttpResponseMessage> GetChalanNo([FromBody] GetChalanNo getChalanNo)
        {
            try
            {
                // The challan number result is passed through directly, matching the other number
                // lookups rather than the report actions.
                var response = await _ReportsService.GetChalanNo(getChalanNo).ConfigureAwait(false);
                return this.GetHttpResponse(Common.Models.Response.ResponseStatus.Success, response);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion Get Dispatch Slip Number

        #region InvoiceReport

        /// <summary>
        /// The route is GetInvoiceReport, but the work goes to _ReportsService.GetDispatchRecords.
        /// The three actions below and GetInvoiceApprovalRight take the same GetDispatchRecords
        /// model, so a change to that model touches all five routes.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetInvoiceReport")]
        public async Task<HttpResponseMessage> GetInvoiceReport([FromBody] GetDispatchRecords getDispatchRecords)
        {
            try
            {
                var response = await _ReportsService.GetDispatchRecords(getDispatchRecords).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion InvoiceReport

        #region Get Dispatch Total Records Count

        /// <summary>
        /// Uses the same GetDispatchRecords model as GetInvoiceReport but passes the count result
        /// straight through, so a client can send one body to both routes and get records from one
        /// and their count from the other.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetDispatchTotalRecordsCount")]
        public async Task<HttpResponseMessage> GetDispatchTotalRecordsCount([FromBody] GetDispatchRecords getDispatchRecords)
        {
            try
            {
                var response = await _ReportsService.GetDispatchTotalRecordsCount(getDispatchRecords).ConfigureAwait(false);
                return this.GetHttpResponse(Common.Models.Response.ResponseStatus.Success, response);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion Get Dispatch Total Records Count

        #region GetInvoiceApprovalRight

        /// <summary>
        /// The parameter has no [FromBody], but Web API binds a complex type such as
        /// GetDispatchRecords from the request body by default, so this action reads the same kind
        /// of body as its neighbours.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetInvoiceApprovalRight")]
        public async Task<HttpResponseMessage> GetInvoiceApprovalRight(GetDispatchRecords obj)
        {
            try
            {
                var response = await _ReportsService.GetInvoiceApprovalRight(obj).ConfigureAwait(false);
                return this.GetHttpResponse(Common.Models.Response.ResponseStatus.Success, response);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion GetInvoiceApprovalRight

        #region GetDispatchRecordsForDownload

        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetDispatchRecordsForDownload")]
        public async Task<HttpResponseMessage> GetDispatchRecordsForDownload([FromBody] GetDispatchRecords getDispatchRecords)
        {
            try
            {
                // The download variant still returns the serialized-and-parsed service result as a
                // normal response payload through GetHttpResponse, not as a separate file content
                // type.
                var response = await _ReportsService.GetDispatchRecordsForDownload(getDispatchRecords).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion GetDispatchRecordsForDownload        

        #region GetDeliveryChallanWithDetails

        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetDeliveryChallanWithDetails")]
        public async Task<HttpResponseMessage> GetDeliveryChallanWithDetails([FromBody] GetDispatchRecords getDispatchRecords)
        {
            try
            {
                // Challan details use the shared GetDispatchRecords model and the JSON round trip,
                // like the invoice report.
                var response = await _ReportsService.GetDeliveryChallanWithDetails(getDispatchRecords).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion GetDeliveryChallanWithDetails

        #region Get JO No
        /// <summary>
        /// Get JO Number
        /// </summary>
        /// <param name="getJONo"></param>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetJONo")]
        public async Task<HttpResponseMessage> GetJONo([FromBody] GetJONo getJONo)
        {
            try
            {
                // The JO number result is passed through without the round trip, the last of the
                // direct-return lookups in this controller part.
                var response = await _ReportsService.GetJONo(getJONo).ConfigureAwait(false);
                return this.GetHttpResponse(Common.Models.Response.ResponseStatus.Success, response);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion Get JO No
    }
}
