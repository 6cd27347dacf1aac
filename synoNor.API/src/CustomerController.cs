/*
 * Two Web API controllers that hand each request to an injected service and wrap what comes back
 * with GetHttpResponse and a ResponseStatus. CustomerController covers customer lookups, customer
 * inserts, web user maintenance and several report queries. Some of its actions also pass
 * RequestUserId() and RequestPrintCustomerCode() from the base class. Others turn rows of
 * dictionaries into a JSON string and parse it back before replying. The flagType constant is
 * shared by the customer read and insert calls. DatabaseUtilitiesController reads and stores a
 * database backup location through its own service, and each action lets exceptions propagate to
 * the caller.
 */
using synoNor.Common.Models;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.Db.Entities;
using synoNor.Repository;
using synoNor.Servicie.Concrete;
using synoNor.Servicie.Interface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using synoNor.Common;
using synoNor.Common.Helper;
using System.Data;
namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// The segment after "api" is a route placeholder, so its value is part of every URL in this
    /// class and must be supplied by the client.
    /// </summary>
    [RoutePrefix("api/{namespace}/Customer")]
    public class CustomerController : ControllerBase
    {
        /// <summary>
        /// Assigned once in the constructor and used by every action, so all customer operations go
        /// through this one service instance.
        /// </summary>
        private ICustomerServiceAsync _CustomerService;
        /// <summary>
        /// Passed to both GetCustomers and InsertCustomers, so reads and inserts through this
        /// controller use the same flag value; changing it changes which records both paths work
        /// on.
        /// </summary>
        private const string flagType = "C";

        /// <summary>
        /// The parameter is the concrete CustomerServiceAsync, not the interface, so the dependency
        /// resolver has to be able to build that class itself.
        /// </summary>
        public CustomerController(CustomerServiceAsync CustomerService)
        {
            _CustomerService = CustomerService;
        }

        [HttpPost]
        [Route("GetAllCustomers")]
        public async Task<HttpResponseMessage> GetAllCustomers([FromBody] GetCustomerDetail getCustomerDetail)
        {
            try
            {
                // Besides the filter body, the service receives the caller's user id and
                // print-customer-code from the base class, so the same body can produce different
                // results for different callers.
                var response = await _CustomerService.GetAllCustomers(getCustomerDetail,RequestUserId(), RequestPrintCustomerCode()).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        [HttpPost]
        [Route("GetAllDispatchCustomers")]
        public async Task<HttpResponseMessage> GetAllDispatchCustomers([FromBody] GetCustomerDetail getCustomerDetail)
        {
            try
            {
                // Unlike GetAllCustomers, only the body is forwarded here, with no caller user id
                // or print-customer-code.
                var response = await _CustomerService.GetAllDispatchCustomers(getCustomerDetail).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// The custom authorization filter is attached per action in this class, so only the
        /// actions marked with it pass through that check.
        /// </summary>
        [CustomAuthorization.CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetCustomerNameOrCode")]
        public async Task<HttpResponseMessage> GetCustomerNameOrCode([FromBody] GetReportMarketingRateHistory getReportMarketingRateHistory)
        {
            try
            {
                // The route says GetCustomerNameOrCode, but the service method is
                // GetCustomerNameCode. The request type is GetReportMarketingRateHistory, the same
                // one GetPendingInvoiceSupplier uses.
                var response = await _CustomerService.GetCustomerNameCode(getReportMarketingRateHistory).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        [CustomAuthorization.CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetPendingInvoiceSupplier")]
        public async Task<HttpResponseMessage> GetPendingInvoiceSupplier([FromBody] GetReportMarketingRateHistory getReportMarketingRateHistory)
        {
            try
            {
                var response = await _CustomerService.GetPendingInvoiceSupplier(getReportMarketingRateHistory).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        [HttpGet]
        [Route("GetCustomersName")]
        public async Task<HttpResponseMessage> GetCustomersName()
        {
            try
            {
                // A GET with no body, so the caller's user id and print-customer-code are the only
                // inputs to the lookup.
                var response = await _CustomerService.GetCustomersName(RequestUserId(), RequestPrintCustomerCode()).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        [HttpGet]
        [Route("Customers")]
        public async Task<HttpResponseMessage> Customers(string entityName)
        {
            try
            {
                // A result of 0 means the name did not match. For example, an unknown entityName
                // gives 0, the action returns an Error with null data and the message, and
                // GetCustomers is never called.
                long entityId = await this._CustomerService.ValidateEntityName(entityName);
                if (entityId == 0)
                    return GetHttpResponse<IEnumerable<VMCustomerMaster>>(ResponseStatus.Error, null, "Entity name does not exists");
                var response = await this._CustomerService.GetCustomers(entityId,flagType).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        [HttpGet]
        [Route("Customers/{EntityId}")]
        public async Task<HttpResponseMessage> Customers(long entityId)
        {
            try
            {
                // The path value binds to entityId, and no existence check is made here, unlike
                // the name-based overload.
                var response = await this._CustomerService.GetCustomers(entityId, flagType).ConfigureAwait(false);
                // Cast is deferred, so each element is converted only when the response is
                // enumerated during serialization; an element that is not a VMCustomerMaster
                // throws InvalidCastException at that point.
                var customers = response.Cast<VMCustomerMaster>();
                return GetHttpResponse(ResponseStatus.Success, customers);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        [HttpPost]
        [Route("Customers")]
        public async Task<HttpResponseMessage> Customers(List<InsertCustomer> customers)
        {
            try
            {
                var response = await this._CustomerService.InsertCustomers(customers,flagType).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        [HttpPost]
        [Route("GetWebUser")]
        public async Task<HttpResponseMessage> GetWebUser([FromBody] GetWebUserDetail getWebUserDetail)
        {
            try
            {
                var response = await _CustomerService.GetWebUser(getWebUserDetail).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        [HttpPost]
        [Route("Save_UpdateWebUser")]
        public async Task<HttpResponseMessage> Save_UpdateWebUser([FromBody] WebuserMaster webuserMaster)
        {
            try
            {
                // The client's WebPassword is overwritten with its MD5 hash before the service
                // call, so the stored value is the hash; anything that later compares passwords
                // has to hash the same way.
                webuserMaster.WebPassword = EncryptionDecryptionHelper.MD5HashData(webuserMaster.WebPassword);
                int response = await _CustomerService.Save_UpdateWebUser(webuserMaster).ConfigureAwait(false);
                // Only a result of exactly 1 counts as success. A result of 0 or 2, for instance,
                // gets a ServerError with a generic message.
                if (response == 1)
                    return GetHttpResponse(ResponseStatus.Success, "Data saved successfully");
                else
                    return GetHttpResponse(ResponseStatus.ServerError, "The application has encountered an unknown error.");
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        [HttpPost]
        [Route("BlockUnBlockWebUser")]
        public async Task<HttpResponseMessage> BlockUnBlockWebUser([FromBody] WebuserMaster webuserMaster)
        {
            try
            {
                // Same check as in Save_UpdateWebUser: only a return of 1 maps to success, and any
                // other value becomes a ServerError.
                int response = await _CustomerService.BlockUnBlockWebUser(webuserMaster).ConfigureAwait(false);
                if (response == 1)
                    return GetHttpResponse(ResponseStatus.Success, "Data saved successfully");
                else
                    return GetHttpResponse(ResponseStatus.ServerError, "The application has encountered an unknown error.");
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        [HttpPost]
        [Route("Save_AccessReportList")]
        public async Task<HttpResponseMessage> Save_AccessReportList(List<WebReportUsers> webReportLst)
        {
            try
            {
                var response = await _CustomerService.Save_AccessReportList(webReportLst).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        [HttpPost]
        [Route("GetCustomerGroupDetails")]
        public async Task<HttpResponseMessage> GetCustomerGroupDetails([FromBody] GetCustomerwiseCastingwiseStockBreakup getWebUserDetail)
        {
            try
            {
                // The body is a GetCustomerwiseCastingwiseStockBreakup despite the parameter name,
                // and it is passed through unchanged.
                var response = await _CustomerService.GetCustomerGroupDetails(getWebUserDetail).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {

                throw ex;
            }

        }

        [HttpPost]
        [Route("GetCustomerCodeActive")]
        public async Task<HttpResponseMessage> GetCustomerCodeActive([FromBody] GetCustomerCodeActive getCustomerCodeActive)
        {
            try
            {
                var response = await _CustomerService.GetCustomerCodeActive(getCustomerCodeActive);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {

                throw ex;
            }

        }

        [HttpPost]
        [Route("GetPendingReportSupplier")]
        public async Task<HttpResponseMessage> GetPendingReportSupplier([FromBody] GetPendingReportSupplier getPendingReportSupplier)
        {
            try
            {
                // The report comes back as one dictionary per row, with column names as keys, so
                // its shape depends on what the service returns.
                IEnumerable<Dictionary<string, dynamic>> response = await _CustomerService.GetPendingReportSupplier(getPendingReportSupplier);

                // The rows are turned into a JSON string by the base helper and then parsed into a
                // dynamic Newtonsoft object. The response therefore carries the helper's JSON
                // shape rather than the raw dictionaries.
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.Success, Newtonsoft.Json.JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpGet]
        [Route("GetPendingReportISSueNo")]
        public async Task<HttpResponseMessage> GetPendingReportISSueNo()
        {
            try
            {
                // Takes no input; the service alone decides which rows are returned, and they go
                // through the same JSON round trip as GetPendingReportSupplier.
                IEnumerable<Dictionary<string, dynamic>> response = await _CustomerService.GetPendingReportISSueNo();

                string jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.Success, Newtonsoft.Json.JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetCustomerNameForRateContract")]
        public async Task<HttpResponseMessage> GetCustomerNameForRateContract([FromBody] GetCustomerNameForRateContract getCustomerNameForRateContract)
        {
            try
            {
                IEnumerable<SetCustomerNameForRateContract> response = await _CustomerService.GetCustomerNameForRateContract(getCustomerNameForRateContract);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpGet]
        [Route("GetCustomerCode")]
        public async Task<HttpResponseMessage> GetCustomerCode()
        {
            try
            {
                IEnumerable<SetCustomerCode> response = await _CustomerService.GetCustomerCode();
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [CustomAuthorization.CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetCustomerTypeDetails")]
        public async Task<HttpResponseMessage> GetCustomerTypeDetails([FromBody] GetCustomerCodeActive getCustomerCodeActive)
        {
            try
            {
                // Unlike the dictionary-returning reports, the result type is inferred here, but
                // it is still passed through the JSON helper and parsed back to dynamic before
                // replying.
                var response = await this._CustomerService.GetCustomerTypeDetails(getCustomerCodeActive).ConfigureAwait(false);

                string jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.Success, Newtonsoft.Json.JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        [CustomAuthorization.CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetCustomerCategoryDetails")]
        public async Task<HttpResponseMessage> GetCustomerCategoryDetails([FromBody] GetCustomerCodeActive getCustomerCodeActive)
        {
            try
            {
                // Works the same way as GetCustomerTypeDetails: same request type, same
                // authorization filter and same JSON round trip, with only the service method
                // being different.
                var response = await this._CustomerService.GetCustomerCategoryDetails(getCustomerCodeActive).ConfigureAwait(false);

                string jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.Success, Newtonsoft.Json.JsonConvert.DeserializeObject<dynamic>(jsonResponse));

            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

    }

    /// <summary>
    /// The authorization filter is set on this class, so it covers both actions without any
    /// per-action attribute.
    /// </summary>
    [RoutePrefix("api/{namespace}/DatabaseUtilities")]
    [CustomAuthorization.CustomAuthorizationFilter]
    public class DatabaseUtilitiesController : ControllerBase
    {
        private IDataabseUtilitiesServiceAsync _DataabseUtilitiesService;

        public DatabaseUtilitiesController(IDataabseUtilitiesServiceAsync dataabseUtilitiesService)
        {
            _DataabseUtilitiesService = dataabseUtilitiesService;
        }

        [HttpGet]
        [Route("GetDatabaseBackupLocation")]
        public async Task<HttpResponseMessage> GetDatabaseBackupLocation()
        {
            try
            {
                // The path string from the service is returned unchanged as the response data.
                string databaseBackupPath = await this._DataabseUtilitiesService.GetDatabaseBackupLocation()
                    .ConfigureAwait(false);

                return GetHttpResponse(ResponseStatus.Success, databaseBackupPath);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        [HttpPost]
        [Route("SaveDatabaseBackupLocation")]
        public async Task<HttpResponseMessage> SaveDatabaseBackupLocation([FromBody]string databaseBackupLocation)
        {
            try
            {
                // A missing location is rejected before the service is reached. For example, an
                // empty string body returns an Error with the message, and nothing is saved.
                if (databaseBackupLocation.IsNullOrEmpty())
                    return GetHttpResponse(ResponseStatus.Error, "Database backup location required");

                bool result = await this._DataabseUtilitiesService.SaveDatabaseBackupLocation(databaseBackupLocation)
                    .ConfigureAwait(false);

                // The service's boolean becomes Success or Failed with no data, so the caller
                // learns only whether the save took effect.
                if(result)
                    return GetHttpResponse(ResponseStatus.Success);
                else return GetHttpResponse(ResponseStatus.Failed);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
    }
}
