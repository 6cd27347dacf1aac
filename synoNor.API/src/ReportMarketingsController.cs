/*
 * Handles report-marketing customer lookups over HTTP. Each action reads a request body, passes
 * five of its fields to the injected async service and wraps the service's result in a success
 * envelope sent with 200 OK. GetCastingName makes the same service call with the same arguments as
 * GetReportMarketingCustomer.
 */
using synoNor.API.CustomAuthorization;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.Db.Entities;
using synoNor.Servicie.Interface;
using System;
using System.Data.SqlClient;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;

namespace synoNor.API.Controllers.v1
{
    [CustomAuthorizationFilter]
    [RoutePrefix("api/{namespace}/ReportMarketings")]
    public class ReportMarketingsController : ControllerBase
    {
        /// <summary>
        /// Set once in the constructor and shared by both actions.
        /// </summary>
        private IReportMarketingServiceAsync _ReportMarketingService;
        const string flagType = "C";

        public ReportMarketingsController(IReportMarketingServiceAsync ReportmarketingService)
        {
            this._ReportMarketingService = ReportmarketingService;
        }

        [HttpPost]
        [Route("GetReportMarketingCustomer")]
        public async Task<HttpResponseMessage> GetReportMarketingCustomer([FromBody] GetReportMarketingRateHistory getReportMarketingRateHistory)
        {
            try
            {
                // Arguments go in this order: entityId, plantId, customerFlag, codeOrName,
                // IsAllCustomers. Any exception from the service is rethrown, so no envelope is
                // built on failure.
                var response = await _ReportMarketingService.GetReportMarketingCustomer(getReportMarketingRateHistory.entityId, getReportMarketingRateHistory.plantId, getReportMarketingRateHistory.customerFlag, getReportMarketingRateHistory.codeOrName, getReportMarketingRateHistory.IsAllCustomers).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }
        public async Task<HttpResponseMessage> GetCastingName([FromBody] GetReportMarketingRateHistory getReportMarketingRateHistory)
        {
            try
            {
                // Same service call and arguments as GetReportMarketingCustomer, so both actions
                // return identical data for the same body.
                var response = await _ReportMarketingService.GetReportMarketingCustomer(getReportMarketingRateHistory.entityId, getReportMarketingRateHistory.plantId, getReportMarketingRateHistory.customerFlag, getReportMarketingRateHistory.codeOrName, getReportMarketingRateHistory.IsAllCustomers).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }




        /// <summary>
        /// The HTTP status is always 200 OK, whatever responseStatus holds, so clients must read
        /// the outcome from the envelope's status.
        /// </summary>
        protected HttpResponseMessage GetHttpResponse<T>(ResponseStatus responseStatus, T responseModel)
        {
            return Request.CreateResponse(HttpStatusCode.OK, new HttpResponse<T>(responseStatus, responseModel));
        }

    }
}
