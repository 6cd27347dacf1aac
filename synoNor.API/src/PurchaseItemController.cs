/*
 * Exposes purchase-item lookups, purchase insertion, price and amount trend charts,
 * pending-invoice and PO-number queries, and rate-contract item queries as Web API actions under
 * api/{namespace}/PurchaseItem, with the custom authorization filter applied at class level. Each
 * action passes its bound request body or route value to the injected purchase-item service,
 * awaits it, and wraps the result with the inherited GetHttpResponse helper and
 * ResponseStatus.Success. Plain lookups return their declared typed collections. Reports,
 * drill-throughs and rate-contract queries are first turned into a JSON string by the inherited
 * SerializeToJsonDefaultHeaderName and then parsed back into a loose object before wrapping. The
 * only state is the two service references set in the constructor.
 */
using synoNor.API.CustomAuthorization;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Concrete;
using synoNor.Servicie.Interface;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// The {namespace} segment is a route parameter, so any value there reaches these actions. No
    /// action takes it as an argument.
    /// </summary>
    [RoutePrefix("api/{namespace}/PurchaseItem")]
    [CustomAuthorizationFilter]
    public class PurchaseItemController : ControllerBase
    {
        private ICustomerServiceAsync _CustomerService;
        private IPurchaseItemServiceAsync _PurchaseItemService;

        /// <summary>
        /// The customer service is requested as the concrete CustomerServiceAsync type but stored
        /// behind its interface, so whatever creates this controller must supply that class or a
        /// subclass. The purchase-item service is requested by interface.
        /// </summary>
        public PurchaseItemController(CustomerServiceAsync CustomerService
                                , IPurchaseItemServiceAsync PurchaseItemService)
        {
            _CustomerService = CustomerService;
            _PurchaseItemService = PurchaseItemService;
        }

        [HttpPost]
        [Route("GetPurchaseItemList")]
        public async Task<HttpResponseMessage> GetPurchaseItemList(GetPurchaseItemDetail getpurchaseitemdetail)
        {
            try
            {
                // ConfigureAwait(false) lets the rest of the action resume without going back to
                // the request's synchronization context. The lines after it use only the awaited
                // result and the inherited helper.
                var PurchaseItemresponse = await _PurchaseItemService.GetPurchaseItemList(getpurchaseitemdetail).ConfigureAwait(false);
                var response = PurchaseItemresponse;
                // The status is always Success once the service returns, so an empty collection is
                // still reported as a successful response.
                var httpResponse = this.GetHttpResponse<IEnumerable<SetPurchaseItemDetail>>(ResponseStatus.Success, response);
                return httpResponse;
            }
            catch (Exception ex)
            {
                // The exception is rethrown rather than turned into a response, so a failing
                // service call leaves the action as an exception and this action builds no error
                // reply itself. Every action below handles failures the same way.
                throw (ex);
            }
        }

        [HttpPost]
        [Route("GetPurchaseItemCodeList")]
        public async Task<HttpResponseMessage> GetPurchaseItemCodeList(GetPurchaseItemDetail getpurchaseitemdetail)
        {
            try
            {
                // This action uses the same request type and result element type as
                // GetPurchaseItemList. Only the service method called differs.
                var PurchaseItemresponse = await _PurchaseItemService.GetPurchaseItemCodeList(getpurchaseitemdetail).ConfigureAwait(false);
                var response = PurchaseItemresponse;
                var httpResponse = this.GetHttpResponse<IEnumerable<SetPurchaseItemDetail>>(ResponseStatus.Success, response);
                return httpResponse;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        [HttpPost]
        [Route("GetAllPurchaseItemList")]
        public async Task<HttpResponseMessage> GetAllPurchaseItemList(GetPurchaseItemDetail getpurchaseitemdetail)
        {
            try
            {
                // Only EntityID is read from the request and cast to long, and the rest of the
                // body is ignored. If the body binds to null, reading EntityID throws, and that
                // exception is rethrown by the catch.
                var PurchaseItemresponse = await _PurchaseItemService.GetAllPurchaseItemList((long)getpurchaseitemdetail.EntityID).ConfigureAwait(false);
                var response = PurchaseItemresponse;
                var httpResponse = this.GetHttpResponse<IEnumerable<SetPurchaseItemDetail>>(ResponseStatus.Success, response);
                return httpResponse;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("PurchaseItemNames")]
        public async Task<HttpResponseMessage> GetPurchaseItemNames(GetAvgPurchaseRateItemName getAvgPurchaseRateItemName)
        {
            try
            {
                // This overload binds GetAvgPurchaseRateItemName on route PurchaseItemNames. The
                // other GetPurchaseItemNames overload further down binds a DAL request type on
                // route GetPurchaseItemNames, so clients tell the two apart by URL, not by method
                // name.
                var PurchaseItemresponse = await _PurchaseItemService.GetPurchaseItemNames(getAvgPurchaseRateItemName).ConfigureAwait(false);
                var response = PurchaseItemresponse;
                var httpResponse = this.GetHttpResponse<IEnumerable<SetPurchaseItemDetail>>(ResponseStatus.Success, response);
                return httpResponse;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        [HttpGet]
        [Route("PurchaseItems/{EntityId}")]
        public async Task<HttpResponseMessage> GetPurchaseItems(long EntityId)
        {
            try
            {
                // EntityId comes from the URL segment, so a segment that cannot parse as a long
                // cannot bind. The result is wrapped as SetPurchaseItem elements, not
                // SetPurchaseItemDetail.
                var PurchaseItemresponse = await _PurchaseItemService.GetPurchaseItems(EntityId).ConfigureAwait(false);
                var response = PurchaseItemresponse;
                var httpResponse = this.GetHttpResponse<IEnumerable<SetPurchaseItem>>(ResponseStatus.Success, response);
                return httpResponse;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        [HttpPost]
        [Route("PurchaseItems")]
        public async Task<HttpResponseMessage> PurchaseItems([FromBody]RequestPurchaseDetail purchaseDetail)
        {
            try
            {
                // This POST shares the PurchaseItems path with the GET above, but that GET needs
                // an extra EntityId segment. It returns the service's single CommonResponse rather
                // than a list, and still with Success whatever that response holds.
                var PurchaseItemresponse = await _PurchaseItemService.InsertPurchaseItems(purchaseDetail).ConfigureAwait(false);
                var response = PurchaseItemresponse;
                var httpResponse = this.GetHttpResponse<CommonResponse>(ResponseStatus.Success, response);
                return httpResponse;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        [HttpPost]
        [Route("GetItemType")]
        public async Task<HttpResponseMessage> GetItemType(GetPurchaseItemDetail getpurchaseitemdetail)
        {
            try
            {
                // Item type, item group and item subgroup lookups all take the same
                // GetPurchaseItemDetail body. Each passes it whole to its own service method and
                // returns that method's typed list.
                var GetItemType = await _PurchaseItemService.GetItemType(getpurchaseitemdetail).ConfigureAwait(false);
                var response = GetItemType;
                var httpResponse = this.GetHttpResponse<IEnumerable<SetItemType>>(ResponseStatus.Success, response);
                return httpResponse;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        [HttpPost]
        [Route("GetItemGroup")]
        public async Task<HttpResponseMessage> GetItemGroup(GetPurchaseItemDetail getpurchaseitemdetail)
        {
            try
            {
                var GetItemGroup = await _PurchaseItemService.GetItemGroup(getpurchaseitemdetail).ConfigureAwait(false);
                var response = GetItemGroup;
                var httpResponse = this.GetHttpResponse<IEnumerable<SetItemGroup>>(ResponseStatus.Success, response);
                return httpResponse;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        [HttpPost]
        [Route("GetItemSubGroup")]
        public async Task<HttpResponseMessage> GetItemSubGroup(GetPurchaseItemDetail getpurchaseitemdetail)
        {
            try
            {
                var GetItemSubGroup = await _PurchaseItemService.GetItemSubGroup(getpurchaseitemdetail).ConfigureAwait(false);
                var response = GetItemSubGroup;
                var httpResponse = this.GetHttpResponse<IEnumerable<SetItemSubGroup>>(ResponseStatus.Success, response);
                return httpResponse;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        [HttpGet]
        [Route("GetPurchaseItems")]
        public async Task<HttpResponseMessage> GetPurchaseItems()
        {
            try
            {
                // This overload takes no arguments, so any filtering or scoping of the returned
                // items happens inside the service. It is told apart from GetPurchaseItems(long)
                // by route, not by method signature.
                var PurchaseItemsResponse = await _PurchaseItemService.GetPurchaseItems().ConfigureAwait(false);
                var response = PurchaseItemsResponse;
                var httpResponse = this.GetHttpResponse<IEnumerable<SetPurchaseItems>>(ResponseStatus.Success, response);
                return httpResponse;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        [HttpPost]
        [Route("GetPurchasePriceTrendChart")]
        public async Task<HttpResponseMessage> GetPurchasePriceTrendChart([FromBody]GetPurchasePriceTrendChart obj)
        {
            try
            {
                // The arguments are passed by position, so their order must match the service
                // method's parameter order. Swapping two of the same type would compile and
                // silently exchange them. A null body makes the first field access throw.
                var response = await _PurchaseItemService.GetPurchasePriceTrendChart(
                                obj.FromDate,
                                obj.ToDate,
                                obj.PurchaseItemId,
                                obj.TimeType,
                                obj.supplierId,
                                obj.entityId
                             ).ConfigureAwait(false);
                var httpResponse = this.GetHttpResponse<IEnumerable<SetPurchasePriceTrendChart>>(ResponseStatus.Success, response);
                return httpResponse;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        [HttpPost]
        [Route("GetPendingInvoiceReport")]
        public async Task<HttpResponseMessage> GetPendingInvoiceReport([FromBody]GetPendingInvoice getPendingInvoice)
        {
            try
            {
                var response = await _PurchaseItemService.GetPendingInvoiceReport(getPendingInvoice).ConfigureAwait(false);
                // The result is serialized through the inherited helper and then parsed back with
                // Newtonsoft.Json into a general object. The response therefore carries whatever
                // shape that serialization produced rather than the service's typed model.
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var httpResponse = this.GetHttpResponse<object>(ResponseStatus.Success,
                                    Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
                return httpResponse;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        [HttpPost]
        [Route("GetPONo")]
        public async Task<HttpResponseMessage> GetPONo([FromBody]GetPONo getPONo)
        {
            try
            {
                // Unlike the report above, the PO-number result is wrapped directly as a typed
                // SetPONo collection, with no JSON round trip.
                var response = await _PurchaseItemService.GetPONo(getPONo).ConfigureAwait(false);
                var httpResponse = this.GetHttpResponse<IEnumerable<SetPONo>>(ResponseStatus.Success, response);
                return httpResponse;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        [HttpPost]
        [Route("GetPurchaseAmountTrendMoMChart")]
        public async Task<HttpResponseMessage> GetPurchaseAmountTrendMoMChart([FromBody]GetProductionVsRejectionTrendDrillThroughData obj)
        {
            try
            {
                // The request type is used as it stands and passed whole to the service. The same
                // serialize-then-parse step as the pending-invoice report shapes the output.
                var response = await _PurchaseItemService.GetPurchaseAmountTrendMoMChart(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var httpResponse = this.GetHttpResponse<object>(ResponseStatus.Success,
                                    Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
                return httpResponse;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        [HttpPost]
        [Route("GetPurchaseAmountTrendChartDrillThrough")]
        public async Task<HttpResponseMessage> GetPurchaseAmountTrendChartDrillThrough([FromBody]GetPurchaseAmountTrendChartDrillThrough obj)
        {
            try
            {
                // The drill-through data follows the same round trip, so any change to the
                // helper's serialization also changes what this endpoint returns.
                var response = await _PurchaseItemService.GetPurchaseAmountTrendChartDrillThrough(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var httpResponse = this.GetHttpResponse<object>(ResponseStatus.Success,
                                    Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
                return httpResponse;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        // -------------   Rate Contract -----------
        [HttpPost]
        [Route("GetRateContractBOMItems")]
        public async Task<HttpResponseMessage> GetRateContractBOMItems([FromBody] DAL.Models.PODetailsRequestContext obj)
        {
            try
            {
                // The rate-contract actions bind request types from a DAL.Models namespace rather
                // than the Common request models imported above. Their results all go through the
                // serialize-then-parse step.
                var response = await _PurchaseItemService.GetRateContractBOMItems(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var httpResponse = this.GetHttpResponse<object>(ResponseStatus.Success,
                                    Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
                return httpResponse;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        [HttpPost]
        [Route("GetPurchaseItemNames")]
        public async Task<HttpResponseMessage> GetPurchaseItemNames([FromBody] DAL.Models.ItemRequestContext obj)
        {
            try
            {
                // This second GetPurchaseItemNames overload binds ItemRequestContext and returns a
                // loose JSON object. The overload on route PurchaseItemNames returns typed
                // SetPurchaseItemDetail items instead.
                var response = await _PurchaseItemService.GetPurchaseItemNames(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var httpResponse = this.GetHttpResponse<object>(ResponseStatus.Success,
                                    Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
                return httpResponse;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        [HttpPost]
        [Route("GetPurchaseItemsPriceTrend")]
        public async Task<HttpResponseMessage> GetPurchaseItemsPriceTrend([FromBody] DAL.Models.ItemRequestContext obj)
        {
            try
            {
                // The price-trend action and its supplier variant below both take
                // ItemRequestContext. Each passes it unchanged to a separate service method.
                var response = await _PurchaseItemService.GetPurchaseItemsPriceTrend(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var httpResponse = this.GetHttpResponse<object>(ResponseStatus.Success,
                                    Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
                return httpResponse;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        [HttpPost]
        [Route("GetPurchaseItemsPriceTrendSupplier")]
        public async Task<HttpResponseMessage> GetPurchaseItemsPriceTrendSupplier([FromBody] DAL.Models.ItemRequestContext obj)
        {
            try
            {
                // This is the supplier variant of the price trend. Its request handling is
                // identical to the action above, and only the service method called differs.
                var response = await _PurchaseItemService.GetPurchaseItemsPriceTrendSupplier(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var httpResponse = this.GetHttpResponse<object>(ResponseStatus.Success,
                                    Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
                return httpResponse;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }
    }// ClassEnd

}//NameSpaceEnd
