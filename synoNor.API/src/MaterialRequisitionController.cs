/*
 * Exposes material requisition operations as POST endpoints, each reading a
 * GetMaterialRequisitionDetail body and forwarding its fields to the injected async service. The
 * two register lists go through a JSON round trip before wrapping, while the item list is wrapped
 * as the service returned it. Approve and disapprove pass the signed-in user and turn the
 * service's numeric result into success or failure. The authorization filter on the class covers
 * every action.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using synoNor.API.CustomAuthorization;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;

using Newtonsoft.Json;
using System.Security.Claims;
using System.Web.Http.Results;

using CommonUtilities;
using synoNor.Common;

using System.Web;
namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// The {namespace} segment comes from the URL, so an action is reached at
    /// api/{namespace}/MaterialRequisition/ followed by its Route name.
    /// </summary>
    [RoutePrefix("api/{namespace}/MaterialRequisition")]
    [CustomAuthorizationFilter]
    public class MaterialRequisitionController : ControllerBase
    {
        /// <summary>
        /// Set once by the constructor and shared by all actions.
        /// </summary>
        private IMaterialRequisitionServiceAsync _MaterialRequisitionService;
        public MaterialRequisitionController(IMaterialRequisitionServiceAsync MaterialRequisitionService)
        {
            _MaterialRequisitionService = MaterialRequisitionService;
        }

        [HttpPost, Route("GetMaterialRequisitionRegisterList")]
        public async Task<HttpResponseMessage> GetMaterialRequisitionRegisterList([FromBody] GetMaterialRequisitionDetail MaterialRequisitiondetail)
        {
            try
            {

                var response = await _MaterialRequisitionService.GetMaterialRequisitionRegisterList(MaterialRequisitiondetail).ConfigureAwait(false);
                // The service result becomes a JSON string through the base-class helper and is
                // then parsed back into a plain object, so the body sent is the helper's JSON
                // shape rather than the service object serialized again.
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, (JsonConvert.DeserializeObject<object>(jsonResponse)));

            }

            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost, Route("GetDesktopMaterialRequisitionRegisterList")]
        public async Task<HttpResponseMessage> GetDesktopMaterialRequisitionRegisterList([FromBody] GetMaterialRequisitionDetail MaterialRequisitiondetail)
        {
            try
            {

                // Takes the same request type and follows the same round trip as the register
                // list, but calls the desktop variant of the service.
                var response = await _MaterialRequisitionService.GetDesktopMaterialRequisitionRegisterList(MaterialRequisitiondetail).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, (JsonConvert.DeserializeObject<object>(jsonResponse)));

            }

            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost, Route("GetMaterialRequisitionItemList")]
        public async Task<HttpResponseMessage> GetMaterialRequisitionItemList([FromBody] GetMaterialRequisitionDetail MaterialRequisitionlist)
        {
            try
            {
                // Only MRID is read from the body; a missing body binds null and this line then
                // throws.
                var response = await _MaterialRequisitionService.GetMaterialRequisitionItemList(MaterialRequisitionlist.MRID).ConfigureAwait(false);

                return GetHttpResponse(ResponseStatus.Success, response);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost, Route("ApproveMaterialRequisition")]
        public async Task<HttpResponseMessage> ApproveMaterialRequisition([FromBody] GetMaterialRequisitionDetail MaterialRequisitionlist)
        {
            try
            {
                // SignedInUserId is read as an argument before the await, so it is evaluated
                // before the continuation runs without the captured context.
                var response = await _MaterialRequisitionService.ApproveMaterialRequisition(MaterialRequisitionlist.MRID, SignedInUserId).ConfigureAwait(false);

                // A positive count such as 1 gives success with no data; 0 or a negative value
                // gives the generic failure message.
                if (response > 0)
                    return GetHttpResponse(ResponseStatus.Success);
                else
                    return GetHttpResponse(ResponseStatus.Failure, "The application has encountered an unknown error.");

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost, Route("DisapproveMaterialRequisition")]
        public async Task<HttpResponseMessage> DisapproveMaterialRequisition([FromBody] GetMaterialRequisitionDetail MaterialRequisitionlist)
        {
            try
            {
                // Reason from the body goes to the service unchanged, together with the
                // requisition id and the acting user.
                var response = await _MaterialRequisitionService.DisapproveMaterialRequisition(MaterialRequisitionlist.MRID, SignedInUserId, MaterialRequisitionlist.Reason).ConfigureAwait(false);
                if (response > 0)
                    return GetHttpResponse(ResponseStatus.Success);
                else
                    return GetHttpResponse(ResponseStatus.Failure, "The application has encountered an unknown error.");

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
