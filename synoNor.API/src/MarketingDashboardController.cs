/*
 * Serves the marketing dashboard as POST endpoints that all take the same
 * MarketingDashboardRequestContext body and pass it to the same-named method of the injected
 * IMarketingDashboardServiceAsync. Every action runs one pipeline: await the service, serialize
 * its result with SerializeToJsonDefaultHeaderName, parse that string back into a Json.NET token
 * tree, and hand the tree to GetHttpResponse with ResponseStatus.Success. The only state is the
 * service reference, so the actions are independent and may be called in any order.
 */
using DAL.Models.Request;
using synoNor.API.CustomAuthorization;
using synoNor.Common;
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
    /// <summary>
    /// The prefix and the authorization filter cover every action below; {namespace} is a route
    /// placeholder filled from the URL, giving addresses such as
    /// api/&lt;value&gt;/MarketingDashboard/InquiryAndAmount.
    /// </summary>
    [RoutePrefix("api/{namespace}/MarketingDashboard")]
    [CustomAuthorizationFilter]
    public class MarketingDashboardController : ControllerBase
    {
        /// <summary>
        /// The field has the same name as its interface type; C# name lookup makes calls like
        /// IMarketingDashboardServiceAsync.InquiryAndAmount(obj) bind to this instance rather than
        /// to the type.
        /// </summary>
        private IMarketingDashboardServiceAsync IMarketingDashboardServiceAsync;
        /// <summary>
        /// The constructor stores the resolver-supplied service without a check, so a null argument
        /// only shows up as a NullReferenceException on the first action call.
        /// </summary>
        public MarketingDashboardController(IMarketingDashboardServiceAsync _IMarketingDashboardServiceAsync)
        {
            IMarketingDashboardServiceAsync = _IMarketingDashboardServiceAsync;
        }

        [Route("InquiryAndAmount")]
        [HttpPost]
        public async Task<HttpResponseMessage> InquiryAndAmount([FromBody] MarketingDashboardRequestContext obj)
        {
            try
            {
                // ConfigureAwait(false) lets the rest of the action continue off the ASP.NET
                // request context, so nothing after the await may depend on HttpContext.Current. A
                // missing body binds obj as null, and it is forwarded as is.
                var response = await IMarketingDashboardServiceAsync.InquiryAndAmount(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                // DeserializeObject<object> yields a JObject, JArray or JValue, so the property
                // names written by the serialization step are fixed in the payload instead of
                // being worked out again from the service's result type.
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                // Nothing is logged or turned into an error response here; any failure leaves the
                // action as an exception, so Success is sent only when all three steps completed.
                throw ex;
            }
        }

        /// <summary>
        /// Same pipeline as InquiryAndAmount; a change to the shared steps must be repeated in
        /// every action of this controller.
        /// </summary>
        [Route("QuotationAndAmount")]
        [HttpPost]
        public async Task<HttpResponseMessage> QuotationAndAmount([FromBody] MarketingDashboardRequestContext obj)
        {
            try
            {
                var response = await IMarketingDashboardServiceAsync.QuotationAndAmount(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The route string is the client's address, so renaming the method does not require
        /// changing it, and changing it breaks callers.
        /// </summary>
        [Route("OrderReqandConversionper")]
        [HttpPost]
        public async Task<HttpResponseMessage> OrderReqandConversionper([FromBody] MarketingDashboardRequestContext obj)
        {
            try
            {
                var response = await IMarketingDashboardServiceAsync.OrderReqandConversionper(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Only forwards the request; how the average is derived is decided entirely by the
        /// service.
        /// </summary>
        [Route("AverageInqValue")]
        [HttpPost]
        public async Task<HttpResponseMessage> AverageInqValue([FromBody] MarketingDashboardRequestContext obj)
        {
            try
            {
                var response = await IMarketingDashboardServiceAsync.AverageInqValue(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same request type as the other actions, so any difference between the analyses comes
        /// from the service, not from this controller.
        /// </summary>
        [Route("InquiryAnalysis")]
        [HttpPost]
        public async Task<HttpResponseMessage> InquiryAnalysis([FromBody] MarketingDashboardRequestContext obj)
        {
            try
            {
                var response = await IMarketingDashboardServiceAsync.InquiryAnalysis(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Forwards to InquiryvsQuotation; the comparison itself is built in the service.
        /// </summary>
        [Route("InquiryvsQuotation")]
        [HttpPost]
        public async Task<HttpResponseMessage> InquiryvsQuotation([FromBody] MarketingDashboardRequestContext obj)
        {
            try
            {
                var response = await IMarketingDashboardServiceAsync.InquiryvsQuotation(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns whatever detail rows the service produces, wrapped the same way as the summary
        /// endpoints.
        /// </summary>
        [Route("InquiryDetails")]
        [HttpPost]
        public async Task<HttpResponseMessage> InquiryDetails([FromBody] MarketingDashboardRequestContext obj)
        {
            try
            {
                var response = await IMarketingDashboardServiceAsync.InquiryDetails(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same pipeline; only the service method differs.
        /// </summary>
        [Route("InquiryType")]
        [HttpPost]
        public async Task<HttpResponseMessage> InquiryType([FromBody] MarketingDashboardRequestContext obj)
        {
            try
            {
                var response = await IMarketingDashboardServiceAsync.InquiryType(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Last action of the controller; it follows the same serialize, parse and wrap steps.
        /// </summary>
        [Route("InquiryAbout")]
        [HttpPost]
        public async Task<HttpResponseMessage> InquiryAbout([FromBody] MarketingDashboardRequestContext obj)
        {
            try
            {
                var response = await IMarketingDashboardServiceAsync.InquiryAbout(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
