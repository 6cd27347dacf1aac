/*
 * Serves the foundry return register through seven endpoints. Each forwards a
 * GetFoundryReturnRequestContext to the injected foundry return service, except GetRRType, which
 * forwards nothing. The list endpoints await dynamic rows, serialize them with the base class
 * helper, and parse the JSON back into a Newtonsoft token before wrapping it in an OK response.
 * The count and delete endpoints return the service's integer as is, with no JSON round trip.
 * GetFoundryReturnMasterDetails and GetTotalRecordsFoundryReturn take the same request type, so
 * one request body can be sent to both.
 */
using synoNor.API.CustomAuthorization;
using synoNor.Common.Models.Response;
using synoNor.Repository;
using synoNor.Servicie.Interface;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;
using System.Net.Http;
using System.Collections.Generic;
using System.Web.Http;
using DAL.Models.Request;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// With this prefix, for example, the delete action answers at
    /// api/{namespace}/FoundryReturnMasterRegister/DeleteFoundryReturn, whatever value fills the
    /// {namespace} segment.
    /// </summary>
    [RoutePrefix("api/{namespace}/FoundryReturnMasterRegister")]
    [CustomAuthorizationFilter]
    public class FoundryReturnMasterRegisterController : ControllerBase
    {
        /// <summary>
        /// Set once by the constructor from the injected service; every action reads it and none
        /// replaces it.
        /// </summary>
        IFoundryReturnMasterRegisterServiceAsync _IFoundryReturnMasterRegisterServiceAsync;
        public FoundryReturnMasterRegisterController(IFoundryReturnMasterRegisterServiceAsync IFoundryReturnMasterRegisterServiceAsync)
        {
            _IFoundryReturnMasterRegisterServiceAsync = IFoundryReturnMasterRegisterServiceAsync;
        }

        #region FoundryReturnMasterRegister

        [HttpPost]
        [Route("GetFoundryReturnMasterDetails")]
        public async Task<HttpResponseMessage> GetFoundryReturnMasterDetails([FromBody] GetFoundryReturnRequestContext obj)
        {
            try
            {
                IEnumerable<dynamic> response = await _IFoundryReturnMasterRegisterServiceAsync.GetFoundryReturnMasterDetails(obj).ConfigureAwait(false);

                string jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.OK, (dynamic)JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        [HttpPost]
        [Route("GetTotalRecordsFoundryReturn")]
        public async Task<HttpResponseMessage> GetTotalRecordsFoundryReturn([FromBody] GetFoundryReturnRequestContext obj)
        {
            try
            {
                // The integer goes to GetHttpResponse directly, so the body carries the service's
                // number rather than a parsed JSON token.
                int response = await _IFoundryReturnMasterRegisterServiceAsync.GetTotalRecordsFoundryReturn(obj).ConfigureAwait(false);

                return GetHttpResponse(ResponseStatus.OK, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        [HttpPost]
        [Route("GetPurchaseMetalDetailsByPurchaseItemID")]
        public async Task<HttpResponseMessage> GetPurchaseMetalDetailsByPurchaseItemID([FromBody] GetFoundryReturnRequestContext obj)
        {
            try
            {
                IEnumerable<dynamic> response = await _IFoundryReturnMasterRegisterServiceAsync.GetPurchaseMetalDetailsByPurchaseItemID(obj).ConfigureAwait(false);

                string jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.OK, (dynamic)JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetItemNameItemCodeFoundryReturn")]
        public async Task<HttpResponseMessage> GetItemNameItemCodeFoundryReturn([FromBody] GetFoundryReturnRequestContext obj)
        {
            try
            {
                // This await has no ConfigureAwait(false), so the rest of this action resumes on
                // the request's captured context, unlike the other actions in this controller.
                IEnumerable<dynamic> response = await _IFoundryReturnMasterRegisterServiceAsync.GetItemNameItemCodeFoundryReturn(obj);

                string jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.OK, (dynamic)JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        [HttpPost]
        [Route("GetMetalMasterunblock")]
        public async Task<HttpResponseMessage> GetMetalMasterunblock([FromBody] GetFoundryReturnRequestContext obj)
        {
            try
            {
                IEnumerable<dynamic> response = await _IFoundryReturnMasterRegisterServiceAsync.GetMetalMasterunblock(obj).ConfigureAwait(false);

                string jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.OK, (dynamic)JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        
        /// <summary>
        /// This is the only GET endpoint here. It takes no request body and returns the whole
        /// result of GetRRType through the same JSON round trip as the list actions.
        /// </summary>
        [HttpGet]
        [Route("GetRRType")]
        public async Task<HttpResponseMessage> GetRRType()
        {
            try
            {
                IEnumerable<dynamic> response = await _IFoundryReturnMasterRegisterServiceAsync.GetRRType().ConfigureAwait(false);

                string jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.OK, (dynamic)JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Clients call this through the DeleteFoundryReturn route, not by the method name. It is a
        /// POST, and its parameter binds from the body by default even without [FromBody].
        /// </summary>
        [HttpPost]
        [Route("DeleteFoundryReturn")]
        public async Task<HttpResponseMessage> Delete_From_PurchaseItemMaster_Foundry_Return(GetFoundryReturnRequestContext obj)
        {
            try
            {
                // The service's integer is returned unchanged and is not checked, so a result of
                // zero still produces an OK status.
                int response = await _IFoundryReturnMasterRegisterServiceAsync.Delete_From_PurchaseItemMaster_Foundry_Return(obj).ConfigureAwait(false);

                return GetHttpResponse(ResponseStatus.OK, response);
            }
            catch (Exception ex)
            {
                // Any exception from the service or from serialization leaves the action here and
                // reaches the Web API pipeline.
                throw ex;
            }

        }

        #endregion
    }
}
