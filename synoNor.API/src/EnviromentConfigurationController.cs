/*
 * Exposes environment-configuration lookups and updates over HTTP, with every action a thin
 * pass-through to the injected async configuration service. Read-style actions await a sequence of
 * untyped rows and turn it into a JSON string with the inherited SerializeToJsonDefaultHeaderName
 * helper. They then parse that string back into an untyped Newtonsoft token and hand it to
 * GetHttpResponse with a Success status. Update-style actions get a plain int or bool from the
 * service and wrap it directly, skipping the JSON round trip. Apart from the service reference,
 * the actions share no state and need no particular call order.
 */
using System;
using System.Web.Http;
using System.Threading.Tasks;
using synoNor.API.CustomAuthorization;
using synoNor.Servicie.Interface;
using synoNor.Common.Models.Response;
using Newtonsoft.Json;
using DAL.Models.Request;
using System.Net.Http;
using System.Collections;
using System.Collections.Generic;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// The route template has a {namespace} segment before the controller path. The class-level
    /// filter covers every action below, so no action repeats an authorization check.
    /// </summary>
    [RoutePrefix("api/{namespace}/EnviromentConfiguration")]
    [CustomAuthorizationFilter]
    public class EnviromentConfigurationController : ControllerBase
    {
        /// <summary>
        /// Set once in the constructor and read by every action; the controller keeps no other data
        /// between the await and the response.
        /// </summary>
        private IEnviromentConfigurationServiceAsync _enviromentConfigurationService;
        /// <summary>
        /// The service arrives through constructor injection and is not null-checked here, so a
        /// null service only fails when an action first dereferences the field.
        /// </summary>
        public EnviromentConfigurationController(IEnviromentConfigurationServiceAsync enviromentConfigurationService)
        {
            _enviromentConfigurationService = enviromentConfigurationService;
        }

        /// <summary>
        /// The POST body binds to the request context. Web API binds an empty body to null, and no
        /// action here validates its argument before forwarding it to the service.
        /// </summary>
        [HttpPost, Route("CheckPayOutDone")]
        public async Task<HttpResponseMessage> CheckPayOutDoneAsync([FromBody] EnviromentConfigurationRequestContext obj)
        {
            try
            {
                // ConfigureAwait(false) lets the continuation run off the captured request
                // context, so code placed after the await should not rely on HttpContext.Current.
                IEnumerable<object> response = await _enviromentConfigurationService.CheckPayOutDoneAsync(obj).ConfigureAwait(false);
                // The serialize-then-parse pair converts the service's runtime objects into a
                // Newtonsoft token tree, a JArray when the helper writes a list. Removing the step
                // would hand the raw objects to the response formatter instead.
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                // Rethrowing lets the failure continue into Web API's exception handling, so the
                // client gets no ResponseStatus-wrapped body from this action.
                throw ex;
            }
        }

        [HttpPost, Route("FetchProcess")]
        public async Task<HttpResponseMessage> Fetch_ProcessAsync([FromBody] EnviromentConfigurationRequestContext obj)
        {
            try
            {
                // The whole request context is forwarded as received; any filtering by its fields
                // happens in the service.
                IEnumerable<object> response = await _enviromentConfigurationService.Fetch_ProcessAsync(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost, Route("FetchCustomLabelText")]
        public async Task<HttpResponseMessage> Fetch_CustomLabelTextAsync([FromBody] EnviromentConfigurationRequestContext obj)
        {
            try
            {
                // Same round trip as above, so the label rows reach the client as parsed JSON
                // rather than as a string.
                IEnumerable<object> response = await _enviromentConfigurationService.Fetch_CustomLabelTextAsync(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This is a GET with no parameters, so the service call takes no request context and the
        /// result depends only on server-side data.
        /// </summary>
        [HttpGet, Route("FetchColorCode")]
        public async Task<HttpResponseMessage> FetchColorCodeAsync()
        {
            try
            {
                IEnumerable<object> response = await _enviromentConfigurationService.FetchColorCodeAsync().ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost, Route("FetchHRConfiguration")]
        public async Task<HttpResponseMessage> FetchHRConfigurationAsync([FromBody] EnviromentConfigurationRequestContext obj)
        {
            try
            {
                // Rows come back through the same serialize-and-parse path; an empty sequence
                // still returns Success.
                IEnumerable<object> response = await _enviromentConfigurationService.FetchHRConfigurationAsync(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost, Route("FetchHRMiniWageConfiguration")]
        public async Task<HttpResponseMessage> FetchHRMiniWageConfigurationAsync([FromBody] EnviromentConfigurationRequestContext obj)
        {
            try
            {
                // This action differs from FetchHRConfiguration only in the service method it
                // calls; the binding and response handling are identical.
                IEnumerable<object> response = await _enviromentConfigurationService.FetchHRMiniWageConfigurationAsync(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost, Route("UpdateConfigurationSetting")]
        public async Task<HttpResponseMessage> UpdateConfigurationSettingAsync([FromBody] EnviromentConfigurationRequestContext obj)
        {
            try
            {
                // The int goes out untouched; no value, including zero or a negative one, is
                // mapped to a failure status, so the client must read the number itself.
                int response = await _enviromentConfigurationService.UpdateConfigurationSettingAsync(obj).ConfigureAwait(false);
                // The object type argument boxes the int so one generic helper serves both scalar
                // and structured payloads.
                return GetHttpResponse<object>(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This action binds a different request type. It is also the only action that turns
        /// failures into a response instead of rethrowing.
        /// </summary>
        [HttpPost, Route("UpdateLYTConfigurationSetting")]
        public async Task<HttpResponseMessage> UpdateConfigurationSettingForLYTAsync([FromBody] LYTEnviromentConfigurationRequestContext obj)
        {
            try
            {
                // A false result is still sent under Success status, so callers must inspect the
                // payload to detect an unsuccessful update.
                bool response = await _enviromentConfigurationService.UpdateConfigurationSettingForLYTAsync(obj).ConfigureAwait(false);
                return GetHttpResponse<object>(ResponseStatus.Success, response);
            }
            catch (Exception)
            {
                // Any exception becomes an Exception status with a null payload. Its details are
                // discarded, so nothing about the cause reaches the caller or gets recorded here.
                // The Task type argument only selects the generic overload, since the payload is
                // null.
                return GetHttpResponse<Task>(ResponseStatus.Exception, null);
            }
        }

        [HttpPost, Route("DeleteUserXmlPath")]
        public async Task<HttpResponseMessage> DeleteUserXmlPathAsync([FromBody] EnviromentConfigurationRequestContext obj)
        {
            try
            {
                // Like the other update actions, the service's int is returned as-is under Success
                // without interpretation.
                int response = await _enviromentConfigurationService.DeleteUserXmlPathAsync(obj).ConfigureAwait(false);
                return GetHttpResponse<object>(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpGet, Route("CheckCustomerCode")]
        public async Task<HttpResponseMessage> CheckCustomerCodeAsync()
        {
            try
            {
                // This GET sends no input, so whatever the service returns for the current
                // configuration is serialized and parsed back unchanged.
                IEnumerable<object> response = await _enviromentConfigurationService.CheckCustomerCodeAsync().ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpGet, Route("CheckStockAvailInSandItem")]
        public async Task<HttpResponseMessage> CheckStockAvailInSandItemAsync()
        {
            try
            {
                // The count-style int result skips the JSON round trip, unlike the other GET
                // lookups in this class.
                int response = await _enviromentConfigurationService.CheckStockAvailInSandItemAsync().ConfigureAwait(false);
                return GetHttpResponse<object>(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpGet, Route("FetchEmpGroupWiseLeaveImapct")]
        public async Task<HttpResponseMessage> FetchEmpGroupWiseLeaveImapctAsync()
        {
            try
            {
                // This parameterless lookup follows the same serialize-and-parse path as the POST
                // readers.
                IEnumerable<object> response = await _enviromentConfigurationService.FetchEmpGroupWiseLeaveImapctAsync().ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost, Route("Check_MaterialInwardApproval")]
        public async Task<HttpResponseMessage> Check_MaterialInwardApprovalAsync([FromBody] EnviromentConfigurationRequestContext obj)
        {
            try
            {
                // The approval check returns rows rather than a bool, so the client decides from
                // the parsed JSON content.
                IEnumerable<object> response = await _enviromentConfigurationService.Check_MaterialInwardApprovalAsync(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost, Route("FetchAllConfigarationSettings")]
        public async Task<HttpResponseMessage> FetchAllConfigarationSettingsAsync([FromBody] EnviromentConfigurationRequestContext obj)
        {
            try
            {
                // The whole request context is forwarded; the returned settings rows pass through
                // the JSON round trip unchanged.
                IEnumerable<object> response = await _enviromentConfigurationService.FetchAllConfigarationSettingsAsync(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost, Route("Fetch_Series")]
        public async Task<HttpResponseMessage> Fetch_SeriesAsync([FromBody] EnviromentConfigurationRequestContext obj)
        {
            try
            {
                // Series rows are read through the shared serialize-and-parse path, with
                // exceptions rethrown to the pipeline.
                IEnumerable<object> response = await _enviromentConfigurationService.Fetch_SeriesAsync(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpGet, Route("FetchServerConfiguration")]
        public async Task<HttpResponseMessage> FetchServerConfigurationAsync()
        {
            try
            {
                // A GET with no input; the server configuration rows come back as parsed JSON.
                IEnumerable<object> response = await _enviromentConfigurationService.FetchServerConfigurationAsync().ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpGet, Route("FetchAllConfigarationSettingsProdcutinMethod")]
        public async Task<HttpResponseMessage> FetchAllConfigarationSettingsProdcutinMethodAsync()
        {
            try
            {
                // Works like FetchAllConfigarationSettings but takes no request context and is
                // exposed as GET.
                IEnumerable<object> response = await _enviromentConfigurationService.FetchAllConfigarationSettingsProdcutinMethodAsync().ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost, Route("FetchEarningNameForTemplate")]
        public async Task<HttpResponseMessage> FetchEarningNameForTemplateAsync([FromBody] EnviromentConfigurationRequestContext obj)
        {
            try
            {
                // The request context selects the template on the service side; this action only
                // reshapes the result.
                IEnumerable<object> response = await _enviromentConfigurationService.FetchEarningNameForTemplateAsync(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpGet, Route("Fetch_UserName_Page")]
        public async Task<HttpResponseMessage> Fetch_UserName_PageAsync()
        {
            try
            {
                // This parameterless lookup is wrapped the same way as the other GET readers.
                IEnumerable<object> response = await _enviromentConfigurationService.Fetch_UserName_PageAsync().ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost, Route("Insert_UserIdFlag")]
        public async Task<HttpResponseMessage> Insert_UserIdFlagAsync([FromBody] EnviromentConfigurationRequestContext obj)
        {
            try
            {
                // As with the LYT update, a false result still goes out under Success. Unlike that
                // action, an exception here is rethrown rather than converted into a response.
                bool response = await _enviromentConfigurationService.Insert_UserIdFlagAsync(obj).ConfigureAwait(false);
                return GetHttpResponse<object>(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
