/*
 * Handles supplier lists and goods received notes under the Supplier route prefix, with
 * authorization applied to every action. Reading suppliers goes through the customer service with
 * the flag "S", and each returned item is cast to VMSupplierMaster. Saving suppliers and saving
 * GRNs both go through the supplier service. Reading and saving suppliers pass the same flag
 * constant. The two Suppliers actions share a name and are told apart by HTTP verb and route.
 */
using synoNor.Common.Models.Request;
using synoNor.Servicie.Concrete;
using synoNor.Servicie.Interface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using synoNor.API.CustomAuthorization;
using synoNor.Common.Models.Response;
using synoNor.Common.Models;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// Supplier 
    /// </summary>
    [RoutePrefix("api/{namespace}/Supplier")]
    [CustomAuthorizationFilter]
    public class SupplierController : ControllerBase
    {
        /// <summary>
        /// Customer interface
        /// </summary>
        private ICustomerServiceAsync _CustomerService;

        ///<summary>
        /// Supplier interface
        /// </summary>
        private ISupplierServiceAsync _SupplierService;

        /// <summary>
        /// Flag type
        /// </summary>
        private const string flagType = "S";


        /// <summary>
        ///Supplier controller service
        /// </summary>
        /// <param name="CustomerService"></param>
        /// <param name="SupplierService"></param>
        public SupplierController(CustomerServiceAsync CustomerService, SupplierServiceAsync SupplierService)
        { 
            // Both services are fixed at construction; the customer service is used only for
            // reading suppliers.
            _CustomerService = CustomerService;
            _SupplierService = SupplierService;
        }

        /// <summary>
        /// Get suppliers
        ///</summary> 
        ///<param name="entityId"></param>        
        /// <returns></returns>
        [HttpGet]
        [Route("Suppliers/{EntityId}")]
        public async Task<HttpResponseMessage> Suppliers(Int64 entityId)
        {
            try
            {
                // Suppliers are read from the customer service, filtered by entity and by the
                // supplier flag.
                var response = await _CustomerService.GetCustomers(entityId, flagType).ConfigureAwait(false);
                // Cast is deferred, so an element that is not a VMSupplierMaster throws
                // InvalidCastException only when the sequence is enumerated, not on this line.
                var suppliers = response.Cast<VMSupplierMaster>();
                return GetHttpResponse(ResponseStatus.Ok, suppliers);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Update Suppliers
        ///</summary> 
        ///<param name="suppliers"></param>        
        /// <returns></returns>
        [HttpPost]
        [Route("Suppliers")]
        public async Task<HttpResponseMessage> Suppliers(List<InsertSupplier> suppliers)
        {
            try
            {
                // The whole list is sent in one call together with the supplier flag. Web API
                // binds the complex list parameter from the request body.
                var response = await _SupplierService.InsertSuppliers(suppliers, flagType).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                // Errors are rethrown to Web API's handling instead of producing an error
                // response.
                throw ex;
            }
        }
        /// <summary>
        /// Update Goods Received Note
        ///</summary> 
        ///<param name="insertGRN"></param>        
        /// <returns></returns>
        [HttpPost]
        [Route("GRN")]
        public async Task<HttpResponseMessage> GRN(InsertGRN insertGRN)
        {
            try
            {
                // The service result is returned in an Ok response whatever it contains.
                var response = await _SupplierService.InsertGRNs(insertGRN).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
