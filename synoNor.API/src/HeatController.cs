/*
 * Serves heat lookups and updates over Web API. Each action unpacks fields from the posted model
 * and forwards them to the heat service. Read actions return the service result with
 * ResponseStatus.Ok. The two update actions turn the service's numeric result into either a
 * success message or an error message. One action round-trips its result through
 * SerializeToJsonDefaultHeaderName and Newtonsoft before responding, and all exceptions are
 * rethrown unchanged.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using synoNor.Common.Models;
using synoNor.Servicie.Interface;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.API.CustomAuthorization;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace synoNor.API.Controllers.v1
{
    [RoutePrefix("api/{namespace}/Heat")]
    [CustomAuthorizationFilter]
    public class HeatController : ControllerBase
    {
        /// <summary>
        /// Set once in the constructor and held for the controller's lifetime; every action in this
        /// class calls through it.
        /// </summary>
        IHeatServiceAsync _HeatService;
        IGenericQueryServiceAsync _QueryService;
        public HeatController(IHeatServiceAsync heatService, IGenericQueryServiceAsync queryService)
        {
            this._HeatService = heatService;
            this._QueryService = queryService;
        }

        #region API Methods
        /// <summary>
        /// To fetch All HeatDetails
        /// </summary>
        [HttpGet]
        [Route("GetAllHeatNumbers")]
        public async Task<HttpResponseMessage> GetAllHeatNumbers()
        {
            try
            {
                var heatNumbers = await _HeatService.GetAllHeatNumbers().ConfigureAwait(false);
                return this.GetHttpResponse(ResponseStatus.Ok, heatNumbers);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// To Get Heat Numbers
        /// </summary>
        [HttpPost]
        [Route("GetHeatNumbers")]
        public async Task<HttpResponseMessage> GetHeatNumbers([FromBody]HeatProperties heatproperties)
        {
            try
            {
                // Only ProductionDate, EntityID and PlantId are read from the body, and this
                // action ignores the other HeatProperties members.
                var heatNumbers = await _HeatService.GetHeatNumbers(heatproperties.ProductionDate, heatproperties.EntityID, heatproperties.PlantId).ConfigureAwait(false);
                return this.GetHttpResponse(ResponseStatus.Ok, heatNumbers);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// To Fetch GeneralDetails
        /// </summary>
        [HttpPost]
        [Route("GetHeatGeneralDetails")]
        public async Task<HttpResponseMessage> GetHeatGeneralDetails([FromBody]HeatProperties heatproperties)
        {
            try
            {
                // The same HeatProperties model serves several actions. Here only batchID and
                // TabName matter, and GetHeatElementDetails below adds TCITM to the same pair.
                var heatNumbersdetails = await _HeatService.GetHeatGeneralDetails(heatproperties.batchID, heatproperties.TabName).ConfigureAwait(false);
                return this.GetHttpResponse(ResponseStatus.Ok, heatNumbersdetails);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// GetHeatElementDetails
        /// </summary>
        /// <param name="heatproperties"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("GetHeatElementDetails")]
        public async Task<HttpResponseMessage> GetHeatElementDetails([FromBody]HeatProperties heatproperties)
        {
            try
            {
                var heatNumbersdetails = await _HeatService.GetHeatElementDetails(heatproperties.batchID, heatproperties.TabName, heatproperties.TCITM).ConfigureAwait(false);
                return this.GetHttpResponse(ResponseStatus.Ok, heatNumbersdetails);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// UpdateHeatGeneralDetails
        /// </summary>
        /// <param name="heatgeneraldetails"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("UpdateHeatGeneralDetails")]
        public async Task<HttpResponseMessage> UpdateHeatGeneralDetails([FromBody]HeatGeneralDetails heatgeneraldetails)
        {
            try
            {
                var response = await _HeatService.UpdateHeatGeneralDetails(heatgeneraldetails).ConfigureAwait(false);

                // A result of 1 or more counts as success. A result of 0 or a negative value
                // yields ResponseStatus.Error with a generic message, so a service result of 0
                // reaches the client as an error response rather than as an exception.
                if(response >= 1)
                    return this.GetHttpResponse(ResponseStatus.Ok, "Data updated successfully");
                else
                    return this.GetHttpResponse(ResponseStatus.Error, "The application has encountered an unknown error.");

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// UpdateHeatElementsDetails
        /// </summary>
        /// <param name="lstheatelementsdetails"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("UpdateHeatElementsDetails")]
        public async Task<HttpResponseMessage> UpdateHeatElementsDetails([FromBody]HeatElementsDetails lstheatelementsdetails)
        {
            try
            {
                // The target is identified by TabName and BatchId from the body, and
                // lstHeatElementsAchievedData is handed over as one list. Success uses the same
                // threshold of 1 as UpdateHeatGeneralDetails.
                var response = await _HeatService.UpdateHeatElementsDetails(lstheatelementsdetails.TabName, lstheatelementsdetails.BatchId, lstheatelementsdetails.lstHeatElementsAchievedData).ConfigureAwait(false);
                if (response >= 1)
                    return this.GetHttpResponse(ResponseStatus.Ok, "Data updated successfully");
                else
                    return this.GetHttpResponse(ResponseStatus.Error, "The application has encountered an unknown error.");

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Unlike the other actions, this one has no XML summary. It is reached at
        /// api/{namespace}/Heat/GetHeatNumbersForProcessPerform and reads EntityID, PlantId and
        /// ProcessID from the body.
        /// </summary>
        [HttpPost]
        [Route("GetHeatNumbersForProcessPerform")]
        public async Task<HttpResponseMessage> GetHeatNumbersForProcessPerform([FromBody]HeatProperties heatproperties)
        {
            try
            {
                // The fourth argument is fixed to false here, so callers of this route cannot
                // choose it.
                var response = await _HeatService.GetHeatNumbersForProcessPerform(heatproperties.EntityID, heatproperties.PlantId, heatproperties.ProcessID, false).ConfigureAwait(false);

                // The serialized string is parsed back with the untyped
                // JsonConvert.DeserializeObject, which yields a JToken tree. The response body
                // therefore keeps the names and shape produced by SerializeToJsonDefaultHeaderName
                // instead of those of the service's own return type.
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return this.GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

    }
}
