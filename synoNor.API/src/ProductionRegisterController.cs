/*
 * Exposes production-register operations as POST endpoints. Each binds the JSON body to a
 * ProductionRegisterRequestContext, makes one call on the injected production service and wraps
 * the result unchanged in a success response. Nothing is reshaped here; each result goes straight
 * to GetHttpResponse. The service reference from the constructor is the only shared state.
 * Exceptions are thrown on to the caller, and the status is Success whenever the service returns,
 * even if the result is empty or null.
 */
using System;
using System.Threading.Tasks;
using System.Web.Http;
using System.Net.Http;
using synoNor.Servicie.Interface;
using DAL.Models.Request;
using DAL.Models;
using synoNor.API.CustomAuthorization;
using synoNor.Common.Models.Response;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// The {namespace} route value comes from the URL, so the same actions answer under any value
    /// in that segment. The authorization filter on the class runs for every action here.
    /// </summary>
    [RoutePrefix("api/{namespace}/ProductionRegister")]
    [CustomAuthorizationFilter]
    public class ProductionRegisterController : ControllerBase
    {
        #region Declare variables
        /// <summary>
        /// Assigned only in the constructor and used by every action. It is never checked for null,
        /// so a missing service surfaces as an exception on the first call that uses it.
        /// </summary>
        IProductionRegisterServiceAsync _productionService;
        #endregion
        #region Constructor
        public ProductionRegisterController(IProductionRegisterServiceAsync ProductionRegisterServiceAsync)
        {
            _productionService = ProductionRegisterServiceAsync;
        }
        #endregion

        #region GetDieCodeProduction
        /// <summary>
        /// Get Production Die Code
        /// </summary>
        /// <param name="request"></param>
        /// <returns>Get Die Code Details</returns>
        [HttpPost]
        [Route("GetDieCodeProduction")]
        public async Task<HttpResponseMessage> GetDieCodeProduction([FromBody] ProductionRegisterRequestContext request)
        {
            // Failures are caught and thrown again as the same exception object, so no error
            // response is built in this class; every action repeats this.
            try
            {
                // ConfigureAwait(false) means the continuation may run off the request's captured
                // context. This holds for the actions down to GetEditLogProductionEntry, which
                // switches to plain awaits.
                var response = await _productionService.GetDieCodeProductionAsync(request).ConfigureAwait(false);
                // The service result is handed over as object with no conversion, so its written
                // form depends on GetHttpResponse and the response writer.
                return GetHttpResponse<object>(ResponseStatus.Success, response);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region GetDieNameProduction
        /// <summary>
        /// Get Production Die Name
        /// </summary>
        /// <param name="request"></param>
        /// <returns>Get Die Name Details</returns>
        [HttpPost]
        [Route("GetDieNameProduction")]
        public async Task<HttpResponseMessage> GetDieNameProduction([FromBody] ProductionRegisterRequestContext request)
        {
            try
            {
                // Same pass-through as the die-code lookup, using the same request type; which
                // fields of the request matter is decided by the service.
                var response = await _productionService.GetDieNameProductionAsync(request).ConfigureAwait(false);
                return GetHttpResponse<object>(ResponseStatus.Success, response);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region GetCastingCode
        /// <summary>
        /// Get Casting Code
        /// </summary>
        /// <param name="request"></param>
        /// <returns>Get Casting Code Details</returns>
        [HttpPost]
        [Route("GetCastingCode")]
        public async Task<HttpResponseMessage> GetCastingCode([FromBody] ProductionRegisterRequestContext request)
        {
            try
            {
                // The casting-code result is returned unchanged under a success status, including
                // when the service returns no rows.
                var response = await _productionService.GetCastingCodeAsync(request).ConfigureAwait(false);
                return GetHttpResponse<object>(ResponseStatus.Success, response);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region GetBatchNoData
        /// <summary>
        /// Get Batch No Data
        /// </summary>
        /// <param name="request"></param>
        /// <returns>Get Batch No Data</returns>
        [HttpPost]
        [Route("GetBatchNoData")]
        public async Task<HttpResponseMessage> GetBatchNoData([FromBody] ProductionRegisterRequestContext request)
        {
            try
            {
                // Batch data is looked up by the service from the posted request; no validation of
                // the body happens before the call.
                var response = await _productionService.GetBatchNoDataAsync(request).ConfigureAwait(false);
                return GetHttpResponse<object>(ResponseStatus.Success, response);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region GetProductionDetails
        /// <summary>
        /// Get Production Details
        /// </summary>
        /// <param name="request"></param>
        /// <returns>Get Production Details</returns>
        [HttpPost]
        [Route("GetProductionDetails")]
        public async Task<HttpResponseMessage> GetProductionDetails([FromBody] ProductionRegisterRequestContext request)
        {
            try
            {
                // A null body would reach the service as null, since the action calls the service
                // without checking the bound request.
                var response = await _productionService.GetProductionDetailsAsync(request).ConfigureAwait(false);
                return GetHttpResponse<object>(ResponseStatus.Success, response);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region DeleteProduction
        /// <summary>
        /// Delete Production
        /// </summary>
        /// <param name="request"></param>
        /// <returns>Delete Result</returns>
        [HttpPost]
        [Route("DeleteProduction")]
        public async Task<HttpResponseMessage> DeleteProduction([FromBody] ProductionRegisterRequestContext request)
        {
            try
            {
                // The deletion happens inside the service, and this action returns whatever the
                // service reports. A failed delete shows up as Success unless the service throws.
                var response = await _productionService.DeleteProductionAsync(request).ConfigureAwait(false);
                return GetHttpResponse<object>(ResponseStatus.Success, response);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region GetTotalProductionRecordsAsync
        /// <summary>
        /// Get Total Production Records
        /// </summary>
        /// <param name="request"></param>
        /// <returns>Total Production Records</returns>
        [HttpPost]
        [Route("GetTotalProductionRecordsAsync")]
        public async Task<HttpResponseMessage> GetTotalProductionRecordsAsync([FromBody] ProductionRegisterRequestContext request)
        {
            try
            {
                // The record total comes from the service call; nothing here caches or combines it
                // with GetProductionDetails.
                var response = await _productionService.GetTotalProductionRecordsAsync(request).ConfigureAwait(false);
                return GetHttpResponse<object>(ResponseStatus.Success, response);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region GetEditLogProductionEntry
        /// <summary>
        /// Get Edit Log Production Entry
        /// </summary>
        /// <param name="request"></param>
        /// <returns>Edit Log Production Entry</returns>
        [HttpPost]
        [Route("GetEditLogProductionEntry")]
        public async Task<HttpResponseMessage> GetEditLogProductionEntry([FromBody] ProductionRegisterRequestContext request)
        {
            try
            {
                // From here on the awaits drop ConfigureAwait(false), so these continuations
                // resume on the captured request context.
                var result = await _productionService.GetEditLogProductionEntryAsync(request);
                return GetHttpResponse<object>(ResponseStatus.Success, result);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region GetProductionCavityDetails
        /// <summary>
        /// Get Production Cavity Details
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("GetProductionCavityDetails")]
        public async Task<HttpResponseMessage> GetProductionCavityDetails([FromBody] ProductionRegisterRequestContext request)
        {
            try
            {
                // Cavity details are passed through unchanged under a success status.
                var result = await _productionService.GetProductionCavityDetailsAsync(request);
                return GetHttpResponse<object>(ResponseStatus.Success, result);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region GetProductionDetailsDieExcelAsync
        /// <summary>
        /// Get Production Die Excel
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("GetProductionDetailsDieExcelAsync")]
        public async Task<HttpResponseMessage> GetProductionDetailsDieExcelAsync([FromBody] ProductionRegisterRequestContext request)
        {
            try
            {
                // Despite the spreadsheet-style name, this action returns the service result as a
                // normal response payload; no file content or headers are set here.
                var result = await _productionService.GetProductionDetailsDieExcelAsync(request);
                return GetHttpResponse<object>(ResponseStatus.Success, result);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region GetProductionCastingDetailsAsync
        /// <summary>
        /// Get Production Casting Details
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("GetProductionCastingDetailsAsync")]
        public async Task<HttpResponseMessage> GetProductionCastingDetailsAsync([FromBody] ProductionRegisterRequestContext request)
        {
            try
            {
                // Casting details are returned as the service produced them, with no round trip or
                // filtering.
                var result = await _productionService.GetProductionCastingDetailsAsync(request);
                return GetHttpResponse<object>(ResponseStatus.Success, result);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region FetchDieCodeFromMetalAsync
        /// <summary>
        /// Get DieCode From Metal
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("FetchDieCodeFromMetalAsync")]
        public async Task<HttpResponseMessage> FetchDieCodeFromMetalAsync([FromBody] ProductionRegisterRequestContext request)
        {
            try
            {
                // The die-code lookup by metal is done entirely by the service from the posted
                // request; the result is returned unchanged.
                var result = await _productionService.FetchDieCodeFromMetalAsync(request);
                return GetHttpResponse<object>(ResponseStatus.Success, result);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region FetchDieNameFromMetalAsync
        /// <summary>
        /// Get DieName From Metal
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("FetchDieNameFromMetalAsync")]
        public async Task<HttpResponseMessage> FetchDieNameFromMetalAsync([FromBody] ProductionRegisterRequestContext request)
        {
            try
            {
                // Mirrors FetchDieCodeFromMetalAsync but calls the die-name lookup; the result is
                // likewise wrapped as success without conversion.
                var result = await _productionService.FetchDieNameFromMetalAsync(request);
                return GetHttpResponse<object>(ResponseStatus.Success, result);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

    }
}
