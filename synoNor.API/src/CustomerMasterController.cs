using System;
using System.Threading.Tasks;
using System.Web.Http;
using DAL.Models;
using Newtonsoft.Json;
using synoNor.API.CustomAuthorization;
using synoNor.Servicie.Interface;
using synoNor.Common.Models.Response;
using DAL.Models.Request;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// The route template has a {namespace} segment ahead of CustomerMaster, so each URL here has
    /// the form api/{namespace}/CustomerMaster/&lt;action route&gt;, and no action takes that
    /// segment as a parameter. CustomAuthorizationFilter on the class applies to every action
    /// below, so a new endpoint added here inherits it without its own attribute.
    /// </summary>
    [RoutePrefix("api/{namespace}/CustomerMaster")]
    [CustomAuthorizationFilter]
    public class CustomerMasterController : ControllerBase
    {
        /// <summary>
        /// The single collaborator for every action. The constructor sets it and nothing reassigns
        /// it, so all requests served by one controller instance go through the same service
        /// object.
        /// </summary>
        ICustomerMasterServiceAsync _customerMasterService;
        /// <summary>
        /// This is the only constructor and it has a parameter, so Web API can build the controller
        /// only through a dependency resolver that knows how to supply ICustomerMasterServiceAsync.
        /// </summary>
        public CustomerMasterController(ICustomerMasterServiceAsync customerMasterService)
        {
            // Stored as given, with no check; each action dereferences it on its first line.
            _customerMasterService = customerMasterService;
        }

        #region Customet Master Api

        /// <summary>
        /// FetchCountryByState. It is a POST so the lookup keys travel in the JSON body rather than
        /// the query string. The whole request context goes to the service; the controller picks no
        /// fields out of it.
        /// </summary>
        [HttpPost]
        [Route("FetchCountryByState")]
        public async Task<System.Net.Http.HttpResponseMessage> FetchCountryByStateAsync([FromBody] CustomerMasterRequestContext obj)
        {
            // Each action wraps its work in this same try/catch. Nothing inside the try is skipped
            // on success, and nothing after the catch runs on failure.
            try
            {
                // ConfigureAwait(false) lets the continuation resume without the ASP.NET request
                // context, so code added after this await must not depend on HttpContext.Current
                // or other context-bound state.
                var response = (await _customerMasterService.FetchCountryByStateAsync(obj).ConfigureAwait(false));
                // Serializes the service result to a JSON string through the base-class helper.
                // Whatever formatting choices that helper makes are fixed into this string before
                // anything else sees the data.
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                // DeserializeObject<Object> yields a Newtonsoft token tree (JObject, JArray or
                // JValue). For example, a result list of two records becomes a JArray holding two
                // JObjects with the property names written on the line above, and that tree is
                // what GetHttpResponse wraps.
                return GetHttpResponse<object>(ResponseStatus.Ok, JsonConvert.DeserializeObject<Object>(jsonResponse));
            }
            catch (Exception ex)
            {
                // Rethrows the caught exception, so a failed service call or serialization never
                // produces the Ok response; the Web API pipeline decides what status reaches the
                // client.
                throw ex;
            }
        }

        /// <summary>
        /// FetchStateFromCityID. It takes the same body type as the other lookups and passes it
        /// whole, so which fields matter is decided by the service. The result takes the
        /// serialize-and-reparse path.
        /// </summary>
        [HttpPost]
        [Route("FetchStateFromCityID")]
        public async Task<System.Net.Http.HttpResponseMessage> FetchStateFromCityIDAsync([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                // The awaited value is not checked for null or emptiness before serialization; it
                // is serialized whatever it is.
                var response = (await _customerMasterService.FetchStateFromCityIDAsync(obj).ConfigureAwait(false));
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(ResponseStatus.Ok, JsonConvert.DeserializeObject<Object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// FetchCity and FetchCityAll below differ only in route and service method. Both take the
        /// same body and return reparsed JSON.
        /// </summary>
        [HttpPost]
        [Route("FetchCity")]
        public async Task<System.Net.Http.HttpResponseMessage> FetchCityAsync([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.FetchCityAsync(obj).ConfigureAwait(false));
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(ResponseStatus.Ok, JsonConvert.DeserializeObject<Object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// FetchCityAll is a separate route, so callers choose between the two city lookups by URL.
        /// The controller applies no filtering of its own to either result.
        /// </summary>
        [HttpPost]
        [Route("FetchCityAll")]
        public async Task<System.Net.Http.HttpResponseMessage> FetchCityAllAsync([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.FetchCityAllAsync(obj).ConfigureAwait(false));
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(ResponseStatus.Ok, JsonConvert.DeserializeObject<Object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// FetchMetalNameWithFilters. Any filtering happens in the service, from fields of the
        /// posted context. Under Web API's [FromBody] binding an empty request body leaves obj
        /// null, and that null is passed straight on.
        /// </summary>
        [HttpPost]
        [Route("FetchMetalNameWithFilters")]
        public async Task<System.Net.Http.HttpResponseMessage> FetchMetalNameWithFiltersAsync([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.FetchMetalNameWithFiltersAsync(obj).ConfigureAwait(false));
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(ResponseStatus.Ok, JsonConvert.DeserializeObject<Object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// FetchCustomerDetails. The response is built from the serialized string, not from the
        /// result type directly, so a change to the service's result type reaches clients only
        /// through what SerializeToJsonDefaultHeaderName writes; this action does no mapping of its
        /// own.
        /// </summary>
        [HttpPost]
        [Route("FetchCustomerDetails")]
        public async Task<System.Net.Http.HttpResponseMessage> FetchCustomerDetailsAsync([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.FetchCustomerDetailsAsync(obj).ConfigureAwait(false));
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(ResponseStatus.Ok, JsonConvert.DeserializeObject<Object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// FetchCustomerBankDetails. It differs from FetchBankDetail in the bank region: this one
        /// is a POST that forwards the request context, while that one is a GET with no input.
        /// </summary>
        [HttpPost]
        [Route("FetchCustomerBankDetails")]
        public async Task<System.Net.Http.HttpResponseMessage> FetchCustomerBankDetailsAsync([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.FetchCustomerBankDetailsAsync(obj).ConfigureAwait(false));
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(ResponseStatus.Ok, JsonConvert.DeserializeObject<Object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// FetchTestingCharges. The status is ResponseStatus.Ok whenever the service returns, even
        /// for an empty result, because no action in this controller inspects the value before
        /// wrapping it.
        /// </summary>
        [HttpPost]
        [Route("FetchTestingCharges")]
        public async Task<System.Net.Http.HttpResponseMessage> FetchTestingChargesAsync([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.FetchTestingChargesAsync(obj).ConfigureAwait(false));
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(ResponseStatus.Ok, JsonConvert.DeserializeObject<Object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// InsertCustomerMaster. Write actions skip the JSON round trip and give the service's
        /// return value to GetHttpResponse as is, so SerializeToJsonDefaultHeaderName plays no part
        /// in shaping their responses.
        /// </summary>
        [HttpPost]
        [Route("InsertCustomerMaster")]
        public async Task<System.Net.Http.HttpResponseMessage> InsertCustomerMasterAsync([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.InsertCustomerMasterAsync(obj).ConfigureAwait(false));
                // The raw result is passed on; how it is written to the wire is left entirely to
                // GetHttpResponse.
                return GetHttpResponse<object>(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// UpdateCustomerMaster mirrors the insert, including passing the raw result through. The
        /// same request type carries both new and changed records, so only the route tells the
        /// service which operation is wanted.
        /// </summary>
        [HttpPost]
        [Route("UpdateCustomerMaster")]
        public async Task<System.Net.Http.HttpResponseMessage> UpdateCustomerMasterAsync([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.UpdateCustomerMasterAsync(obj).ConfigureAwait(false));
                return GetHttpResponse<object>(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion End Customet Master Api

        #region Bank Master Controller

        /// <summary>
        /// FetchBankDetail is one of the GET actions. It binds nothing from the request, so every
        /// call triggers the same parameterless service call whatever the query string holds.
        /// </summary>
        [HttpGet]
        [Route("FetchBankDetail")]
        public async Task<System.Net.Http.HttpResponseMessage> FetchBankDetailAsync()
        {
            try
            {
                // There is no request context here; the service method takes no arguments.
                var response = (await _customerMasterService.FetchBankDetailAsync().ConfigureAwait(false));
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(ResponseStatus.Ok, JsonConvert.DeserializeObject<Object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion End Bank Master Controller

        #region Requirement Master Controller

        /// <summary>
        /// FetchSpRequirementDetail sits in the short Requirement Master Controller region. It is
        /// separate from the larger Requirement Master Control region further down, which holds the
        /// SpRequirement insert, update and delete routes.
        /// </summary>
        [HttpPost]
        [Route("FetchSpRequirementDetail")]
        public async Task<System.Net.Http.HttpResponseMessage> FetchSpRequirementDetailAsync([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.FetchSpRequirementDetailAsync(obj).ConfigureAwait(false));
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(ResponseStatus.Ok, JsonConvert.DeserializeObject<Object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// DeleteRequirementParameter. Delete actions return the service value directly. A service
        /// exception reaches the caller through the rethrow rather than as an Ok response with an
        /// error flag.
        /// </summary>
        [HttpPost]
        [Route("DeleteRequirementParameter")]
        public async Task<System.Net.Http.HttpResponseMessage> DeleteRequirementParameterAsync([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.DeleteRequirementParameterAsync(obj).ConfigureAwait(false));
                return GetHttpResponse<object>(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion End Requirement Master Controller

        #region Customer Type Control
        /// <summary>
        /// CheckCustomerOrSupplierName. Check actions return the service's value without the JSON
        /// round trip, so it reaches GetHttpResponse unchanged.
        /// </summary>
        [HttpPost]
        [Route("CheckCustomerOrSupplierName")]
        public async Task<System.Net.Http.HttpResponseMessage> CheckCustomerOrSupplierNameAsync([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.CheckCustomerOrSupplierNameAsync(obj).ConfigureAwait(false));
                return GetHttpResponse<object>(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// CheckCustomerOrSupplierCode is the twin of the name check, with its own route and
        /// service method. Both answer with Ok whenever the service call completes, whatever the
        /// check outcome, so callers must read the outcome from the body, not the status code.
        /// </summary>
        [HttpPost]
        [Route("CheckCustomerOrSupplierCode")]
        public async Task<System.Net.Http.HttpResponseMessage> CheckCustomerOrSupplierCodeAsync([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.CheckCustomerOrSupplierCodeAsync(obj).ConfigureAwait(false));
                return GetHttpResponse<object>(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// FetchLocationDetailsById and FetchLocationDetails further down both post the context and
        /// reparse the result. They differ only in the service method they reach.
        /// </summary>
        [HttpPost]
        [Route("FetchLocationDetailsById")]
        public async Task<System.Net.Http.HttpResponseMessage> FetchLocationDetailsByIdAsync([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.FetchLocationDetailsByIdAsync(obj).ConfigureAwait(false));
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(ResponseStatus.Ok, JsonConvert.DeserializeObject<Object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// FetchCommonDataGroupWise pairs with FetchCommonDataIDWise later in this region. Both
        /// forward the same body type and return the reparsed token tree.
        /// </summary>
        [HttpPost]
        [Route("FetchCommonDataGroupWise")]
        public async Task<System.Net.Http.HttpResponseMessage> FetchCommonDataGroupWiseAsync([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.FetchCommonDataGroupWiseAsync(obj).ConfigureAwait(false));
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(ResponseStatus.Ok, JsonConvert.DeserializeObject<Object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// LedgerGroupSelect has no Fetch prefix in its route, but it follows the read pattern:
        /// service result, JSON string, token tree.
        /// </summary>
        [HttpPost]
        [Route("LedgerGroupSelect")]
        public async Task<System.Net.Http.HttpResponseMessage> LedgerGroupSelectAsync([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.LedgerGroupSelectAsync(obj).ConfigureAwait(false));
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(ResponseStatus.Ok, JsonConvert.DeserializeObject<Object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// GetTypeCode, GetCategoryCode and GetGroupCode drop the Async suffix the other actions
        /// use, and their routes match the method names exactly. Each one reparses its result.
        /// </summary>
        [HttpPost]
        [Route("GetTypeCode")]
        public async Task<System.Net.Http.HttpResponseMessage> GetTypeCode([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                // The service method also lacks the Async suffix but is awaited like the rest.
                var response = (await _customerMasterService.GetTypeCode(obj).ConfigureAwait(false));
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(ResponseStatus.Ok, JsonConvert.DeserializeObject<Object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// GetCategoryCode has the same shape as GetTypeCode; only the service method differs.
        /// </summary>
        [HttpPost]
        [Route("GetCategoryCode")]
        public async Task<System.Net.Http.HttpResponseMessage> GetCategoryCode([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.GetCategoryCode(obj).ConfigureAwait(false));
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(ResponseStatus.Ok, JsonConvert.DeserializeObject<Object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// GetGroupCode completes the three code lookups; its result, like theirs, is serialized
        /// and reparsed.
        /// </summary>
        [HttpPost]
        [Route("GetGroupCode")]
        public async Task<System.Net.Http.HttpResponseMessage> GetGroupCode([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.GetGroupCode(obj).ConfigureAwait(false));
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(ResponseStatus.Ok, JsonConvert.DeserializeObject<Object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// InsertCustomerTypeDetails. The Type, Category and Group records each get separate
        /// insert, update and delete routes below, nine write actions in all, each following the
        /// raw-result pattern.
        /// </summary>
        [HttpPost]
        [Route("InsertCustomerTypeDetails")]
        public async Task<System.Net.Http.HttpResponseMessage> InsertCustomerTypeDetails([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.InsertCustomerTypeDetails(obj).ConfigureAwait(false));
                return GetHttpResponse<object>(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// UpdateCustomerTypeDetails uses the same body type as its insert; the route is what
        /// separates the two operations.
        /// </summary>
        [HttpPost]
        [Route("UpdateCustomerTypeDetails")]
        public async Task<System.Net.Http.HttpResponseMessage> UpdateCustomerTypeDetails([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.UpdateCustomerTypeDetails(obj).ConfigureAwait(false));
                return GetHttpResponse<object>(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// InsertCustomerCategoryDetails mirrors the Type insert against its own service method.
        /// </summary>
        [HttpPost]
        [Route("InsertCustomerCategoryDetails")]
        public async Task<System.Net.Http.HttpResponseMessage> InsertCustomerCategoryDetails([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.InsertCustomerCategoryDetails(obj).ConfigureAwait(false));
                return GetHttpResponse<object>(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// UpdateCustomerCategoryDetails returns whatever the service returns, without reshaping.
        /// </summary>
        [HttpPost]
        [Route("UpdateCustomerCategoryDetails")]
        public async Task<System.Net.Http.HttpResponseMessage> UpdateCustomerCategoryDetails([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.UpdateCustomerCategoryDetails(obj).ConfigureAwait(false));
                return GetHttpResponse<object>(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// InsertCustomerGroupDetails is the Group counterpart of the two inserts above.
        /// </summary>
        [HttpPost]
        [Route("InsertCustomerGroupDetails")]
        public async Task<System.Net.Http.HttpResponseMessage> InsertCustomerGroupDetails([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.InsertCustomerGroupDetails(obj).ConfigureAwait(false));
                return GetHttpResponse<object>(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// UpdateCustomerGroupDetails is the last of the three updates; it is the Group counterpart
        /// of the Type and Category updates above.
        /// </summary>
        [HttpPost]
        [Route("UpdateCustomerGroupDetails")]
        public async Task<System.Net.Http.HttpResponseMessage> UpdateCustomerGroupDetails([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.UpdateCustomerGroupDetails(obj).ConfigureAwait(false));
                return GetHttpResponse<object>(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// DeleteCustomerTypeDetails is a POST rather than an HTTP DELETE, so the record to remove
        /// is identified by fields in the JSON body.
        /// </summary>
        [HttpPost]
        [Route("DeleteCustomerTypeDetails")]
        public async Task<System.Net.Http.HttpResponseMessage> DeleteCustomerTypeDetails([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.DeleteCustomerTypeDetails(obj).ConfigureAwait(false));
                return GetHttpResponse<object>(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// DeleteCustomerCategoryDetails has the same POST-based delete shape as the Type delete.
        /// </summary>
        [HttpPost]
        [Route("DeleteCustomerCategoryDetails")]
        public async Task<System.Net.Http.HttpResponseMessage> DeleteCustomerCategoryDetails([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.DeleteCustomerCategoryDetails(obj).ConfigureAwait(false));
                return GetHttpResponse<object>(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// DeleteCustomerGroupDetails is the third delete; like the others, it reports Ok whenever
        /// the service call finishes without throwing.
        /// </summary>
        [HttpPost]
        [Route("DeleteCustomerGroupDetails")]
        public async Task<System.Net.Http.HttpResponseMessage> DeleteCustomerGroupDetails([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.DeleteCustomerGroupDetails(obj).ConfigureAwait(false));
                return GetHttpResponse<object>(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// InsertGateNoDetails sits inside the Customer Type Control region but calls the GateNo
        /// service methods. The GateNo insert, update and delete routes all follow the write
        /// pattern.
        /// </summary>
        [HttpPost]
        [Route("InsertGateNoDetails")]
        public async Task<System.Net.Http.HttpResponseMessage> InsertGateNoDetailsAsync([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.InsertGateNoDetailsAsync(obj).ConfigureAwait(false));
                return GetHttpResponse<object>(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// UpdateGateNoDetails takes the same request context as its insert and passes the result
        /// through raw.
        /// </summary>
        [HttpPost]
        [Route("UpdateGateNoDetails")]
        public async Task<System.Net.Http.HttpResponseMessage> UpdateGateNoDetailsAsync([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.UpdateGateNoDetailsAsync(obj).ConfigureAwait(false));
                return GetHttpResponse<object>(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// DeleteGateNoDetails, like the other deletes here, uses POST with a body.
        /// </summary>
        [HttpPost]
        [Route("DeleteGateNoDetails")]
        public async Task<System.Net.Http.HttpResponseMessage> DeleteGateNoDetailsAsync([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.DeleteGateNoDetailsAsync(obj).ConfigureAwait(false));
                return GetHttpResponse<object>(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// FetchCommonDataIDWise is the counterpart of FetchCommonDataGroupWise above; the only
        /// difference here is the service method reached.
        /// </summary>
        [HttpPost]
        [Route("FetchCommonDataIDWise")]
        public async Task<System.Net.Http.HttpResponseMessage> FetchCommonDataIDWiseAsync([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.FetchCommonDataIDWiseAsync(obj).ConfigureAwait(false));
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(ResponseStatus.Ok, JsonConvert.DeserializeObject<Object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// FetchLocationDetails has no Async suffix on the method, and its route matches that name.
        /// It reparses the result like FetchLocationDetailsById.
        /// </summary>
        [HttpPost]
        [Route("FetchLocationDetails")]
        public async Task<System.Net.Http.HttpResponseMessage> FetchLocationDetails([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.FetchLocationDetails(obj).ConfigureAwait(false));
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(ResponseStatus.Ok, JsonConvert.DeserializeObject<Object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion End Customer Type Control

        #region City state Country Control

        /// <summary>
        /// FetchCountry is a GET with no input. In contrast, FetchState below is a POST that
        /// forwards the request context.
        /// </summary>
        [HttpGet]
        [Route("FetchCountry")]
        public async Task<System.Net.Http.HttpResponseMessage> FetchCountryAsync()
        {
            try
            {
                // This is a parameterless service call whose result goes through the same JSON
                // round trip as the POST lookups.
                var response = (await _customerMasterService.FetchCountryAsync().ConfigureAwait(false));
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(ResponseStatus.Ok, JsonConvert.DeserializeObject<Object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// FetchState. Whatever selects the states travels in the posted context; the controller
        /// passes it unchanged.
        /// </summary>
        [HttpPost]
        [Route("FetchState")]
        public async Task<System.Net.Http.HttpResponseMessage> FetchStateAsync([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.FetchStateAsync(obj).ConfigureAwait(false));
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(ResponseStatus.Ok, JsonConvert.DeserializeObject<Object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// CheckDuplicateCity. The controller does not chain this check with InsertIntoCity below;
        /// they are separate requests, so a caller wanting both must send them one after the other.
        /// </summary>
        [HttpPost]
        [Route("CheckDuplicateCity")]
        public async Task<System.Net.Http.HttpResponseMessage> CheckDuplicateCityAsync([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.CheckDuplicateCityAsync(obj).ConfigureAwait(false));
                return GetHttpResponse<object>(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// InsertIntoCity passes the raw result back. It does not call CheckDuplicateCity itself.
        /// </summary>
        [HttpPost]
        [Route("InsertIntoCity")]
        public async Task<System.Net.Http.HttpResponseMessage> InsertIntoCityAsync([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.InsertIntoCityAsync(obj).ConfigureAwait(false));
                return GetHttpResponse<object>(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// FetchStateByStateId sits between the city and country routes but follows the read
        /// pattern with reparsed JSON.
        /// </summary>
        [HttpPost]
        [Route("FetchStateByStateId")]
        public async Task<System.Net.Http.HttpResponseMessage> FetchStateByStateIdAsync([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.FetchStateByStateIdAsync(obj).ConfigureAwait(false));
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(ResponseStatus.Ok, JsonConvert.DeserializeObject<Object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// CheckDuplicateCountry stands in the same relation to InsertIntoCountry as the city check
        /// does to InsertIntoCity: two separate requests, not linked by this controller.
        /// </summary>
        [HttpPost]
        [Route("CheckDuplicateCountry")]
        public async Task<System.Net.Http.HttpResponseMessage> CheckDuplicateCountryAsync([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.CheckDuplicateCountryAsync(obj).ConfigureAwait(false));
                return GetHttpResponse<object>(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// InsertIntoCountry returns the service value directly with status Ok.
        /// </summary>
        [HttpPost]
        [Route("InsertIntoCountry")]
        public async Task<System.Net.Http.HttpResponseMessage> InsertIntoCountryAsync([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.InsertIntoCountryAsync(obj).ConfigureAwait(false));
                return GetHttpResponse<object>(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// CheckDuplicateState is the state-level duplicate check; its result is not reparsed.
        /// </summary>
        [HttpPost]
        [Route("CheckDuplicateState")]
        public async Task<System.Net.Http.HttpResponseMessage> CheckDuplicateStateAsync([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.CheckDuplicateStateAsync(obj).ConfigureAwait(false));
                return GetHttpResponse<object>(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// InsertIntoState is the last of the three location inserts, each of which forwards the
        /// whole context.
        /// </summary>
        [HttpPost]
        [Route("InsertIntoState")]
        public async Task<System.Net.Http.HttpResponseMessage> InsertIntoStateAsync([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.InsertIntoStateAsync(obj).ConfigureAwait(false));
                return GetHttpResponse<object>(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion End City state Country Control

        #region Bank Master Control
        /// <summary>
        /// InsertBankMaster opens the bank write routes; the only bank read, FetchBankDetail, is a
        /// GET in the earlier bank region.
        /// </summary>
        [HttpPost]
        [Route("InsertBankMaster")]
        public async Task<System.Net.Http.HttpResponseMessage> InsertBankMasterAsync([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.InsertBankMasterAsync(obj).ConfigureAwait(false));
                return GetHttpResponse<object>(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// UpdateBankMaster uses the same body type as the insert; the service tells them apart by
        /// method, not by content.
        /// </summary>
        [HttpPost]
        [Route("UpdateBankMaster")]
        public async Task<System.Net.Http.HttpResponseMessage> UpdateBankMasterAsync([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.UpdateBankMasterAsync(obj).ConfigureAwait(false));
                return GetHttpResponse<object>(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }  

        /// <summary>
        /// DeleteBankName is a POST-based delete whose raw service result is returned.
        /// </summary>
        [HttpPost]
        [Route("DeleteBankName")]
        public async Task<System.Net.Http.HttpResponseMessage> DeleteBankNameAsync([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.DeleteBankNameAsync(obj).ConfigureAwait(false));
                return GetHttpResponse<object>(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion Bank Master Control

        #region Requirement Master Control 

        /// <summary>
        /// FetchProcessNameCode is a GET with no parameters, so its result depends only on the
        /// service's own state.
        /// </summary>
        [HttpGet]
        [Route("FetchProcessNameCode")]
        public async Task<System.Net.Http.HttpResponseMessage> FetchProcessNameCodeAsync()
        {
            try
            {
                var response = (await _customerMasterService.FetchProcessNameCodeAsync().ConfigureAwait(false));
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(ResponseStatus.Ok, JsonConvert.DeserializeObject<Object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// FetchSystemDepartment is a GET with no input. FetchDepartment below is a POST that
        /// forwards the request context to a different service method.
        /// </summary>
        [HttpGet]
        [Route("FetchSystemDepartment")]
        public async Task<System.Net.Http.HttpResponseMessage> FetchSystemDepartmentAsync()
        {
            try
            {
                var response = (await _customerMasterService.FetchSystemDepartmentAsync().ConfigureAwait(false));
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(ResponseStatus.Ok, JsonConvert.DeserializeObject<Object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// InsertIntoSpRequirementMaster follows the write pattern, returning the service value as
        /// is.
        /// </summary>
        [HttpPost]
        [Route("InsertIntoSpRequirementMaster")]
        public async Task<System.Net.Http.HttpResponseMessage> InsertIntoSpRequirementMasterAsync([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.InsertIntoSpRequirementMasterAsync(obj).ConfigureAwait(false));
                return GetHttpResponse<object>(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// UpdateSpRequirementMaster has the same body type and raw-result handling as its insert.
        /// </summary>
        [HttpPost]
        [Route("UpdateSpRequirementMaster")]
        public async Task<System.Net.Http.HttpResponseMessage> UpdateSpRequirementMasterAsync([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.UpdateSpRequirementMasterAsync(obj).ConfigureAwait(false));
                return GetHttpResponse<object>(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The long route name matches the method name minus Async. It is a read, so the result is
        /// serialized and reparsed.
        /// </summary>
        [HttpPost]
        [Route("FetchProductionProcessMappingWithProcessNameEquipSPRequire")]
        public async Task<System.Net.Http.HttpResponseMessage> FetchProductionProcessMappingWithProcessNameEquipSPRequireAsync([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.FetchProductionProcessMappingWithProcessNameEquipSPRequireAsync(obj).ConfigureAwait(false));
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(ResponseStatus.Ok, JsonConvert.DeserializeObject<Object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// FetchDepartment is the POST counterpart of FetchSystemDepartment; the two reach
        /// different service methods.
        /// </summary>
        [HttpPost]
        [Route("FetchDepartment")]
        public async Task<System.Net.Http.HttpResponseMessage> FetchDepartmentAsync([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.FetchDepartmentAsync(obj).ConfigureAwait(false));
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(ResponseStatus.Ok, JsonConvert.DeserializeObject<Object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// DeleteFromSpRequirement completes the SpRequirement insert/update/delete set in this
        /// region.
        /// </summary>
        [HttpPost]
        [Route("DeleteFromSpRequirement")]
        public async Task<System.Net.Http.HttpResponseMessage> DeleteFromSpRequirementAsync([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.DeleteFromSpRequirementAsync(obj).ConfigureAwait(false));
                return GetHttpResponse<object>(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// CheckCodeDuplicate answers through the raw-result path, so callers read the outcome from
        /// the body; the status stays Ok.
        /// </summary>
        [HttpPost]
        [Route("CheckCodeDuplicate")]
        public async Task<System.Net.Http.HttpResponseMessage> CheckCodeDuplicateAsync([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.CheckCodeDuplicateAsync(obj).ConfigureAwait(false));
                return GetHttpResponse<object>(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The route Fetch_ProcessName (with underscore) maps to FetchProcessNameAsync, while the
        /// route FetchProcessName (without) maps to FetchProcessNameByIdAsync further down. Clients
        /// select by route string, so renaming either method changes nothing for them, but renaming
        /// a route does.
        /// </summary>
        [HttpPost]
        [Route("Fetch_ProcessName")]
        public async Task<System.Net.Http.HttpResponseMessage> FetchProcessNameAsync([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.FetchProcessNameAsync(obj).ConfigureAwait(false));
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(ResponseStatus.Ok, JsonConvert.DeserializeObject<Object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// FetchProcessParameter forwards the context and returns the reparsed result.
        /// </summary>
        [HttpPost]
        [Route("FetchProcessParameter")]
        public async Task<System.Net.Http.HttpResponseMessage> FetchProcessParameterAsync([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.FetchProcessParameterAsync(obj).ConfigureAwait(false));
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(ResponseStatus.Ok, JsonConvert.DeserializeObject<Object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
       
        /// <summary>
        /// The route Fetch_SequenceNo keeps its underscore while the method is
        /// FetchSequenceNoAsync; the route string is the public contract.
        /// </summary>
        [HttpPost]
        [Route("Fetch_SequenceNo")]
        public async Task<System.Net.Http.HttpResponseMessage> FetchSequenceNoAsync([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.FetchSequenceNoAsync(obj).ConfigureAwait(false));
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(ResponseStatus.Ok, JsonConvert.DeserializeObject<Object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// FetchProcessDetails follows the same read path as the other process lookups.
        /// </summary>
        [HttpPost]
        [Route("FetchProcessDetails")]
        public async Task<System.Net.Http.HttpResponseMessage> FetchProcessDetailsAsync([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.FetchProcessDetailsAsync(obj).ConfigureAwait(false));
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(ResponseStatus.Ok, JsonConvert.DeserializeObject<Object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// CheckProcessCodeExist passes the service's answer through raw, like the other existence
        /// checks.
        /// </summary>
        [HttpPost]
        [Route("CheckProcessCodeExist")]
        public async Task<System.Net.Http.HttpResponseMessage> CheckProcessCodeExistAsync([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.CheckProcessCodeExistAsync(obj).ConfigureAwait(false));
                return GetHttpResponse<object>(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// CheckProcessUseOrNot also takes the raw-result path; Ok is returned whatever the service
        /// answers.
        /// </summary>
        [HttpPost]
        [Route("CheckProcessUseOrNot")]
        public async Task<System.Net.Http.HttpResponseMessage> CheckProcessUseOrNotAsync([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.CheckProcessUseOrNotAsync(obj).ConfigureAwait(false));
                return GetHttpResponse<object>(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// FetchFoundryReturnDetais is a GET with no input; the route and method keep that exact
        /// spelling, so clients must use it as written.
        /// </summary>
        [HttpGet]
        [Route("FetchFoundryReturnDetais")]
        public async Task<System.Net.Http.HttpResponseMessage> FetchFoundryReturnDetaisAsync()
        {
            try
            {
                var response = (await _customerMasterService.FetchFoundryReturnDetaisAsync().ConfigureAwait(false));
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(ResponseStatus.Ok, JsonConvert.DeserializeObject<Object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// InsertProcessMaster is the process insert; the update has two separate routes below,
        /// ProcessUpate and UpdateProcessMaster.
        /// </summary>
        [HttpPost]
        [Route("InsertProcessMaster")]
        public async Task<System.Net.Http.HttpResponseMessage> InsertProcessMasterAsync([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.InsertProcessMasterAsync(obj).ConfigureAwait(false));
                return GetHttpResponse<object>(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The route ProcessUpate calls ProcessUpateAsync on the service, which is a different
        /// service method from the one reached by UpdateProcessMaster further down.
        /// </summary>
        [HttpPost]
        [Route("ProcessUpate")]
        public async Task<System.Net.Http.HttpResponseMessage> ProcessUpateAsync([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.ProcessUpateAsync(obj).ConfigureAwait(false));
                return GetHttpResponse<object>(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// FetchProcessParameterMapping returns the serialized and reparsed mapping data.
        /// </summary>
        [HttpPost]
        [Route("FetchProcessParameterMapping")]
        public async Task<System.Net.Http.HttpResponseMessage> FetchProcessParameterMappingAsync([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.FetchProcessParameterMappingAsync(obj).ConfigureAwait(false));
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(ResponseStatus.Ok, JsonConvert.DeserializeObject<Object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// DeleteProcessMaster and UnblockProcessMaster below are separate routes with separate
        /// service calls; both return the raw result.
        /// </summary>
        [HttpPost]
        [Route("DeleteProcessMaster")]
        public async Task<System.Net.Http.HttpResponseMessage> DeleteProcessMasterAsync([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.DeleteProcessMasterAsync(obj).ConfigureAwait(false));
                return GetHttpResponse<object>(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// UnblockProcessMaster forwards the whole context, and its outcome is read from the body,
        /// since the status is Ok on any normal return.
        /// </summary>
        [HttpPost]
        [Route("UnblockProcessMaster")]
        public async Task<System.Net.Http.HttpResponseMessage> UnblockProcessMasterAsync([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.UnblockProcessMasterAsync(obj).ConfigureAwait(false));
                return GetHttpResponse<object>(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// UpdateProcessMaster reaches UpdateProcessMasterAsync. It is distinct from the
        /// ProcessUpate route above even though both take the same body type.
        /// </summary>
        [HttpPost]
        [Route("UpdateProcessMaster")]
        public async Task<System.Net.Http.HttpResponseMessage> UpdateProcessMasterAsync([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.UpdateProcessMasterAsync(obj).ConfigureAwait(false));
                return GetHttpResponse<object>(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Bound to the route FetchProcessName but calling FetchProcessNameByIdAsync; the similarly
        /// named Fetch_ProcessName route above reaches a different service method.
        /// </summary>
        [HttpPost]
        [Route("FetchProcessName")]
        public async Task<System.Net.Http.HttpResponseMessage> FetchProcessNameByIdAsync([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.FetchProcessNameByIdAsync(obj).ConfigureAwait(false));
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(ResponseStatus.Ok, JsonConvert.DeserializeObject<Object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// CheckMenuNameExist closes the requirement region; it is a raw-result check like the
        /// others.
        /// </summary>
        [HttpPost]
        [Route("CheckMenuNameExist")]
        public async Task<System.Net.Http.HttpResponseMessage> CheckMenuNameExistAsync([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.CheckMenuNameExistAsync(obj).ConfigureAwait(false));
                return GetHttpResponse<object>(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }       
        #endregion End Requirement Master Control

        #region UOM Master Control

        /// <summary>
        /// FetchUOM is a GET with no input; the blank line before the closing brace of its try has
        /// no effect.
        /// </summary>
        [HttpGet]
        [Route("FetchUOM")]
        public async Task<System.Net.Http.HttpResponseMessage> FetchUOM()
        {
            try
            {
                var response = (await _customerMasterService.FetchUOM().ConfigureAwait(false));
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(ResponseStatus.Ok, JsonConvert.DeserializeObject<Object>(jsonResponse));

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// InsertUOMMaster opens the UOM write routes, each forwarding the whole context.
        /// </summary>
        [HttpPost]
        [Route("InsertUOMMaster")]
        public async Task<System.Net.Http.HttpResponseMessage> InsertUOMMasterAsync([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.InsertUOMMasterAsync(obj).ConfigureAwait(false));
                return GetHttpResponse<object>(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// UpdateUOMMaster has the same handling as the insert; the route is all that distinguishes
        /// them.
        /// </summary>
        [HttpPost]
        [Route("UpdateUOMMaster")]
        public async Task<System.Net.Http.HttpResponseMessage> UpdateUOMMasterAsync([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.UpdateUOMMasterAsync(obj).ConfigureAwait(false));
                return GetHttpResponse<object>(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// FetchUOMDetails is a second parameterless UOM read, separate from FetchUOM, and reaches
        /// its own service method.
        /// </summary>
        [HttpGet]
        [Route("FetchUOMDetails")]
        public async Task<System.Net.Http.HttpResponseMessage> FetchUOMDetailsAsync()
        {
            try
            {
                var response = (await _customerMasterService.FetchUOMDetailsAsync().ConfigureAwait(false));
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(ResponseStatus.Ok, JsonConvert.DeserializeObject<Object>(jsonResponse));

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// DeleteUOMDetails is a POST-based delete returning the service value directly.
        /// </summary>
        [HttpPost]
        [Route("DeleteUOMDetails")]
        public async Task<System.Net.Http.HttpResponseMessage> DeleteUOMDetailsAsync([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.DeleteUOMDetailsAsync(obj).ConfigureAwait(false));
                return GetHttpResponse<object>(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// CheckUOMExists is the UOM existence check; its answer is not reparsed.
        /// </summary>
        [HttpPost]
        [Route("CheckUOMExists")]
        public async Task<System.Net.Http.HttpResponseMessage> CheckUOMExistsAsync([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.CheckUOMExistsAsync(obj).ConfigureAwait(false));
                return GetHttpResponse<object>(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion End UOM Master Control


        #region Inspection Equip Mapping

        /// <summary>
        /// CheckDelete forwards the whole context; the raw result decides what the caller learns,
        /// since the status is always Ok on return.
        /// </summary>
        [HttpPost]
        [Route("CheckDelete")]
        public async Task<System.Net.Http.HttpResponseMessage> CheckDelete([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                var response = (await _customerMasterService.CheckDelete(obj).ConfigureAwait(false));
                return GetHttpResponse<object>(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// GetInspectionSeq is a GET with no input that takes the JSON round trip.
        /// </summary>
        [HttpGet]
        [Route("GetInspectionSeq")]
        public async Task<System.Net.Http.HttpResponseMessage> GetInspectionSeq()
        {
            try
            {
                var response = (await _customerMasterService.GetInspectionSeq().ConfigureAwait(false));
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(ResponseStatus.Ok, JsonConvert.DeserializeObject<Object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// CheckInspProcessIsUsed is the first of three actions that pass single fields instead of
        /// the whole context.
        /// </summary>
        [HttpPost]
        [Route("CheckInspProcessIsUsed")]
        public async Task<System.Net.Http.HttpResponseMessage> CheckInspProcessIsUsed([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                // Only obj.ProcessId reaches the service; other body fields are ignored. An empty
                // body leaves obj null, so this line throws a NullReferenceException, which the
                // catch rethrows.
                var response = (await _customerMasterService.CheckInspProcessIsUsed(obj.ProcessId).ConfigureAwait(false));
                return GetHttpResponse<object>(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// CheckProcessIsInspection is also keyed only by ProcessId, but unlike the other checks it
        /// serializes and reparses its result.
        /// </summary>
        [HttpPost]
        [Route("CheckProcessIsInspection")]
        public async Task<System.Net.Http.HttpResponseMessage> CheckProcessIsInspection([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                // Dereferences obj, so, as in CheckInspProcessIsUsed, a missing body fails here
                // before any service call.
                var response = (await _customerMasterService.CheckProcessIsInspection(obj.ProcessId).ConfigureAwait(false));
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(ResponseStatus.Ok, JsonConvert.DeserializeObject<Object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// CheckSeqAlreadyExistSameAsBlockProcess passes two fields, ProcessId and SequenceNo, in
        /// that order to the service. Swapping them here would compile only if both have the same
        /// type, and would silently change the query.
        /// </summary>
        [HttpPost]
        [Route("CheckSeqAlreadyExistSameAsBlockProcess")]
        public async Task<System.Net.Http.HttpResponseMessage> CheckSeqAlreadyExistSameAsBlockProcess([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                // Both fields are read from the bound body, so it must be present; a null obj
                // throws before the service is reached.
                var response = (await _customerMasterService.CheckSeqAlreadyExistSameAsBlockProcess(obj.ProcessId, obj.SequenceNo).ConfigureAwait(false));
                return GetHttpResponse<object>(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The route ProductionProcessMappingProcessNameEmployee differs from the method name
        /// Fetch_ProductionProcessMapping_With_ProcessName_Employee. Clients use the route, and the
        /// whole context goes to the service.
        /// </summary>
        [HttpPost]
        [Route("ProductionProcessMappingProcessNameEmployee")]
        public async Task<System.Net.Http.HttpResponseMessage> Fetch_ProductionProcessMapping_With_ProcessName_Employee([FromBody] CustomerMasterRequestContext obj)
        {
            try
            {
                // The service method keeps the underscored name; the result is then serialized and
                // reparsed like the other reads.
                var response = (await _customerMasterService.Fetch_ProductionProcessMapping_With_ProcessName_Employee(obj).ConfigureAwait(false));
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(ResponseStatus.Ok, JsonConvert.DeserializeObject<Object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion End Inspection Equip Mapping
    }
}
