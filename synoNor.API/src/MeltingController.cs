/*
 * Exposes melting-shop operations as Web API endpoints under the api/{namespace}/Melting route,
 * each action handing its request to the injected IMeltingHeatServiceAsync and wrapping the result
 * with the base class's GetHttpResponse. The two insert actions reject a null body with a
 * BadRequest status and a false payload, then return the service's CommonResponse with OK. Most
 * read actions pass dynamic rows through SerializeToJsonDefaultHeaderName and parse the resulting
 * string back into a Newtonsoft dynamic tree before responding. The actions with typed results,
 * and GetBatchWiseCorrectionDetails, return the service's sequence directly. The controller keeps
 * no state besides the service reference, so calls can arrive in any order, and any exception from
 * the service leaves the action through its catch block.
 */
using DAL.Models;
using synoNor.API.CustomAuthorization;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using MeltingHeatProperties = DAL.Models.MeltingHeatProperties;
using synoNor.Servicie.Interface;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// The {namespace} segment is a route parameter taken from the URL and is not bound to any
    /// action parameter here; the class-level filter attribute applies to every action below.
    /// </summary>
    [RoutePrefix("api/{namespace}/Melting")]
    [CustomAuthorizationFilter]
    public class MeltingController : ControllerBase
    {
        /// <summary>
        /// Set once by the constructor and shared by every action; no shown code reassigns it, and
        /// all work below is delegated to it.
        /// </summary>
        private IMeltingHeatServiceAsync _MeltingHeatServiceAsync;

        /// <summary>
        /// Receives the service from whatever resolver the host configures; the reference is stored
        /// as given, with no null check.
        /// </summary>
        public MeltingController(IMeltingHeatServiceAsync iMeltingHeatServiceAsync) {
            _MeltingHeatServiceAsync = iMeltingHeatServiceAsync;

        }
        [HttpPost]
        [Route("AddMeltingHeatProperties")]
        public async Task<HttpResponseMessage> AddMeltingHeatProperties(MeltingHeatProperties meltingHeatProperties) {
            try
            {
                // Web API passes null when the body is empty or cannot be deserialized; that case
                // returns BadRequest with false instead of calling the service.
                if (meltingHeatProperties == null) return GetHttpResponse<bool>(ResponseStatus.BadRequest, false);
                // ConfigureAwait(false) lets the continuation resume without the captured
                // synchronization context; the OK status is set here no matter what the returned
                // CommonResponse reports.
                CommonResponse res = await (_MeltingHeatServiceAsync.MeltingHeatProperties_Insert(meltingHeatProperties)).ConfigureAwait(false);
                var response = res;
                return GetHttpResponse<CommonResponse>(ResponseStatus.OK, response);
            }
            catch (Exception ex)
            {
                // Rethrows to the Web API pipeline, so no error payload is built in this action;
                // the same catch shape repeats in every action below.
                throw ex;
            }
            
        }
        [HttpPost]
        [Route("AddMeltingTransactions")]
        public async Task<HttpResponseMessage> AddMeltingTransactions(MeltingMasterEntries meltingMasterEntries) {
            try
            {
                if (meltingMasterEntries == null) return GetHttpResponse<bool>(ResponseStatus.BadRequest, false);
                CommonResponse res = await (_MeltingHeatServiceAsync.MeltingMasterTransactions_Insert(meltingMasterEntries)).ConfigureAwait(false);
                var response = res;
                return GetHttpResponse<CommonResponse>(ResponseStatus.OK, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("GetMeltingLogSheet")]
        public async Task<HttpResponseMessage> GetMeltingLogSheet([FromBody] GetMeltingLogSheet GetMeltingLogSheet) {
            try
            {
                // The service yields untyped rows; the parameter shares its type's name, so
                // GetMeltingLogSheet inside this call means the request object.
                IEnumerable<dynamic> obj = await ((_MeltingHeatServiceAsync.GetMeltingLogSheet(GetMeltingLogSheet))).ConfigureAwait(false);
                var response = obj;
                // The base helper renders the rows to a JSON string, and
                // DeserializeObject<dynamic> parses it back into a JToken tree, so the response
                // body takes the helper's JSON shape rather than the raw row objects. An empty
                // sequence takes this same path and is still returned with OK.
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<dynamic>(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("GetHeatPropertyReading")]
        public async Task<HttpResponseMessage> GetHeatPropertyReading([FromBody] GetMeltingLogSheet GetMeltingLogSheet) {
            try
            {
                IEnumerable<dynamic> obj = await ((_MeltingHeatServiceAsync.GetHeatPropertyReading(GetMeltingLogSheet))).ConfigureAwait(false);
                var response = obj;
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<dynamic>(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("GetMinMaxpropertyOfMicrostructure")]
        public async Task<HttpResponseMessage> GetMinMaxpropertyOfMicrostructure([FromBody] GetMinMaxpropertyOfMicrostructure getMinMaxpropertyOfMicrostructure) {
            try
            {
                // Typed result, so there is no JSON round trip: the sequence is handed straight to
                // GetHttpResponse for serialization.
                IEnumerable<SetMinMaxpropertyOfMicrostructure> obj = await _MeltingHeatServiceAsync.GetMinMaxpropertyOfMicrostructure(getMinMaxpropertyOfMicrostructure).ConfigureAwait(false);
                var response = obj;
                return GetHttpResponse<IEnumerable<SetMinMaxpropertyOfMicrostructure>>(ResponseStatus.OK, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        [HttpPost]
        [Route("GetSignatureDetails")]
        public async Task<HttpResponseMessage> GetSignatureDetails([FromBody] GetSignatureDetails getSignatureDetails) {
            try
            {
                // Signature rows follow the dynamic-row path shared with the log sheet actions.
                IEnumerable<dynamic> obj = await ((_MeltingHeatServiceAsync.GetSignatureDetails(getSignatureDetails))).ConfigureAwait(false);
                var response = obj;
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<dynamic>(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
            
        }
        /// <summary>
        /// The only GET action; it takes no input and returns the typed settings sequence directly.
        /// </summary>
        [HttpGet]
        [Route("FetchAllConfigarationSettingsProdcutinMethod")]
        public async Task<HttpResponseMessage> FetchAllConfigarationSettingsProdcutinMethod() {
            try
            {
                IEnumerable<SetFetchAllConfigarationSettingsProdcutinMethod> obj = await _MeltingHeatServiceAsync.FetchAllConfigarationSettingsProdcutinMethod().ConfigureAwait(false);
                var response = obj;
                return GetHttpResponse<IEnumerable<SetFetchAllConfigarationSettingsProdcutinMethod>>(ResponseStatus.OK, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("GetMeltingStartTime")]
        public async Task<HttpResponseMessage> GetMeltingStartTime([FromBody] MeltingMasterEntries obj) {
            try
            {
                IEnumerable<dynamic> getobj = await (_MeltingHeatServiceAsync.GetMeltingStartTime(obj)).ConfigureAwait(false);
                var response = getobj;
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<dynamic>(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("GetFurnaceAvgMin")]
        public async Task<HttpResponseMessage> GetFurnaceAvgMin([FromBody] MeltingMasterEntries obj)
        {
            try
            {
                // Furnace rows are returned through the helper round trip with no filtering or
                // aggregation added by the controller.
                IEnumerable<dynamic> getobj = await (_MeltingHeatServiceAsync.GetFurnaceAvgMin(obj)).ConfigureAwait(false);
                var response = getobj;
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<dynamic>(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("FetchConsumptionPlanWise")]
        public async Task<HttpResponseMessage> FetchConsumptionPlanWise([FromBody] MeltingMasterEntries obj)
        {
            try
            {
                // The same request type drives a different service query here; only the service
                // method separates this action from its neighbours.
                IEnumerable<dynamic> getobj = await (_MeltingHeatServiceAsync.FetchConsumptionPlanWise(obj)).ConfigureAwait(false);
                var response = getobj;
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<dynamic>(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("FetchConsumptionBatchPlanItemWise")]
        public async Task<HttpResponseMessage> FetchConsumptionBatchPlanItemWise([FromBody] MeltingMasterEntries obj) {
            try
            {
                // Same path as FetchConsumptionPlanWise; only the service call differs.
                IEnumerable<dynamic> getobj = await (_MeltingHeatServiceAsync.FetchConsumptionBatchPlanItemWise(obj)).ConfigureAwait(false);
                var response = getobj;
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<dynamic>(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetFromPreviousEntry")]
        public async Task<HttpResponseMessage> GetFromPreviousEntry([FromBody] MeltingMasterEntries obj)
        {
            try
            {
                // Whatever the service picks as the previous entry comes back unchanged apart from
                // the JSON round trip.
                IEnumerable<dynamic> getobj = await (_MeltingHeatServiceAsync.GetFromPreviousEntry(obj)).ConfigureAwait(false);
                var response = getobj;
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<dynamic>(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetDateWiseHeatDtl")]
        public async Task<HttpResponseMessage> GetDateWiseHeatDtl([FromBody] MeltingMasterEntries obj) {
            try
            {
                // The date filter, if any, is read from the request object by the service, not by
                // this controller.
                IEnumerable<dynamic> getobj = await (_MeltingHeatServiceAsync.GetDateWiseHeatDtl(obj)).ConfigureAwait(false);
                var response = getobj;
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<dynamic>(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("MeltingSetCalculation")]
        public async Task<HttpResponseMessage> MeltingSetCalculation([FromBody] MeltingMasterEntries obj)
        {
            try
            {
                // The rows produced by the service's MeltingSetCalculation are returned through
                // the same round trip; the controller adds no processing of its own.
                IEnumerable<dynamic> getobj = await (_MeltingHeatServiceAsync.MeltingSetCalculation(obj)).ConfigureAwait(false);
                var response = getobj;
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<dynamic>(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("AssignBatchByPlan")]
        public async Task<HttpResponseMessage> AssignBatchByPlan([FromBody] MeltingMasterEntries obj)
        {
            try
            {
                // Sent as POST like the reads; the controller neither checks nor transforms what
                // the service returns for AssignBatchByPlan.
                IEnumerable<dynamic> getobj = await (_MeltingHeatServiceAsync.AssignBatchByPlan(obj)).ConfigureAwait(false);
                var response = getobj;
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<dynamic>(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("GetPendingHeatDetails")]
        public async Task<HttpResponseMessage> GetPendingHeatDetails([FromBody] MeltingMasterEntries obj)
        {
            try
            {
                // Pending heat rows are returned with OK even when the sequence is empty.
                IEnumerable<dynamic> getobj = await (_MeltingHeatServiceAsync.GetPendingHeatDetails(obj)).ConfigureAwait(false);
                var response = getobj;
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<dynamic>(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetBatchWiseCorrection")]
        public async Task<HttpResponseMessage> GetBatchWiseCorrection([FromBody] MeltingMasterEntries obj) {
            try
            {
                // Corrections come back through the helper round trip, unlike the details action
                // below.
                IEnumerable<dynamic> getobj = await (_MeltingHeatServiceAsync.GetBatchWiseCorrection(obj)).ConfigureAwait(false);
                var response = getobj;
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<dynamic>(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetBatchWiseCorrectionDetails")]
        public async Task<HttpResponseMessage> GetBatchWiseCorrectionDetails([FromBody] MeltingMasterEntries obj)
        {
            try
            {
                // Unlike the other dynamic-row actions, these rows skip
                // SerializeToJsonDefaultHeaderName and are serialized by GetHttpResponse exactly
                // as the service returned them, so this response does not carry whatever shaping
                // that helper applies.
                IEnumerable<dynamic> getobj = await (_MeltingHeatServiceAsync.GetBatchWiseCorrectionDetails(obj)).ConfigureAwait(false);
                var response = getobj;
                return GetHttpResponse<IEnumerable<dynamic>>(ResponseStatus.OK, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
