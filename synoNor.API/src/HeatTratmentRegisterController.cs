/*
 * Exposes the heat-treatment register operations as HTTP endpoints under one route prefix. Each
 * action passes its request to the injected service and wraps the awaited result in a success
 * response. The only state is the service reference set in the constructor, which every action
 * shares. All actions except GetTotalRecords pass the service result through
 * SerializeToJsonDefaultHeaderName and then parse that JSON back into an untyped object with
 * JsonConvert.DeserializeObject, so the payload takes whatever shape that JSON string has;
 * GetTotalRecords passes its result on unchanged. Every action rethrows any exception instead of
 * building an error response.
 */
using DAL.Models.Request;
using synoNor.API.CustomAuthorization;
using synoNor.Common.Models;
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
    /// The {namespace} segment is a route template placeholder filled from the URL; no action here
    /// binds it to a parameter. The authorization filter on the next line applies to every action
    /// in the class.
    /// </summary>
    [RoutePrefix("api/{namespace}/HeatTratment")]
    [CustomAuthorizationFilter]
    public class HeatTratmentRegisterController : ControllerBase
    {
        /// <summary>
        /// Assigned once through constructor injection and then only read by the actions.
        /// </summary>
        private IHeatTratmentRegisterServiceAsync _heatTratmentRegisterServiceAsync;
        public HeatTratmentRegisterController(IHeatTratmentRegisterServiceAsync heatTratmentRegisterServiceAsync)
        {
            _heatTratmentRegisterServiceAsync = heatTratmentRegisterServiceAsync;
        }

        /// <summary>
        /// Every action except GetCycleNo is a POST that reads the same
        /// HeatPropertiesRegisterRequestContext from the body, so one request model carries the
        /// inputs for every query.
        /// </summary>
        [HttpPost, Route("GetDataForRegister")]
        public async Task<HttpResponseMessage> GetDataForRegister([FromBody] HeatPropertiesRegisterRequestContext obj)
        {
            try
            {
                // ConfigureAwait(false) lets the rest of the method resume without the captured
                // request context, which the following lines do not use.
                var response = await _heatTratmentRegisterServiceAsync.GetDataForRegister(obj).ConfigureAwait(false);
                // Serializing and then deserializing without a target type turns the result into a
                // Newtonsoft token tree. The response therefore carries the property names written
                // by SerializeToJsonDefaultHeaderName rather than those from a direct
                // serialization of the service type.
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                // Rethrowing leaves error handling to whatever sits above the controller; no
                // error-status response is built here.
                throw ex;
            }
        }

        /// <summary>
        /// Unlike the other actions, this one hands the count result to GetHttpResponse as
        /// returned, with no JSON round trip.
        /// </summary>
        [HttpPost, Route("GetTotalRecords")]
        public async Task<HttpResponseMessage> GetTotalRecords([FromBody] HeatPropertiesRegisterRequestContext obj)
        {
            try
            {
                var response = await _heatTratmentRegisterServiceAsync.GetTotalRecords(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost, Route("GetCycleType")]
        public async Task<HttpResponseMessage> GetCycleType([FromBody] HeatPropertiesRegisterRequestContext obj)
        {
            try
            {
                var response = await _heatTratmentRegisterServiceAsync.GetCycleType(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This is the only GET action: it takes no body and calls the service with no input.
        /// </summary>
        [HttpGet, Route("GetCycleNo")]
        public async Task<HttpResponseMessage> GetCycleNo()
        {
            try
            {
                var response = await _heatTratmentRegisterServiceAsync.GetCycleNo().ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost, Route("GetCastingHTDetail")]
        public async Task<HttpResponseMessage> GetCastingHTDetail([FromBody] HeatPropertiesRegisterRequestContext obj)
        {
            try
            {
                var response = await _heatTratmentRegisterServiceAsync.GetCastingHTDetail(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost, Route("GetHeatTreatmentLogSheet")]
        public async Task<HttpResponseMessage> GetHeatTreatmentLogSheet([FromBody] HeatPropertiesRegisterRequestContext obj)
        {
            try
            {
                var response = await _heatTratmentRegisterServiceAsync.GetHeatTreatmentLogSheet(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost, Route("GetTimeDetails")]
        public async Task<HttpResponseMessage> GetTimeDetails([FromBody] HeatPropertiesRegisterRequestContext obj)
        {
            try
            {
                var response = await _heatTratmentRegisterServiceAsync.GetTimeDetails(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost, Route("GetEditLogHeatTreatment")]
        public async Task<HttpResponseMessage> GetEditLogHeatTreatment([FromBody] HeatPropertiesRegisterRequestContext obj)
        {
            try
            {
                var response = await _heatTratmentRegisterServiceAsync.GetEditLogHeatTreatment(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost, Route("GetDataForDownload")]
        public async Task<HttpResponseMessage> GetDataForDownload([FromBody] HeatPropertiesRegisterRequestContext obj)
        {
            try
            {
                var response = await _heatTratmentRegisterServiceAsync.GetDataForDownload(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// It follows the same flow as GetDataForRegister: a service call, the JSON round trip,
        /// then the success wrapper, and a failure propagates in the same way.
        /// </summary>
        [HttpPost, Route("GetHeatNo")]
        public async Task<HttpResponseMessage> GetHeatNo([FromBody] HeatPropertiesRegisterRequestContext obj)
        {
            try
            {
                var response = await _heatTratmentRegisterServiceAsync.GetHeatNo(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
