/*
 * Exposes the dispatch-advice service over HTTP. Each action takes the posted request model (or
 * nothing, for the single GET), passes it to one method of the injected
 * IDispatchAdviceServiceAsync, and wraps the result with GetHttpResponse and ResponseStatus.Ok.
 * The only state is the service reference set in the constructor, which every action shares, and
 * no action here needs another to run first. Most actions send the result through
 * SerializeToJsonDefaultHeaderName and JsonConvert before wrapping it, while the insert, update,
 * stock, series-type and integer-status actions pass the raw value. An exception from the service
 * leaves the action through its catch block, so no error response is built in this class.
 */
namespace synoNor.API.Controllers.v1
{
    using DAL.Models.Request;
    using synoNor.API.CustomAuthorization;
    using synoNor.Common.Models.Response;
    using synoNor.Servicie.Interface;
    using Newtonsoft.Json;
    using System;
    using System.Net.Http;
    using System.Threading.Tasks;
    using System.Web.Http;

    /// <summary>  
    /// Controller for Dispatch Advice  
    /// </summary>  
    [RoutePrefix("api/{namespace}/DispatchAdvice")]
    [CustomAuthorizationFilter]
    public class DispatchAdviceController : ControllerBase
    {
        #region Fields  

        /// <summary>  
        /// Instance of DispatchAdviceService
        /// </summary>  
        private IDispatchAdviceServiceAsync dispatchAdviceService;
        #endregion

        /// <summary>  
        /// Initializes a new instance of the <see cref="DispatchAdviceController" /> class.  
        /// </summary>  
        /// <param name="dispatchAdviceService">Instance of DispatchAdviceService to use.</param>  
        public DispatchAdviceController(IDispatchAdviceServiceAsync dispatchAdviceService)
        {
            // Set once here and never reassigned, so all actions use the same service instance; a
            // null argument is not checked and would surface as a NullReferenceException on the
            // first action call.
            this.dispatchAdviceService = dispatchAdviceService;
        }

        /// <summary>
        /// The route combines with the class prefix, so a client posts to
        /// api/{namespace}/DispatchAdvice/PendingUniqueCastingFromCustomer, with the JSON body
        /// bound to DispatchAdviceRequestContext.
        /// </summary>
        [HttpPost]
        [Route("PendingUniqueCastingFromCustomer")]
        public async Task<HttpResponseMessage> PendingUniqueCastingFromCustomerAsync([FromBody] DispatchAdviceRequestContext obj)
        {
            // The same try/catch shape is repeated in every action below; the catch does no
            // logging or translation, so any failure reaches the Web API pipeline unchanged.
            try
            {
                // ConfigureAwait(false) lets the rest of the method run without the captured
                // request synchronization context; the lines after the await only serialize and
                // wrap, so they do not need that context.
                var response = await dispatchAdviceService.PendingUniqueCastingFromCustomerAsync(obj).ConfigureAwait(false);
                // Serializing here fixes the JSON property naming to whatever
                // SerializeToJsonDefaultHeaderName applies, before GetHttpResponse sees the data.
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                // Parsing the string back with DeserializeObject<object> yields a Newtonsoft token
                // tree (JObject, JArray or JValue), so the response carries the already-named JSON
                // shape rather than the typed service object.
                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                // Rethrowing the caught exception means a failed service call never produces a
                // ResponseStatus.Ok response from this action.
                throw ex;
            }
        }

        /// <summary>
        /// Same request model and the same serialize-then-parse wrapping as the action above; only
        /// the service method called differs.
        /// </summary>
        [HttpPost]
        [Route("PendingOrderNo")]
        public async Task<HttpResponseMessage> PendingOrderNoAsync([FromBody] DispatchAdviceRequestContext obj)
        {
            try
            {
                var response = await dispatchAdviceService.PendingOrderNoAsync(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Takes the same DispatchAdviceRequestContext body and reuses the JSON round trip, so its
        /// output naming matches the other fetch actions.
        /// </summary>
        [HttpPost]
        [Route("PendingOrderNoByCasting")]
        public async Task<HttpResponseMessage> PendingOrderNoByCastingAsync([FromBody] DispatchAdviceRequestContext obj)
        {
            try
            {
                var response = await dispatchAdviceService.PendingOrderNoByCastingAsync(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Follows the shared POST pattern: bind the body, await the service, round-trip the result
        /// through JSON, and wrap it as Ok.
        /// </summary>
        [HttpPost]
        [Route("FetchCustomerTransporter")]
        public async Task<HttpResponseMessage> FetchCustomerTransporterAsync([FromBody] DispatchAdviceRequestContext obj)
        {
            try
            {
                var response = await dispatchAdviceService.FetchCustomerTransporterAsync(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The action keeps the underscore route and method name of the service call it forwards
        /// to, so the URL segment is Fetch_Ledger_TaxPer exactly.
        /// </summary>
        [HttpPost]
        [Route("Fetch_Ledger_TaxPer")]
        public async Task<HttpResponseMessage> Fetch_Ledger_TaxPer([FromBody] DispatchAdviceRequestContext obj)
        {
            try
            {
                var response = await dispatchAdviceService.Fetch_Ledger_TaxPer(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The only GET action in the class: it binds no body and calls the service with no
        /// arguments, so its result cannot vary with request data passed here.
        /// </summary>
        [HttpGet]
        [Route("FetchLastEnteredInvoice")]
        public async Task<HttpResponseMessage> FetchLastEnteredInvoice()
        {
            try
            {
                var response = await dispatchAdviceService.FetchLastEnteredInvoice().ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The body is passed to the service as a whole; the controller itself reads none of its
        /// fields.
        /// </summary>
        [HttpPost]
        [Route("GetTallyConfiguration")]
        public async Task<HttpResponseMessage> GetTallyConfiguration([FromBody] DispatchAdviceRequestContext obj)
        {
            try
            {
                var response = await dispatchAdviceService.GetTallyConfiguration(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Uses the shared DispatchAdviceRequestContext body and the same JSON round trip before
        /// returning Ok.
        /// </summary>
        [HttpPost]
        [Route("GetInvoiceDetails")]
        public async Task<HttpResponseMessage> GetInvoiceDetails([FromBody] DispatchAdviceRequestContext obj)
        {
            try
            {
                var response = await dispatchAdviceService.GetInvoiceDetails(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same shape as the other fetch actions; the underscore in the route must match the client
        /// URL exactly, because attribute routes are matched by their literal segments.
        /// </summary>
        [HttpPost]
        [Route("Fetch_CompanyDetail")]
        public async Task<HttpResponseMessage> Fetch_CompanyDetail([FromBody] DispatchAdviceRequestContext obj)
        {
            try
            {
                var response = await dispatchAdviceService.Fetch_CompanyDetail(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Forwards the bound body unchanged and returns the round-tripped JSON of the service
        /// result.
        /// </summary>
        [HttpPost]
        [Route("GetInvoiceCastingDetails")]
        public async Task<HttpResponseMessage> GetInvoiceCastingDetails([FromBody] DispatchAdviceRequestContext obj)
        {
            try
            {
                var response = await dispatchAdviceService.GetInvoiceCastingDetails(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Forwards the whole request context; no field is read or checked in the controller before
        /// the call.
        /// </summary>
        [HttpPost]
        [Route("QtyByOrderId")]
        public async Task<HttpResponseMessage> QtyByOrderId([FromBody] DispatchAdviceRequestContext obj)
        {
            try
            {
                var response = await dispatchAdviceService.QtyByOrderId(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Unlike most actions here, the body binds to FetchHeatwiseStockBreakupRequest, so clients
        /// must send that model's fields rather than DispatchAdviceRequestContext.
        /// </summary>
        [HttpPost]
        [Route("FetchHeatwiseStockBreakup")]
        public async Task<HttpResponseMessage> FetchHeatwiseStockBreakupAsync([FromBody] FetchHeatwiseStockBreakupRequest obj)
        {
            try
            {
                var response = await dispatchAdviceService.FetchHeatwiseStockBreakupAsync(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Binds the shared request context and applies the same serialize-then-parse step before
        /// wrapping.
        /// </summary>
        [HttpPost]
        [Route("Fetch_OrderDetails_MultipleCasting")]
        public async Task<HttpResponseMessage> Fetch_OrderDetails_MultipleCastingAsync([FromBody] DispatchAdviceRequestContext obj)
        {
            try
            {
                var response = await dispatchAdviceService.Fetch_OrderDetails_MultipleCastingAsync(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Another pass-through fetch; the service result is reshaped only by the JSON round trip.
        /// </summary>
        [HttpPost]
        [Route("Fetch_DispatchAdviceTransportDetails")]
        public async Task<HttpResponseMessage> Fetch_DispatchAdviceTransportDetails([FromBody] DispatchAdviceRequestContext obj)
        {
            try
            {
                var response = await dispatchAdviceService.Fetch_DispatchAdviceTransportDetails(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The service result goes straight to GetHttpResponse without the JSON round trip, so its
        /// wire format depends on GetHttpResponse and the configured formatter, not on
        /// SerializeToJsonDefaultHeaderName.
        /// </summary>
        [HttpPost]
        [Route("InsertInvoice")]
        public async Task<HttpResponseMessage> InsertInvoice([FromBody] DispatchAdviceRequestContext obj)
        {
            try
            {
                var response = await dispatchAdviceService.Insert_InvoiceAsync(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Mirrors InsertInvoice: the same request model, Update_InvoiceAsync in place of
        /// Insert_InvoiceAsync, and the raw result wrapped without re-serialization.
        /// </summary>
        [HttpPost]
        [Route("UpdateInvoice")]
        public async Task<HttpResponseMessage> UpdateInvoice([FromBody] DispatchAdviceRequestContext obj)
        {
            try
            {
                var response = await dispatchAdviceService.Update_InvoiceAsync(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the raw service result without the JSON round trip, like the insert and update
        /// actions.
        /// </summary>
        [HttpPost]
        [Route("FetchCastingGradeStock")]
        public async Task<HttpResponseMessage> FetchCastingGradeStock([FromBody] DispatchAdviceRequestContext obj)
        {
            try
            {
                var response = await dispatchAdviceService.FetchCastingGradeStock(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The body binds to DAL.Models.SeriesTypes rather than a request context, and the result
        /// is wrapped without re-serialization.
        /// </summary>
        [HttpPost]
        [Route("GetSeriesType")]
        public async Task<HttpResponseMessage> GetSeriesType([FromBody] DAL.Models.SeriesTypes obj)
        {
            try
            {
                var response = await dispatchAdviceService.GetSeriesType(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Synchronous action: the service call blocks the request thread and returns an int status
        /// that is wrapped as Ok whatever its value.
        /// </summary>
        [HttpPost]
        [Route("CheckPaymentReceiptForInvoiceRegister")]
        public HttpResponseMessage CheckPaymentReceiptForInvoiceRegister([FromBody] DispatchAdviceRequestContext obj)
        {
            try
            {
                // With an empty body, Web API binds obj as null, so reading obj.DispatchID throws
                // before the service is reached.
                int status = dispatchAdviceService.CheckPaymentReceiptForInvoiceRegister(obj.DispatchID, obj.EntityId);
                return GetHttpResponse(ResponseStatus.Ok, status);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Also synchronous, and it returns the service's int status unchanged inside an Ok
        /// response.
        /// </summary>
        [HttpPost]
        [Route("DeleteDispatchForInvoiceRegister")]
        public HttpResponseMessage DeleteDispatchForInvoiceRegister([FromBody] DispatchAdviceRequestContext obj)
        {
            try
            {
                // Seven fields are read from the body and passed positionally, so their order must
                // match the service method's parameter list; a null obj throws here, as in the
                // action above.
                int status = dispatchAdviceService.DeleteDispatchForInvoiceRegister(obj.DispatchID, obj.IsHeatwise, obj.isBatchwise, obj.IsCastCodeEnable, obj.userId, obj.isCancel, obj.PageName);
                return GetHttpResponse(ResponseStatus.Ok, status);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Uses its own request model, CheckLaterDateValidationRequest, and runs synchronously like
        /// the two actions above it.
        /// </summary>
        [HttpPost]
        [Route("CheckLaterDateValidation")]
        public HttpResponseMessage CheckLaterDateValidation([FromBody] CheckLaterDateValidationRequest obj)
        {
            try
            {
                // The seven request fields are passed positionally in this order, and the int
                // result is wrapped as Ok without any interpretation.
                int status = dispatchAdviceService.CheckLaterDateValidation(obj.Parameter, obj.No, obj.Date, obj.SeriesId, obj.IntId, obj.EntityId, obj.Id);
                return GetHttpResponse(ResponseStatus.Ok, status);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The route name and the service method differ: this route calls GetEntryNumber with an
        /// EntryNumberRequest body, and the result goes through the JSON round trip.
        /// </summary>
        [HttpPost]
        [Route("GetExportInvoiceEntryNumber")]
        public async Task<HttpResponseMessage> GetExportInvoiceEntryNumber([FromBody] EntryNumberRequest obj)
        {
            try
            {
                var response = await dispatchAdviceService.GetEntryNumber(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject<object>(jsonResponse));

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Binds the shared request context, awaits the service, and returns the round-tripped JSON
        /// as Ok.
        /// </summary>
        [HttpPost]
        [Route("Fetch_Dispatch_Details")]
        public async Task<HttpResponseMessage> Fetch_Dispatch_Details([FromBody] DispatchAdviceRequestContext obj)
        {
            try
            {
                var response = await dispatchAdviceService.Fetch_Dispatch_Details(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Follows the same pass-through and JSON round-trip steps as Fetch_Dispatch_Details,
        /// calling Fetch_Dispatch_Trans instead.
        /// </summary>
        [HttpPost]
        [Route("Fetch_Dispatch_Trans")]
        public async Task<HttpResponseMessage> Fetch_Dispatch_Trans([FromBody] DispatchAdviceRequestContext obj)
        {
            try
            {
                var response = await dispatchAdviceService.Fetch_Dispatch_Trans(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Forwards the shared request model unchanged and wraps the re-parsed JSON of the service
        /// result.
        /// </summary>
        [HttpPost]
        [Route("Fetch_DispatchHeatwiseStock")]
        public async Task<HttpResponseMessage> Fetch_DispatchHeatwiseStock([FromBody] DispatchAdviceRequestContext obj)
        {
            try
            {
                var response = await dispatchAdviceService.Fetch_DispatchHeatwiseStock(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This is the last action in the class, and it uses the same bind, await,
        /// serialize-then-parse and wrap sequence as the other fetch routes.
        /// </summary>
        [HttpPost]
        [Route("Fetch_EwayDetails")]
        public async Task<HttpResponseMessage> Fetch_EwayDetails([FromBody] DispatchAdviceRequestContext obj)
        {
            try
            {
                var response = await dispatchAdviceService.Fetch_EwayDetails(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                // As in every action here, an exception from Fetch_EwayDetails is rethrown, so the
                // client never gets an Ok response for that call.
                throw ex;
            }
        }
    }
}
