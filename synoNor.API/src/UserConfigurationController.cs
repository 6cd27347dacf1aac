/*
 * Forwards user configuration requests to the injected user configuration service: password
 * checks, fetching and updating configuration, deletion, id existence checks and login history
 * updates. Each action returns the service result under a Success status from GetHttpResponse.
 * Only Fetch_ConfigForEdit reshapes its result, by serializing it with
 * SerializeToJsonDefaultHeaderName and parsing it back into a JSON object tree. The POST actions
 * pass results through as returned. Exceptions from the service are rethrown, so no Success
 * response is sent when a call fails.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using Newtonsoft.Json;
using synoNor.API.CustomAuthorization;
using DAL.Models.Request;
using synoNor.Servicie.Interface;
using synoNor.Common.Models.Request;
using DAL.Models;

namespace synoNor.API.Controllers.v1
{
    [RoutePrefix("api/{namespace}/UserConfiguration")]
    [CustomAuthorizationFilter]
    public class UserConfigurationController : ControllerBase
   {
        /// <summary>
        /// Every action uses this service instance, which is set only by the constructor.
        /// </summary>
        IUserConfigurationServiceAsync IUserConfigurationServiceAsync;

        public UserConfigurationController(IUserConfigurationServiceAsync _IUserConfigurationServiceAsync)
        {
            this.IUserConfigurationServiceAsync = _IUserConfigurationServiceAsync;
        }
        /// <summary>
        /// Check super admin password
        /// </summary>
        /// <param name="obj">user configuration request</param>
        [HttpPost]
        [Route("SuperAdminPasswordCheck")]
        public async Task<HttpResponseMessage> SuperAdminPasswordCheck([FromBody]UserConfigurationRequestContext obj)
        {
            try
            {
                // The service alone decides the password check outcome. The controller returns its
                // result unaltered and labelled Success, so a failed check shows up only in the
                // returned value.
                var response = await this.IUserConfigurationServiceAsync.SuperAdminPasswordCheck(obj).ConfigureAwait(false);
                return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.Success, response);

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        ///  Fetch user config for edit
        /// </summary>
        [HttpGet]
        [Route("FetchConfigForEdit")]
        public async Task<HttpResponseMessage> Fetch_ConfigForEdit()
        {
            try
            {
                // This is a GET with no parameters, so the service alone chooses which
                // configuration is returned for editing.
                var response = await this.IUserConfigurationServiceAsync.Fetch_ConfigForEdit().ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                // Parsing the serialized string back as object makes GetHttpResponse carry a
                // JToken tree with the names the base helper chose.
                return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        ///  Update user config (Insert/Edit)
        /// </summary>
        /// <param name="obj">user configuration request</param>
        [HttpPost]
        [Route("UpdateConfig")]
        public async Task<HttpResponseMessage> UpdateConfig([FromBody]UserConfigurationRequestContext obj)
        {
            try
            {
                // The summary says this covers both insert and edit. The controller sends the same
                // request either way, so the service decides which one happens.
                var response = await this.IUserConfigurationServiceAsync.UpdateConfig(obj).ConfigureAwait(false);
                return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.Success, response);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        ///  Delete user config
        /// </summary>
        /// <param name="obj">user configuration request</param>
        [HttpPost]
        [Route("DeleteUserXmlPath")]
        public async Task<HttpResponseMessage> DeleteUserXmlPath([FromBody]UserConfigurationRequestContext obj)
        {
            try
            {
                var response = await this.IUserConfigurationServiceAsync.DeleteUserXmlPath(obj).ConfigureAwait(false);
                return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.Success, response);

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        ///  check whether id exists
        /// </summary>
        /// <param name="obj">user configuration request</param>
        [HttpPost]
        [Route("CheckIdExists")]
        public async Task<HttpResponseMessage> Check_Id_Exists([FromBody]UserConfigurationRequestContext obj)
        {
            try
            {
                // Existence is reported only through the returned value; the HTTP status is
                // Success whether or not the id exists.
                var response = await this.IUserConfigurationServiceAsync.Check_Id_Exists(obj).ConfigureAwait(false);
                return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.Success, response);

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Update userloginhistory
        /// </summary>
        /// <param name="obj">user configuration request</param>

        [HttpPost]
        [Route("UpdateUserLoginHistory")]
        public async Task<HttpResponseMessage> Update_UserLogin_History([FromBody]UserConfigurationRequestContext obj)
        {
            try
            {
                // This uses the same pass-through pattern as the other POST actions; the request
                // body is forwarded with no validation at this layer.
                var response = await this.IUserConfigurationServiceAsync.Update_UserLogin_History(obj).ConfigureAwait(false);
                return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.Success, response);

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        
    }
}
