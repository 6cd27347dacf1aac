/*
 * Web API endpoints for the core production register, each a thin pass-through to one call on the
 * ICoreProductionRegisterServiceAsync supplied to the constructor. Each action binds the request
 * body to a model, hands it to the service unchanged, and wraps the awaited result with the
 * inherited GetHttpResponse and ResponseStatus.Success; FetchCoreBoxDetails is the exception,
 * taking a Guid from the URL instead of a body. There are two response shapes. Most actions pass
 * the result through SerializeToJsonDefaultHeaderName and parse that string back into a generic
 * object, while the rest give the typed result straight to GetHttpResponse. No action validates
 * input or keeps state between requests, and none requires another to be called first.
 */
using DAL.Models.Request;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using Newtonsoft.Json;
using synoNor.Servicie.Interface;
using synoNor.Common.Models.Request.CoreProduction;
using static synoNor.Common.Models.Request.CoreProduction.CommonRequest;
using synoNor.Common.Models.Response; 
using synoNor.Common.Models.Response.CoreProduction;
using synoNor.API.CustomAuthorization;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// The {namespace} segment is a route parameter, so every action answers at api/&lt;any
    /// value&gt;/CoreProduction/&lt;route&gt;, and none of the actions reads that value. The filter
    /// attribute on the class applies to every action below.
    /// </summary>
    [RoutePrefix("api/{namespace}/CoreProduction")]
    [CustomAuthorizationFilter]
    public class CoreProductionRegisterController : ControllerBase
    {
        /// <summary>
        /// This is the only field. It is set once in the constructor and used by every action, so
        /// the controller's behaviour comes entirely from the injected service.
        /// </summary>
        private ICoreProductionRegisterServiceAsync _ICoreProductionRegisterServiceAsync;
        /// <summary>
        /// The controller is built by constructor injection, so whatever resolver creates
        /// controllers must be able to supply an ICoreProductionRegisterServiceAsync. The instance
        /// is stored as given.
        /// </summary>
        public CoreProductionRegisterController(ICoreProductionRegisterServiceAsync coreProductionRegisterServiceAsync) 
        {
            _ICoreProductionRegisterServiceAsync = coreProductionRegisterServiceAsync;
        }
        #region Core Entry Details Api
        /// <summary>
        /// This action sets the pattern most actions follow. It awaits the service, turns the
        /// result into a JSON string with SerializeToJsonDefaultHeaderName, then parses the string
        /// back with JsonConvert.DeserializeObject&lt;object&gt;, which yields a Newtonsoft JToken
        /// tree. The payload handed to GetHttpResponse is that tree, so its property names and
        /// values are fixed by the helper's serialization rather than by the typed response class.
        /// </summary>
        [HttpPost]
        [Route("GetCoreEntryDetails")]
        public async Task<HttpResponseMessage> GetCoreEntryDetails([FromBody] CoreProductionRegisterRequestContext obj)
        {
            try
            {
                // ConfigureAwait(false) lets the rest of the method resume on any thread-pool
                // thread instead of the captured request context. Code added after the await
                // should therefore not rely on request-bound ambient state such as
                // HttpContext.Current.
                var response = await _ICoreProductionRegisterServiceAsync.GetCoreEntryDetails(obj).ConfigureAwait(false); 
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                // Example: if the service returns an object whose Id is 5, the helper writes it to
                // a string, the string is parsed into a JObject holding that value under whatever
                // name the helper wrote, and that JObject becomes the response payload.
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                // Any exception from the service or the serialization step is raised again, so no
                // Success response is built. The Web API pipeline and any registered exception
                // handling decide what the client receives. Success therefore means only that the
                // call returned without throwing, whatever value it returned.
                throw ex;
            }
}

        //Get Total Records Api
[HttpPost]
[Route("GetTotalRecords")]
public async Task < HttpResponseMessage > GetTotalRecords([FromBody] CoreProductionRegisterRequestContext obj)
{
    try
    {
        // Unlike GetCoreEntryDetails, this action passes the result to GetHttpResponse as is,
        // without the serialize-and-parse round trip, so its JSON shape follows whatever
        // GetHttpResponse does with a typed value.
        var response = await _ICoreProductionRegisterServiceAsync.GetTotalRecords(obj).ConfigureAwait(false);
        return GetHttpResponse(ResponseStatus.Success, response);
    }
    catch (Exception ex)
    {
        throw ex;
    }
}

//Get PatternDieCode For Ui Api
[HttpPost]
[Route("GetPatternDieCode")]
public async Task < HttpResponseMessage > GetPatternDieCode([FromBody] CoreProductionRegisterRequestContext obj)
{
    try
    {
        // This uses the same round trip as GetCoreEntryDetails, so clients of this route receive
        // the helper's JSON layout.
        var response = await _ICoreProductionRegisterServiceAsync.GetPatternDieCode(obj).ConfigureAwait(false);
        var jsonResponse = SerializeToJsonDefaultHeaderName(response);
        return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
    }
    catch (Exception ex)
    {
        throw ex;
    }
}

//Get Reason For Ui Api
[HttpPost]
[Route("GetReason")]
public async Task < HttpResponseMessage > GetReason([FromBody] CoreProductionRegisterRequestContext obj)
{
    try
    {
        var response = await _ICoreProductionRegisterServiceAsync.GetReason(obj).ConfigureAwait(false);
        var jsonResponse = SerializeToJsonDefaultHeaderName(response);
        return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
    }
    catch (Exception ex)
    {
        throw ex;
    }
}

/// <summary>
/// This is the only action bound to ReasonByDepartmentRequest. The route name and the service
/// method differ (GetReasonByDepartment calls FetchReasonByDepartment), so a search for the route
/// name in the service will not find its implementation.
/// </summary>
[HttpPost]
[Route("GetReasonByDepartment")]
public async Task<HttpResponseMessage> GetReasonByDepartment([FromBody] ReasonByDepartmentRequest obj)
{
    try
    {
        var response = await _ICoreProductionRegisterServiceAsync.FetchReasonByDepartment(obj).ConfigureAwait(false);
        var jsonResponse = SerializeToJsonDefaultHeaderName(response);
        return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
    }
    catch (Exception ex)
    {
        throw ex;
    }
}

//Get CoreHelper For Ui Api
[HttpPost]
[Route("GetCoreHelper")]
public async Task < HttpResponseMessage > GetCoreHelper([FromBody] CoreProductionRegisterRequestContext obj)
{
    try
    {
        var response = await _ICoreProductionRegisterServiceAsync.GetCoreHelper(obj).ConfigureAwait(false);
        var jsonResponse = SerializeToJsonDefaultHeaderName(response);
        return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
    }
    catch (Exception ex)
    {
        throw ex;
    }
}

//Get Casting All Details By Id Api
[HttpPost]
[Route("GetCastingAllDetailsById")]
public async Task < HttpResponseMessage > GetCastingAllDetailsById([FromBody] CoreProductionRegisterRequestContext obj)
{
    try
    {
        var response = await _ICoreProductionRegisterServiceAsync.GetCastingAllDetailsById(obj).ConfigureAwait(false);
        var jsonResponse = SerializeToJsonDefaultHeaderName(response);
        return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
    }
    catch (Exception ex)
    {
        throw ex;
    }
}

//Get GetCoreProductionReport Api
[HttpPost]
[Route("GetCoreProductionReport")]
public async Task < HttpResponseMessage > GetCoreProductionReport([FromBody] CoreProductionRegisterRequestContext obj)
{
    try
    {
        var response = await _ICoreProductionRegisterServiceAsync.GetCoreProductionReport(obj).ConfigureAwait(false);
        var jsonResponse = SerializeToJsonDefaultHeaderName(response);
        return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
    }
    catch (Exception ex)
    {
        throw ex;
    }
}

//Get FetchCoreAvailableStock For Ui Api
[HttpPost]
[Route("FetchCoreAvailableStock")]
public async Task < HttpResponseMessage > FetchCoreAvailableStock([FromBody] CoreProductionRegisterRequestContext obj)
{
    try
    {
        var response = await _ICoreProductionRegisterServiceAsync.FetchCoreAvailableStock(obj).ConfigureAwait(false);
        var jsonResponse = SerializeToJsonDefaultHeaderName(response);
        return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
    }
    catch (Exception ex)
    {
        throw ex;
    }
}

//Delete CoreProduction Details Api
[HttpPost]
[Route("DeleteCoreProductionDetails")]
public async Task < HttpResponseMessage > DeleteCoreProductionDetails([FromBody] CoreProductionRegisterRequestContext obj)
{
    try
    {
        // The delete is exposed as a POST with the shared request context as body. The service's
        // return value is passed straight through, and the status is Success whenever the call
        // returns without throwing, even if the returned value reports that nothing was removed.
        var response = await _ICoreProductionRegisterServiceAsync.DeleteCoreProductionDetails(obj).ConfigureAwait(false);
        return GetHttpResponse(ResponseStatus.Success, response);
    }
    catch (Exception ex)
    {
        throw ex;
    }
}

//Fetch CoreEntry Details Api
[HttpPost]
[Route("FetchCoreEntryDetails")]
public async Task < HttpResponseMessage > FetchCoreEntryDetails([FromBody] CoreProductionRegisterRequestContext obj)
{
    try
    {
        var response = await _ICoreProductionRegisterServiceAsync.FetchCoreEntryDetails(obj).ConfigureAwait(false);
        var jsonResponse = SerializeToJsonDefaultHeaderName(response);
        return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
    }
    catch (Exception ex)
    {
        throw ex;
    }
}

//Fetch Sand Consumption Api
[HttpPost]
[Route("FetchSandConsumption")]
public async Task < HttpResponseMessage > FetchSandConsumption([FromBody] FetchSandConsumption requestModel)
{
    try
    {
        // FetchSandConsumption here is the name of the request model type bound from the body, and
        // it matches the service method it is passed to.
        var response = await _ICoreProductionRegisterServiceAsync.FetchSandConsumption(requestModel).ConfigureAwait(false);
        var jsonResponse = SerializeToJsonDefaultHeaderName(response);
        return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
    }
    catch (Exception ex)
    {
        throw ex;
    }
}

//Fetch Sand Material Consumption Api
[HttpPost]
[Route("FetchSandMaterialConsumption")]
public async Task < HttpResponseMessage > FetchSandMaterialConsumption([FromBody] FetchSandMaterialConsumptionRequest requestModel)
{
    try
    {
        var response = await _ICoreProductionRegisterServiceAsync.FetchSandMaterialConsumption(requestModel).ConfigureAwait(false);
        var jsonResponse = SerializeToJsonDefaultHeaderName(response);
        return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
    }
    catch (Exception ex)
    {
        throw ex;
    }
}
        #endregion

//Get Planning Details Api
[HttpPost]
[Route("FetchPlanningDetails")]
public async Task<HttpResponseMessage> FetchPlanningDetails([FromBody] FetchPlanningDetail requestModel)
{
    try
    {
        // This action sits outside the region above but follows the same round-trip pattern, with
        // a FetchPlanningDetail body.
        var response = await _ICoreProductionRegisterServiceAsync.FetchPlanningDetails(requestModel).ConfigureAwait(false);
        var jsonResponse = SerializeToJsonDefaultHeaderName(response);
        return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
    }
    catch (Exception ex)
    {
        throw ex;
    }
}

[HttpPost]
[Route("FetchCoreSandConsumption")]
public async Task<HttpResponseMessage> FetchCoreSandConsumption([FromBody] FetchCoreSandConsumptionMaster requestModel)
{
    try
    {
        // The route FetchCoreSandConsumption maps to the service method
        // FetchCoreSandConsumptionMaster and binds a FetchCoreSandConsumptionMaster body.
        var response = await _ICoreProductionRegisterServiceAsync.FetchCoreSandConsumptionMaster(requestModel).ConfigureAwait(false);
        var jsonResponse = SerializeToJsonDefaultHeaderName(response);
        return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
    }
    catch (Exception ex)
    {
        throw ex;
    }
}

[HttpPost]
[Route("FetchEntryNumber")]
public async Task<HttpResponseMessage> FetchEntryNumber([FromBody] DAL.Models.EntryNumber requestModel)
{
    try
    {
        var response = await _ICoreProductionRegisterServiceAsync.FetchEntryNumber(requestModel).ConfigureAwait(false);
        var jsonResponse = SerializeToJsonDefaultHeaderName(response);
        return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
    }
    catch(Exception ex)
    {
        throw ex;
    }
}

[HttpPost]
[Route("FetchCoreEntryDetailsByDate")]
public async Task<HttpResponseMessage> FetchCoreEntryDetailsByDate([FromBody] FetchCoreEntryDetail requestModel)
{
    try
    {
        // This action binds a FetchCoreEntryDetail body rather than the shared
        // CoreProductionRegisterRequestContext used by FetchCoreEntryDetails, so the two routes
        // expect different request JSON.
        var response = await _ICoreProductionRegisterServiceAsync.FetchCoreEntryDetailsByDate(requestModel).ConfigureAwait(false);
        var jsonResponse = SerializeToJsonDefaultHeaderName(response);
        return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
    }
    catch (Exception ex)
    {
        throw ex;
    }
}

/// <summary>
/// This is the only GET action. coreMasterId comes from the URL path rather than a body, so clients
/// call it as FetchCoreBoxDetails/&lt;guid&gt; with no payload.
/// </summary>
[HttpGet]
[Route("FetchCoreBoxDetails/{coreMasterId}")]
public async Task<HttpResponseMessage> FetchCoreBoxDetails(Guid coreMasterId)
{
    try
    {
        var response = await _ICoreProductionRegisterServiceAsync.FetchCoreBoxDetails(coreMasterId).ConfigureAwait(false);
        var jsonResponse = SerializeToJsonDefaultHeaderName(response);
        return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
    }
    catch (Exception ex)
    {
        throw ex;
    }
}

[HttpPost]
[Route("FetchPlanMasterIdByCoreProduction")]
public async Task<HttpResponseMessage> FetchPlanMasterIdByCoreProduction([FromBody] CoreProductionRegisterRequestContext obj)
{
    try
    {
        // The value is returned directly, without the round trip, as with GetTotalRecords and
        // DeleteCoreProductionDetails.
        var response = await _ICoreProductionRegisterServiceAsync.FetchPlanMasterIdByCoreProduction(obj).ConfigureAwait(false);
        return GetHttpResponse(ResponseStatus.Success, response);
    }
    catch (Exception ex)
    {
        throw ex;
    }
}

[HttpPost]
[Route("FetchPlanningRecord")]
public async Task<HttpResponseMessage> FetchPlanningRecord([FromBody] FetchPlanningRecord requestModel)
{
    try
    {
        var response = await _ICoreProductionRegisterServiceAsync.FetchPlanningRecord(requestModel).ConfigureAwait(false);
        return GetHttpResponse(ResponseStatus.Success, response);
    }
    catch (Exception ex)
    {
        throw ex;
    }
}

[HttpPost]
[Route("FetchCoreDetails")]
public async Task<HttpResponseMessage> FetchCoreDetails([FromBody] CoreProductionRegisterRequestContext requestModel)
{
    try
    {
        // FetchCoreDetails takes the shared request context but, unlike FetchCoreEntryDetails,
        // hands back the typed result directly.
        var response = await _ICoreProductionRegisterServiceAsync.FetchCoreDetails(requestModel).ConfigureAwait(false);
        return GetHttpResponse(ResponseStatus.Success, response);
    }
    catch (Exception ex)
    {
        throw ex;
    }
}

/// <summary>
/// From MergeStockData through FetchOnFloorStock, results go straight to GetHttpResponse.
/// GetAllCoreBox, CreateCoreProduction and UpdateCoreProduction return to the round-trip shape.
/// </summary>
[HttpPost]
[Route("MergeStockData")]
public async Task<HttpResponseMessage> MergeStockData([FromBody] MergeStockDataRequest requestModel)
{
    try
    {
        var response = await _ICoreProductionRegisterServiceAsync.MergeStockData(requestModel).ConfigureAwait(false);
        return GetHttpResponse(ResponseStatus.Success, response);
    }
    catch (Exception ex)
    {
        throw ex;
    }
}

[HttpPost]
[Route("MergeSandWastage")]
public async Task<HttpResponseMessage> MergeSandWastage([FromBody] MergeSandWastageRequest requestModel)
{
    try
    {
        // This binds a MergeSandWastageRequest body, and the service method has the same name as
        // the route.
        var response = await _ICoreProductionRegisterServiceAsync.MergeSandWastage(requestModel).ConfigureAwait(false);
        return GetHttpResponse(ResponseStatus.Success, response);
    }
    catch (Exception ex)
    {
        throw ex;
    }
}

[HttpPost]
[Route("ReturnAllCoreSandConsumed")]
public async Task<HttpResponseMessage> ReturnAllCoreSandConsumed([FromBody] CoreSandConsumedRequest requestModel)
{
    try
    {
        // This binds a CoreSandConsumedRequest body, and the service's return value becomes the
        // payload unchanged.
        var response = await _ICoreProductionRegisterServiceAsync.ReturnAllCoreSandConsumed(requestModel).ConfigureAwait(false);
        return GetHttpResponse(ResponseStatus.Success, response);
    }
    catch (Exception ex)
    {
        throw ex;
    }
}

[HttpPost]
[Route("ReturnSandDeduction")]
public async Task<HttpResponseMessage> ReturnSandDeduction([FromBody] ReturnSandDeductionRequest requestModel)
{
    try
    {
        var response = await _ICoreProductionRegisterServiceAsync.ReturnSandDeduction(requestModel).ConfigureAwait(false);
        return GetHttpResponse(ResponseStatus.Success, response);
    }
    catch (Exception ex)
    {
        throw ex;
    }
}

[HttpPost]
[Route("ReturnSandDeductionBatchWise")]
public async Task<HttpResponseMessage> ReturnSandDeductionBatchWise([FromBody] ReturnSandDeductionBatchWiseRequest requestModel)
{
    try
    {
        // This is the batch-wise counterpart of ReturnSandDeduction. It takes its own request
        // type, ReturnSandDeductionBatchWiseRequest, and calls a separate service method.
        var response = await _ICoreProductionRegisterServiceAsync.ReturnSandDeductionBatchWise(requestModel).ConfigureAwait(false);
        return GetHttpResponse(ResponseStatus.Success, response);
    }
    catch (Exception ex)
    {
        throw ex;
    }
}

[HttpPost]
[Route("AssignBatchQuantity")]
public async Task<HttpResponseMessage> AssignBatchQuantity([FromBody] AssignBatchQuantityRequest requestModel)
{
    try
    {
        // The route AssignBatchQuantity calls the service method AssignBatchQty.
        var response = await _ICoreProductionRegisterServiceAsync.AssignBatchQty(requestModel).ConfigureAwait(false);
        return GetHttpResponse(ResponseStatus.Success, response);
    }
    catch (Exception ex)
    {
        throw ex;
    }
}

[HttpPost]
[Route("ItemWiseBatchWiseStock")]
public async Task<HttpResponseMessage> ItemWiseBatchWiseStock([FromBody] ItemWiseBatchWiseStockRequest requestModel)
{
    try
    {
        // The route ItemWiseBatchWiseStock calls the service method FetchItemWiseBatchWiseStock.
        var response = await _ICoreProductionRegisterServiceAsync.FetchItemWiseBatchWiseStock(requestModel).ConfigureAwait(false);
        return GetHttpResponse(ResponseStatus.Success, response);
    }
    catch (Exception ex)
    {
        throw ex;
    }
}

[HttpPost]
[Route("FetchOnFloorStock")]
public async Task<HttpResponseMessage> FetchOnFloorStock([FromBody] FetchOnFloorStock requestModel)
{
    try
    {
        // Here FetchOnFloorStock is both the request model type and the service method name.
        var response = await _ICoreProductionRegisterServiceAsync.FetchOnFloorStock(requestModel).ConfigureAwait(false);
        return GetHttpResponse(ResponseStatus.Success, response);
    }
    catch (Exception ex)
    {
        throw ex;
    }
}

[HttpPost]
[Route("GetAllCoreBox")]
public async Task<HttpResponseMessage> GetAllCoreBox([FromBody] CoreProductionRegisterRequestContext requestModel)
{
    try
    {
        // GetAllCoreBox uses the round trip even though the neighbouring actions above return
        // typed results directly.
        var response = await _ICoreProductionRegisterServiceAsync.GetAllCoreBox(requestModel).ConfigureAwait(false);
        var jsonResponse = SerializeToJsonDefaultHeaderName(response);
        return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
    }
    catch (Exception ex)
    {
        throw ex;
    }
}

[HttpPost]
[Route("CreateCoreProduction")]
public async Task<HttpResponseMessage> CreateCoreProduction([FromBody] CoreProductionCreateRequest requestModel)
{
    try
    {
        
        // The route CreateCoreProduction binds a CoreProductionCreateRequest and calls the
        // service's InsertCoreProduction. Its result goes through the serialize-and-parse round
        // trip before being reported as Success.
        var response = await _ICoreProductionRegisterServiceAsync.InsertCoreProduction(requestModel).ConfigureAwait(false);
        var jsonResponse = SerializeToJsonDefaultHeaderName(response);
        return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
    }
    catch (Exception ex)
    {
        throw ex;
    }
}

[HttpPost]
[Route("UpdateCoreProduction")]
public async Task<HttpResponseMessage> UpdateCoreProduction([FromBody] CoreProductionUpdateRequest requestModel)
{
    try
    {
        // This mirrors CreateCoreProduction but binds a CoreProductionUpdateRequest and calls the
        // service's UpdateCoreProduction.
        var response = await _ICoreProductionRegisterServiceAsync.UpdateCoreProduction(requestModel).ConfigureAwait(false);
        var jsonResponse = SerializeToJsonDefaultHeaderName(response);
        return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
    }
    catch (Exception ex)
    {
        // As in every action, a failure from the service is raised again rather than converted
        // into a non-success ResponseStatus.
        throw ex;
    }
}
    }
}
