/*
 * Exposes POST endpoints that each take one master-data import request from the body and hand it
 * to the injected upload service. The requests cover items, customers with their addresses and
 * contacts, suppliers with their addresses and contacts, castings and casting stock. Every action
 * follows the same path: await the matching service method, turn the returned rows into a JSON
 * string with the base-class helper, parse that string back into a JSON token tree, and wrap it in
 * an OK response. Calls share no state beyond the service reference set at construction.
 */
using DAL.Models.Request;
using synoNor.API.CustomAuthorization;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// The {namespace} segment is a route placeholder that no action here binds to a parameter. The
    /// authorization filter declared on the class applies to every action below.
    /// </summary>
    [RoutePrefix("api/{namespace}/MasterUpload")]
    [CustomAuthorizationFilter]
    public class MasterUploadController : ControllerBase
    {
        /// <summary>
        /// Assigned once by the constructor from the injected service and read by every action;
        /// nothing in this class reassigns it.
        /// </summary>
        private IMasterUploadServiceAsync _IMasterUploadServiceAsync;
        public MasterUploadController(IMasterUploadServiceAsync iMasterUploadServiceAsync)
        {
            this._IMasterUploadServiceAsync = iMasterUploadServiceAsync;
        }

        /// <summary>
        /// Created date : 23-MAr-2024
        /// Description : Item Master
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("ItemMasterSaveUpdate")]
        public async Task<HttpResponseMessage> ItemMasterSaveUpdate([FromBody] MasterImport_ItemMasterRequest obj)
        {
            // Exceptions from the service call or the JSON steps are rethrown. This action adds no
            // error handling of its own, so a failure reaches the framework's pipeline rather than
            // becoming an OK response.
            try
            {
                // ConfigureAwait(false) lets the rest of the method continue off the captured
                // request context, so code after the await must not depend on that context.
                IEnumerable<object> response = await _IMasterUploadServiceAsync.ItemMasterSaveUpdate(obj).ConfigureAwait(false);

                // The base-class helper produces the JSON text; what the client receives depends
                // on the shape that helper writes, not on the service's own objects.
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                // JsonConvert.DeserializeObject without a target type returns Newtonsoft JToken
                // values, for example a JArray when the string holds a JSON array. The response
                // body is therefore written from that parsed tree. The extra step means the
                // helper's JSON shape is kept when the response is serialized again.
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Created date : 23-Mar-2024
        /// Description : CustomerMaster
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("CustomerMasterSaveUpdate")]
        public async Task<HttpResponseMessage> CustomerMasterSaveUpdate([FromBody] MasterImport_CustomerMasterRequest obj)
        {
            try
            {
                // Same flow as the item endpoint; only the request type and the service method
                // differ.
                IEnumerable<object> response = await _IMasterUploadServiceAsync.CustomerMasterSaveUpdate(obj).ConfigureAwait(false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Created date : 23-Mar-2024
        /// Description : Customer Address Master
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("CustomerAddressMasterSaveUpdate")]
        public async Task<HttpResponseMessage> CustomerAddressMasterSaveUpdate([FromBody] MasterImport_CustomerAddressMasterRequest obj)
        {
            try
            {
                // The null-conditional read keeps this trace from throwing when the body is
                // missing, and Debug.WriteLine runs only in builds that define DEBUG. It logs only
                // the rbtUpdate flag that this request carries.
                Debug.WriteLine($"Controller - rbtUpdate received: {obj?.rbtUpdate}");
                // The request is passed on as received, null included, so any rule about rbtUpdate
                // or a missing body is decided inside the service.
                IEnumerable<object> response = await _IMasterUploadServiceAsync.CustomerAddressMasterSaveUpdate(obj).ConfigureAwait(false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Created date : 23-Mar-2024
        /// Description : Customer Contact Master
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("CustomerContactMasterSaveUpdate")]
        public async Task<HttpResponseMessage> CustomerContactMasterSaveUpdate([FromBody] MasterImport_CustomerContactMasterRequest obj)
        {
            try
            {
                IEnumerable<object> response = await _IMasterUploadServiceAsync.CustomerContactMasterSaveUpdate(obj).ConfigureAwait(false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Created date : 23-Mar-2024
        /// Description : Supplier Master
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("SupplierMasterSaveUpdate")]
        public async Task<HttpResponseMessage> SupplierMasterSaveUpdate([FromBody] MasterImport_SupplierMasterRequest obj)
        {
            try
            {
                // Supplier data uses the same three-step response path, so a change to the helper
                // or the parsing step affects all of these endpoints together.
                IEnumerable<object> response = await _IMasterUploadServiceAsync.SupplierMasterSaveUpdate(obj).ConfigureAwait(false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Created date : 23-Mar-2024
        /// Description : Supplier Address Master
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("SupplierAddressMasterSaveUpdate")]
        public async Task<HttpResponseMessage> SupplierAddressMasterSaveUpdate([FromBody] MasterImport_SupplierAddressMasterRequest obj)
        {
            try
            {
                IEnumerable<object> response = await _IMasterUploadServiceAsync.SupplierAddressMasterSaveUpdate(obj).ConfigureAwait(false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Created date : 23-Mar-2024
        /// Description : Supplier Contact Master
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("SupplierContactMasterSaveUpdate")]
        public async Task<HttpResponseMessage> SupplierContactMasterSaveUpdate([FromBody] MasterImport_SupplierContactMasterRequest obj)
        {
            try
            {
                IEnumerable<object> response = await _IMasterUploadServiceAsync.SupplierContactMasterSaveUpdate(obj).ConfigureAwait(false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Created date : 23-Mar-2024
        /// Description : Casting Master
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("CastingMasterSaveUpdate")]
        public async Task<HttpResponseMessage> CastingMasterSaveUpdate([FromBody] MasterImport_CastingMasterRequest obj)
        {
            try
            {
                // Casting master rows follow the same save-and-echo pattern as the other master
                // imports.
                IEnumerable<object> response = await _IMasterUploadServiceAsync.CastingMasterSaveUpdate(obj).ConfigureAwait(false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Created date : 23-Mar-2024
        /// Description : Casting Stock
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("CastingStockUploadSaveUpdate")]
        public async Task<HttpResponseMessage> CastingStockUploadSaveUpdate([FromBody] MasterImport_CastingStockRequest obj)
        {
            try
            {
                // The route here is CastingStockUploadSaveUpdate, so clients must use that name
                // rather than a CastingStock-only form.
                IEnumerable<object> response = await _IMasterUploadServiceAsync.CastingStockUploadSaveUpdate(obj).ConfigureAwait(false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
