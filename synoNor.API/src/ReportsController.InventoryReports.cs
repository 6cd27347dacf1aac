/*
 * Exposes inventory report endpoints on ReportsController, each protected by
 * CustomAuthorizationFilter and forwarding its request to the _ReportsService field, which the
 * rest of the partial class supplies. Each action binds its request from the body if it has one,
 * awaits the matching service method, and returns the result through GetHttpResponse with an Ok
 * status. Most actions first turn the result into a JSON string with
 * SerializeToJsonDefaultHeaderName and parse it back. GetEmployee, GetOrderNumber, GetHeatNo and
 * the POST GetHeatCode pass the service object straight through. Two actions share the
 * "GetHeatCode" route and differ only by HTTP verb.
 */
using System;
using System.Threading.Tasks;
using System.Web.Http;


using synoNor.API.CustomAuthorization;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.Repository;
using synoNor.Servicie.Interface;
using Newtonsoft.Json;
using System.Net.Http;


namespace synoNor.API.Controllers.v1
{
    public partial class ReportsController : ControllerBase
    {
        /// <summary>
        ///     Get all material issue by products with value.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route(template: "GetMaterialIssueValueWiseReport")]
        public async Task<HttpResponseMessage>
            GetMaterialIssueValueWiseReport([FromBody] GetMaterialIssueValueWiseReport getMaterialIssueValueWiseReport)
        {
            // The try block covers the service call and the serialization step, so an exception
            // from either ends up in the catch below.
            try
            {
                // ConfigureAwait(false) lets the rest of the method resume without the captured
                // request context, so code added after the await must not rely on that context.
                var response =
                    await _ReportsService.GetMaterialIssueValueWiseReport(getMaterialIssueValueWiseReport)
                        .ConfigureAwait(continueOnCapturedContext: false);
                // The result becomes a string here and is parsed back on the next line, so the
                // client gets the property names this serialization writes rather than the ones
                // the response type would produce by default.
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                // JsonConvert.DeserializeObject without a target type gives back a Newtonsoft
                // token tree, such as a JObject or JArray, and that tree is what GetHttpResponse
                // sends back to the client.
                return GetHttpResponse((ResponseStatus)eResponseStatus.Ok, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                // The catch does nothing of its own; the exception leaves the action, so no Ok
                // response is built and Web API's error handling decides what the client receives.
                throw ex;
            }
        }

        /// <summary>
        ///     Get raw material details with expiry date.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route(template: "GetRawMaterialDetailsWithExpiryDate")]
        public async Task<HttpResponseMessage>
            GetRawMaterialDetailsWithExpiryDate([FromBody] GetMaterialWithExpDate getMaterialWithExpDate)
        {
            // Uses the same call, serialize, parse and respond pattern as the value-wise issue
            // report above.
            try
            {
                // The bound getMaterialWithExpDate is handed over unchecked; when the body is
                // missing or cannot be bound, Web API's [FromBody] gives null, and that null
                // reaches the service.
                var response =
                    await _ReportsService.GetRawMaterialDetailsWithExpiryDate(getMaterialWithExpDate)
                        .ConfigureAwait(continueOnCapturedContext: false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse((ResponseStatus)eResponseStatus.Ok, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        ///     Get all material issue employee response
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route(template: "GetEmployee")]
        public async Task<HttpResponseMessage> GetEmployee([FromBody] GetEmployee getEmployee)
        {
            // Only the service call is inside the try here, since no serialization step follows
            // it.
            try
            {
                // Unlike most actions in this file, the result goes to GetHttpResponse as a typed
                // object with no serialize and parse round trip, so its JSON naming is left to the
                // response path alone and can differ from the reports that do the round trip.
                var response = await _ReportsService.GetEmployee(getEmployee).ConfigureAwait(continueOnCapturedContext: false);
                return GetHttpResponse((ResponseStatus)eResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        ///     Get molding report.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route(template: "GetMoldingReport")]
        public async Task<HttpResponseMessage> GetMoldingReport([FromBody] GetMoldingReport getMoldingReport)
        {
            try
            {
                // Awaits the molding report from the service and reshapes it through the same
                // string round trip before replying.
                var response =
                    await _ReportsService.GetMoldingReport(getMoldingReport).ConfigureAwait(continueOnCapturedContext: false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse((ResponseStatus)eResponseStatus.Ok, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        ///     Get pattern log details.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route(template: "GetPatternLogDetails")]
        public async Task<HttpResponseMessage> GetPatternLogDetails([FromBody] GetPatternLogDetails getPatternLogDetails)
        {
            try
            {
                // Pattern log details follow the same round-trip path, so their field names are
                // set by SerializeToJsonDefaultHeaderName as well.
                var response =
                    await _ReportsService.GetPatternLogDetails(getPatternLogDetails).ConfigureAwait(continueOnCapturedContext: false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse((ResponseStatus)eResponseStatus.Ok, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        ///     Get all pending Return report
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route(template: "GetPendingReturnReport")]
        public async Task<HttpResponseMessage> GetPendingReturnReport([FromBody] GetPendingReturnReport getPendingReturnReport)
        {
            try
            {
                // The pending return report is forwarded and round-tripped exactly like the
                // reports above it.
                var response =
                    await _ReportsService.GetPendingReturnReport(getPendingReturnReport)
                        .ConfigureAwait(continueOnCapturedContext: false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse((ResponseStatus)eResponseStatus.Ok, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        ///     Get Pending returnable gatepass
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route(template: "GetPendingReturnableGatepass")]
        public async Task<HttpResponseMessage> GetPendingReturnableGatepass([FromBody] GetPendingReturnableGatepass getPendingReturnableGatepass)
        {
            try
            {
                // The pending returnable gatepass request goes to the service as bound; any
                // filtering is up to the service.
                var response =
                    await _ReportsService.GetPendingReturnableGatepass(getPendingReturnableGatepass)
                        .ConfigureAwait(continueOnCapturedContext: false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse((ResponseStatus)eResponseStatus.Ok, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        ///     Get purchase item wise stock break up
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route(template: "GetPurchaseItemWiseStockBreakUp")]
        public async Task<HttpResponseMessage> GetPurchaseItemWiseStockBreakUp([FromBody] GetPurchaseItemWiseStockBreakUp getPurchaseItemWiseStockBreakUp)
        {
            // GetPurchaseItemWiseStockBreakUp, GetGRNWiseStock and GetDeadInventoryDetails all
            // bind the same request class, so a change to that class affects all three endpoints.
            try
            {
                // The first of the three actions that share the GetPurchaseItemWiseStockBreakUp
                // request type.
                var response = await _ReportsService.GetPurchaseItemWiseStockBreakUp(getPurchaseItemWiseStockBreakUp).ConfigureAwait(continueOnCapturedContext: false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse((ResponseStatus)eResponseStatus.Ok, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        ///     Get GRN Wise Stock
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route(template: "GetGRNWiseStock")]
        public async Task<HttpResponseMessage> GetGRNWiseStock([FromBody] GetPurchaseItemWiseStockBreakUp getPurchaseItemWiseStockBreakUp)
        {
            try
            {
                // The GRN-wise stock report reuses the purchase item stock break-up request rather
                // than a type of its own, and only the service method it calls differs.
                var response = await _ReportsService.GetGRNWiseStock(getPurchaseItemWiseStockBreakUp).ConfigureAwait(continueOnCapturedContext: false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse((ResponseStatus)eResponseStatus.Ok, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        ///     Get Dead Inventory Details
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route(template: "GetDeadInventoryDetails")]
        public async Task<HttpResponseMessage> GetDeadInventoryDetails([FromBody] GetPurchaseItemWiseStockBreakUp getPurchaseItemWiseStockBreakUp)
        {
            try
            {
                // The dead inventory report is the third action bound to the
                // GetPurchaseItemWiseStockBreakUp request; the service method alone decides how it
                // reads that request.
                var response = await _ReportsService.GetDeadInventoryDetails(getPurchaseItemWiseStockBreakUp).ConfigureAwait(continueOnCapturedContext: false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse((ResponseStatus)eResponseStatus.Ok, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        ///     Get stock transaction report
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route(template: "GetStockTransactionReport")]
        public async Task<HttpResponseMessage> GetStockTransactionReport([FromBody] GetStockTransactionReport getStockTransactionReport)
        {
            try
            {
                // The stock transaction report has its own request type and otherwise follows the
                // shared round-trip pattern.
                var response = await _ReportsService.GetStockTransactionReport(getStockTransactionReport).ConfigureAwait(continueOnCapturedContext: false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse((ResponseStatus)eResponseStatus.Ok, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This action has no summary; it posts a GetInventoryProcessReport body to the service's
        /// inventory process report.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route(template: "GetInventoryProcessReport")]
        public async Task<HttpResponseMessage> GetInventoryProcessReport([FromBody]GetInventoryProcessReport getInventoryProcessReport)
        {
            try
            {
                // The result variable here is named result rather than response; it is handled the
                // same way.
                var result = await _ReportsService.GetInventoryProcessReport(getInventoryProcessReport).ConfigureAwait(continueOnCapturedContext: false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(result);
                return GetHttpResponse((ResponseStatus)eResponseStatus.Ok, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// GetWipProcessCost binds the same GetInventoryProcessReport type as the action above and
        /// the value-wise one below.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route(template: "GetWipProcessCost")]
        public async Task<HttpResponseMessage> GetWipProcessCost([FromBody]GetInventoryProcessReport getInventoryProcessReport)
        {
            try
            {
                // The same request object drives the WIP process cost calculation in the service,
                // so fields added to that type for one of these three reports are visible to all
                // of them.
                var result = await _ReportsService.GetWipProcessCost(getInventoryProcessReport).ConfigureAwait(continueOnCapturedContext: false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(result);
                return GetHttpResponse((ResponseStatus)eResponseStatus.Ok, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// The value-wise inventory process report is the third action taking
        /// GetInventoryProcessReport.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route(template: "GetInventoryProcessReportValueWise")]
        public async Task<HttpResponseMessage> GetInventoryProcessReportValueWise([FromBody]GetInventoryProcessReport getInventoryProcessReport)
        {
            try
            {
                // Only the service method differs from GetInventoryProcessReport; the serialize
                // and parse steps that follow are the same.
                var result = await _ReportsService.GetInventoryProcessReportValueWise(getInventoryProcessReport).ConfigureAwait(continueOnCapturedContext: false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(result);
                return GetHttpResponse((ResponseStatus)eResponseStatus.Ok, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Mold requirement for production has its own request type and no summary comment.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route(template: "GetMoldRequiredForProduction")]
        public async Task<HttpResponseMessage> GetMoldRequiredForProduction([FromBody]GetMoldRequiredForProduction getMoldRequiredForProduction)
        {
            try
            {
                // The service result is round-tripped like the other report endpoints before it is
                // wrapped in an Ok response.
                var response = await _ReportsService.GetMoldRequiredForProduction(getMoldRequiredForProduction).ConfigureAwait(continueOnCapturedContext: false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse((ResponseStatus)eResponseStatus.Ok, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        ///     Get Order Number
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route(template: "GetOrderNumber")]
        public async Task<HttpResponseMessage> GetOrderNumber([FromBody] synoNor.Common.Models.Response.GetOrderNo getOrderNumber)
        {
            // The request type is written out in full from synoNor.Common.Models.Response, so this
            // binds that GetOrderNo and not a same-named type from the other imported namespaces.
            // Keep the qualifier if usings change.
            try
            {
                // GetOrderNumber skips the serialize and parse round trip and hands the service
                // result to GetHttpResponse directly, like GetEmployee.
                var response = await _ReportsService.GetOrderNumber(getOrderNumber).ConfigureAwait(continueOnCapturedContext: false);
                return GetHttpResponse((ResponseStatus)eResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Get Heat NO
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route(template: "GetHeatNoStores")]
        public async Task<HttpResponseMessage> GetHeatNo([FromBody] GetHeatNo getHeatNo)
        {
            // The route template is "GetHeatNoStores", not the method name, so clients must call
            // that path to reach this action.
            try
            {
                // The heat number lookup result is returned as is, without the JSON round trip.
                var response = await _ReportsService.GetHeatNo(getHeatNo).ConfigureAwait(continueOnCapturedContext: false);
                return GetHttpResponse((ResponseStatus)eResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Get Heat Code
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route(template: "GetHeatCode")]
        public async Task<HttpResponseMessage> GetHeatCode([FromBody] GetHeatCode getHeatCode)
        {
            // This POST overload takes a GetHeatCode body; the GET action below shares its route
            // template.
            try
            {
                // The POST form passes the service result directly, while the GET form round-trips
                // its result, so the two can return differently shaped JSON for the same route.
                var response = await _ReportsService.GetHeatCode(getHeatCode).ConfigureAwait(continueOnCapturedContext: false);
                return GetHttpResponse((ResponseStatus)eResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Get Heat Code
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpGet]
        [Route(template: "GetHeatCode")]
        public async Task<HttpResponseMessage> GetHeatCode()
        {
            // Web API chooses between this parameterless action and the POST one by HTTP verb,
            // since both use the "GetHeatCode" template.
            try
            {
                // Calls the parameterless service overload, so this verb has no request body or
                // filter input.
                var response = await _ReportsService.GetHeatCode().ConfigureAwait(continueOnCapturedContext: false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse((ResponseStatus)eResponseStatus.Ok, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The order-wise stock report action has no summary; it follows the same flow as the other
        /// report endpoints.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route(template: "GetOrderWiseStockReport")]
        public async Task<HttpResponseMessage>GetOrderWiseStockReport([FromBody] GetOrderWiseStockReport getOrderWiseStockReport)
        {
            try
            {
                // The bound getOrderWiseStockReport goes to the service unchanged.
                var response =
                    await _ReportsService.GetOrderWiseStockReport(getOrderWiseStockReport)
                        .ConfigureAwait(continueOnCapturedContext: false);
                // As elsewhere, the string from SerializeToJsonDefaultHeaderName is parsed on the
                // next line, so it must be valid JSON or the parse throws and the catch below
                // rethrows the exception.
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse((ResponseStatus)eResponseStatus.Ok, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
