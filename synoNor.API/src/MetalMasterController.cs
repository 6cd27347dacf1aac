/*
 * Exposes the metal master operations over HTTP by handing each request to one injected
 * asynchronous service and wrapping its result in a success response. Every action follows the
 * same path: bind the input (a MetalMasterRequestContext or EquationValidation from the body, or
 * nothing for the GET actions), await the matching service method, then build the reply with the
 * base class's GetHttpResponse. Read-style actions first turn the service result into a JSON
 * string with SerializeToJsonDefaultHeaderName and parse it back with Json.NET, while write-style
 * actions pass the raw result straight through. The service field is the only state; the
 * constructor sets it and every action reads it. Exceptions are not turned into responses here;
 * they leave the action and go to the Web API pipeline.
 */
using System;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;
using System.Net.Http;
using Newtonsoft.Json;
using synoNor.API.CustomAuthorization;
using synoNor.Servicie.Interface;
using synoNor.Common.Models.Response;
using DAL.Models.Request;


namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// Every action inherits this prefix, so full URLs take the form
    /// api/{namespace}/MetalMaster/&lt;route&gt;. The {namespace} segment is a route template
    /// parameter that no action signature here binds, so its value is never read inside this class.
    /// </summary>
    [RoutePrefix("api/{namespace}/MetalMaster")]
    [CustomAuthorizationFilter]
    public class MetalMasterController : ControllerBase
    {
        /// <summary>
        /// The controller's only state. The constructor assigns it once and all actions read it;
        /// the field is not readonly, but nothing in this class reassigns it.
        /// </summary>
        private IMetalMasterServiceAsync _metalMasterService;
        /// <summary>
        /// Whatever creates the controller must supply the service. There is no null check, so a
        /// null argument only shows up later as a NullReferenceException inside the first action
        /// that is called.
        /// </summary>
        public MetalMasterController(IMetalMasterServiceAsync metalMasterService)
        {
            _metalMasterService = metalMasterService;
        }

        #region ========Metal Master GETALL========

        /// <summary>
        /// The Route string, not the method name, is the URL segment clients call. It must stay
        /// exactly as written here when the method is renamed, and the Async suffix of the method
        /// name is not part of the URL.
        /// </summary>
        [HttpPost]
        [Route("FetchMetalnameDuplicateCheck")]
        public async Task<HttpResponseMessage> FetchMetalnameDuplicateCheckAsync([FromBody] MetalMasterRequestContext obj)
        {
            // The try/catch adds no handling of its own: whatever the service or the JSON steps
            // throw leaves the action, and no error status is built here.
            try
            {
                // ConfigureAwait(false) lets the rest of the method run without the captured
                // request synchronization context, so code added after the await should not rely
                // on that context being present.
                var response = await _metalMasterService.FetchMetalnameDuplicateCheckAsync(obj).ConfigureAwait(false);
                // The base-class helper turns the service result into a JSON string; the naming it
                // applies decides the property names that clients see in this reply.
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                // The non-generic JsonConvert.DeserializeObject returns a Json.NET token tree
                // (object, array or value), not the service's own type. The body therefore keeps
                // the names and shape of the string built above, not the shape the default
                // formatter would give the original object.
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }


        /// <summary>
        /// A GET with no parameters, so the service call gets no filter and returns whatever full
        /// set that service method defines.
        /// </summary>
        [HttpGet]
        [Route("FetchDetails")]
        public async Task<HttpResponseMessage> FetchDetailsAsync()
        {
            try
            {
                // Same await pattern as the POST actions, but there is no request object that
                // could be null.
                var response = await _metalMasterService.FetchDetailsAsync().ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// POST is used for a read because the filter criteria arrive in the body.
        /// MetalMasterRequestContext is shared by every POST action except
        /// ManageEquationValidation, so which of its properties matter depends only on the service
        /// method called.
        /// </summary>
        [HttpPost]
        [Route("SelectDistinctMetalInvoiceGroup")]
        public async Task<HttpResponseMessage> SelectDistinctMetalInvoiceGroupAsync([FromBody] MetalMasterRequestContext obj)
        {
            try
            {
                // If the body is missing or cannot be read into MetalMasterRequestContext, Web API
                // binds obj as null, and it is handed to the service unchecked.
                var response = await _metalMasterService.SelectDistinctMetalInvoiceGroupAsync(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        #endregion
        #region ====== Grade Property =====//

        /// <summary>
        /// The route string is the public URL and must be kept character for character, even where
        /// it differs from how other names in this class are spelled.
        /// </summary>
        [HttpPost]
        [Route("FetchMicrostrucutreGradeProperty")]
        public async Task<HttpResponseMessage> FetchMicrostrucutreGradePropertyAsync([FromBody] MetalMasterRequestContext obj)
        {
            try
            {
                var response = await _metalMasterService.FetchMicrostrucutreGradePropertyAsync(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        #endregion

        #region ==========Metal master Insert =============//
        //insert 
        [HttpPost]
        [Route("InsertMetalMaster")]
        public async Task<HttpResponseMessage> InsertMetalMasterAsync([FromBody] MetalMasterRequestContext obj)
        {
            try
            {
                // Write actions skip the serialize-and-parse step, so
                // SerializeToJsonDefaultHeaderName has no effect on this reply; the raw result
                // goes to GetHttpResponse as returned.
                var response = await _metalMasterService.InsertMetalMasterAsync(obj).ConfigureAwait(false);
                // The status is Success whenever the service returns without throwing, whatever
                // the returned value says about the insert.
                return GetHttpResponse(ResponseStatus.Success,response);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        #endregion


        #region ========= Get Grade Property ============//
        /// <summary>
        /// This action and the next one take the same request type and differ only in the service
        /// method they await.
        /// </summary>
        [HttpPost]
        [Route("GetGradeProperty")]
        public async Task<HttpResponseMessage> GetGradePropertyAsync([FromBody] MetalMasterRequestContext obj)
        {
            try
            {
                var response = await _metalMasterService.GetGradePropertyAsync(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        [HttpPost]
        [Route("GetMechGradeProperty")]
        public async Task<HttpResponseMessage> GetMechGradePropertyAsync([FromBody] MetalMasterRequestContext obj)
        {
            try
            {
                var response = await _metalMasterService.GetMechGradePropertyAsync(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// The reply is built the same way as the other read actions, through the string round
        /// trip.
        /// </summary>
        [HttpPost]
        [Route("FetchMetalMaterialMapping")]
        public async Task<HttpResponseMessage> FetchMetalMaterialMappingAsync([FromBody] MetalMasterRequestContext obj)
        {
            try
            {
                var response = await _metalMasterService.FetchMetalMaterialMappingAsync(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }


        /// <summary>
        /// Deletion goes through POST with the request in the body, not through HTTP DELETE, so
        /// clients send the same body type they use for reads.
        /// </summary>
        [HttpPost]
        [Route("DeleteFromMetalMaster")]
        public async Task<HttpResponseMessage> DeleteFromMetalMasterAsync([FromBody] MetalMasterRequestContext obj)
        {
            try
            {
                // The service result is returned as is; the controller does not check whether any
                // row was affected before reporting Success.
                var response = await _metalMasterService.DeleteFromMetalMasterAsync(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }


        /// <summary>
        /// Paired in shape with DeleteFromMetalMasterAsync: same request type, raw result, Success
        /// status on any non-throwing call.
        /// </summary>
        [HttpPost]
        [Route("UnBlockFromMetalMaster")]
        public async Task<HttpResponseMessage> UnBlockFromMetalMasterAsync([FromBody] MetalMasterRequestContext obj)
        {
            try
            {
                var response = await _metalMasterService.UnBlockFromMetalMasterAsync(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }


        /// <summary>
        /// Like the other read actions, this one uses POST with body criteria and returns the
        /// re-parsed JSON token tree.
        /// </summary>
        [HttpPost]
        [Route("FetchMetalMasterLastDensity")]
        public async Task<HttpResponseMessage> FetchMetalMasterLastDensityAsync([FromBody] MetalMasterRequestContext obj)
        {
            try
            {
                var response = await _metalMasterService.FetchMetalMasterLastDensityAsync(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// The body carries the criteria the service needs; the controller reads none of its fields
        /// itself.
        /// </summary>
        [HttpPost]
        [Route("FetchProductionGrade")]
        public async Task<HttpResponseMessage> FetchProductionGradeAsync([FromBody] MetalMasterRequestContext obj)
        {
            try
            {
                var response = await _metalMasterService.FetchProductionGradeAsync(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// The route segment matches the method name minus Async, as with most actions in this
        /// class.
        /// </summary>
        [HttpPost]
        [Route("FetchHTCycleDetail")]
        public async Task<HttpResponseMessage> FetchHTCycleDetailAsync([FromBody] MetalMasterRequestContext obj)
        {
            try
            {
                var response = await _metalMasterService.FetchHTCycleDetailAsync(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }


        #endregion

        #region
        /// <summary>
        /// The first of four GET actions. Like the others, it takes no input and relies only on the
        /// service for what to return.
        /// </summary>
        [HttpGet]
        [Route("FetchMechElementDetails")]
        public async Task<HttpResponseMessage> FetchMechElementDetailsAsync()
        {
            try
            {
                var response = await _metalMasterService.FetchMechElementDetailsAsync().ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// The equation actions from here through UpdateEquivalentAsync all share
        /// MetalMasterRequestContext; only this fetch re-parses its result through JSON.
        /// </summary>
        [HttpPost]
        [Route("FetchEquivalentEquation")]
        public async Task<HttpResponseMessage> FetchEquivalentEquationAsync([FromBody] MetalMasterRequestContext obj)
        {
            try
            {
                var response = await _metalMasterService.FetchEquivalentEquationAsync(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Delete, insert and update of equations all return the raw service result with no JSON
        /// round trip.
        /// </summary>
        [HttpPost]
        [Route("DeleteEquation")]
        public async Task<HttpResponseMessage> DeleteEquationAsync([FromBody] MetalMasterRequestContext obj)
        {
            try
            {
                var response = await _metalMasterService.DeleteEquationAsync(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        [HttpPost]
        [Route("InsertEquation")]
        public async Task<HttpResponseMessage> InsertEquationAsync([FromBody] MetalMasterRequestContext obj)
        {
            try
            {
                // The controller neither validates nor reshapes the request before the insert; any
                // checks belong to the service.
                var response = await _metalMasterService.InsertEquationAsync(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Reports Success whenever UpdateEquivalentAsync completes, so clients must read the
        /// returned value for the outcome.
        /// </summary>
        [HttpPost]
        [Route("UpdateEquivalent")]
        public async Task<HttpResponseMessage> UpdateEquivalentAsync([FromBody] MetalMasterRequestContext obj)
        {
            try
            {
                var response = await _metalMasterService.UpdateEquivalentAsync(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// The route string must match exactly what clients send; it is kept as written here,
        /// independent of any spelling elsewhere.
        /// </summary>
        [HttpPost]
        [Route("InsertMechElemetMaster")]
        public async Task<HttpResponseMessage> InsertMechElemetMasterAsync([FromBody] MetalMasterRequestContext obj)
        {
            try
            {
                var response = await _metalMasterService.InsertMechElemetMasterAsync(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Although this is a check, its raw result goes straight to GetHttpResponse, unlike
        /// CheckNameAlreadyExistsAsync, which is re-parsed through JSON; the two check replies are
        /// built differently.
        /// </summary>
        [HttpPost]
        [Route("CheckElementInUse")]
        public async Task<HttpResponseMessage> CheckElementInUseAsync([FromBody] MetalMasterRequestContext obj)
        {
            try
            {
                var response = await _metalMasterService.CheckElementInUseAsync(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Works on the element master that InsertMechElemetMasterAsync and InsertElemetMasterAsync
        /// write to, with the same raw-result reply.
        /// </summary>
        [HttpPost]
        [Route("DeleteElemetMaster")]
        public async Task<HttpResponseMessage> DeleteElemetMasterAsync([FromBody] MetalMasterRequestContext obj)
        {
            try
            {
                var response = await _metalMasterService.DeleteElemetMasterAsync(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }


        /// <summary>
        /// The new sequence arrives inside MetalMasterRequestContext; the controller passes it on
        /// without ordering or range checks.
        /// </summary>
        [HttpPost]
        [Route("UpdateMechElementSeq")]
        public async Task<HttpResponseMessage> UpdateMechElementSeqAsync([FromBody] MetalMasterRequestContext obj)
        {
            try
            {
                var response = await _metalMasterService.UpdateMechElementSeqAsync(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        #endregion

        #region
        /// <summary>
        /// Mirrors InsertMechElemetMasterAsync in shape, but calls a separate service method.
        /// </summary>
        [HttpPost]
        [Route("InsertElemetMaster")]
        public async Task<HttpResponseMessage> InsertElemetMasterAsync([FromBody] MetalMasterRequestContext obj)
        {
            try
            {
                var response = await _metalMasterService.InsertElemetMasterAsync(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Same reply shape as UpdateMechElementSeqAsync; any ordering rules come from the service,
        /// not from this action.
        /// </summary>
        [HttpPost]
        [Route("UpdateChemicalElementSeq")]
        public async Task<HttpResponseMessage> UpdateChemicalElementSeqAsync([FromBody] MetalMasterRequestContext obj)
        {
            try
            {
                var response = await _metalMasterService.UpdateChemicalElementSeqAsync(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// An update that returns the raw service result, reported as Success unless the service
        /// throws.
        /// </summary>
        [HttpPost]
        [Route("UpdateMicrostructureElemetMaster")]
        public async Task<HttpResponseMessage> UpdateMicrostructureElemetMasterAsync([FromBody] MetalMasterRequestContext obj)
        {
            try
            {
                var response = await _metalMasterService.UpdateMicrostructureElemetMasterAsync(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// A GET with no input whose reply goes through the same serialize-and-parse step as the
        /// other reads.
        /// </summary>
        [HttpGet]
        [Route("FetchMicroStructureElementDetails")]
        public async Task<HttpResponseMessage> FetchMicroStructureElementDetailsAsync()
        {
            try
            {
                var response = await _metalMasterService.FetchMicroStructureElementDetailsAsync().ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        #endregion

        #region
        /// <summary>
        /// The body names the value to check; the service's answer is re-parsed into a JSON token
        /// tree, so clients get it in the helper's naming.
        /// </summary>
        [HttpPost]
        [Route("CheckNameAlreadyExists")]
        public async Task<HttpResponseMessage> CheckNameAlreadyExistsAsync([FromBody] MetalMasterRequestContext obj)
        {
            try
            {
                var response = await _metalMasterService.CheckNameAlreadyExistsAsync(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }


        /// <summary>
        /// SaveDetailsAsync and UpdateDetailsAsync both take the same request type; the controller
        /// leaves the choice between insert and update to the caller's choice of route.
        /// </summary>
        [HttpPost]
        [Route("SaveDetails")]
        public async Task<HttpResponseMessage> SaveDetailsAsync([FromBody] MetalMasterRequestContext obj)
        {
            try
            {
                var response = await _metalMasterService.SaveDetailsAsync(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }



        /// <summary>
        /// Returns the raw result with Success status on any call that does not throw.
        /// </summary>
        [HttpPost]
        [Route("UpdateDetails")]
        public async Task<HttpResponseMessage> UpdateDetailsAsync([FromBody] MetalMasterRequestContext obj)
        {
            try
            {
                var response = await _metalMasterService.UpdateDetailsAsync(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }


        /// <summary>
        /// Unlike the other routes, this route string keeps the Async suffix, so the URL clients
        /// must call is .../MetalMaster/CheckHTIsMappedWtMetalAsync.
        /// </summary>
        [HttpPost]
        [Route("CheckHTIsMappedWtMetalAsync")]
        public async Task<HttpResponseMessage> CheckHTIsMappedWtMetalAsync([FromBody] MetalMasterRequestContext obj)
        {
            try
            {
                var response = await _metalMasterService.CheckHTIsMappedWtMetalAsync(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// A deletion by POST that returns the raw service result, like the other delete actions.
        /// </summary>
        [HttpPost]
        [Route("DeleteDetail")]
        public async Task<HttpResponseMessage> DeleteDetailAsync([FromBody] MetalMasterRequestContext obj)
        {
            try
            {
                var response = await _metalMasterService.DeleteDetailAsync(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }


        /// <summary>
        /// The only action whose method name has no Async suffix, matching the service method it
        /// awaits. Its route segment is the same as the method name.
        /// </summary>
        [HttpGet]
        [Route("GetElementDetails")]
        public async Task<HttpResponseMessage> GetElementDetails()
        {
            try
            {
                // Called without arguments, so the result is fixed by the service alone, then
                // re-parsed through JSON like the other reads.
                var response = await _metalMasterService.GetElementDetails().ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// The only action bound to EquationValidation instead of MetalMasterRequestContext, so its
        /// request body has a different shape from every other POST here.
        /// </summary>
        [HttpPost]
        [Route("ManageEquationValidation")]
        public async Task<HttpResponseMessage> ManageEquationValidationAsync([FromBody] EquationValidation obj)
        {
            try
            {
                var response = await _metalMasterService.ManageEquationValidationAsync(obj).ConfigureAwait(false);

                // The result is passed through raw, without the JSON round trip, and the status is
                // Success whenever validation completes without an exception.
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }


        #endregion
    }
}
