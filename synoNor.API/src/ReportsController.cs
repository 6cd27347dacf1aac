/*
 * Exposes read-only manufacturing and purchasing reports as authorized HTTP POST endpoints under
 * the route prefix api/{namespace}/Reports, each taking its filter criteria from the JSON request
 * body. Every action follows the same path: the bound request model goes to one method of the
 * injected reports service, and the awaited result is wrapped by GetHttpResponse with a success
 * status. Some actions also pass caller context from RequestUserId, RequestPrintCustomerCode or
 * IsRequestFromApp. Three actions re-shape the result through SerializeToJsonDefaultHeaderName
 * before returning it. The export action returns a file built from a path instead of data.
 */
namespace synoNor.API.Controllers.v1
{
    using synoNor.API.CustomAuthorization;
    using synoNor.Common.Models.Request;
    using synoNor.Common.Models.Response;
    using synoNor.Servicie.Interface;
    using System;
    using System.Net.Http;
    using System.Threading.Tasks;
    using System.Web.Http;
 using DAL;
    using Newtonsoft.Json;

    [RoutePrefix("api/{namespace}/Reports")]
    public partial class ReportsController : ControllerBase
    {
        /// <summary>
        /// Reports service that every action in this file delegates to; set once in the constructor
        /// and never reassigned here.
        /// </summary>
        private synoNor.Servicie.Interface.IReportsServiceAsync _ReportsService;
        /// <summary>
        /// Purchase item service stored from the constructor; none of the actions in this file call
        /// it.
        /// </summary>
        private IPurchaseItemServiceAsync _PurchaseItemService;
 /// <summary>
 /// Image data provider stored from the constructor; none of the actions in this file call it.
 /// </summary>
 private ImageDataProvider _ImageDataProvider;
        /// <summary>
        /// Receives all three dependencies from whatever dependency resolver the Web API host uses
        /// and keeps them in the fields above.
        /// </summary>
        public ReportsController(IReportsServiceAsync ReportsService, IPurchaseItemServiceAsync PurchaseItemServiceAsync,
 ImageDataProvider ImageDataProvider)
        {
            this._ReportsService = ReportsService;
            this._PurchaseItemService = PurchaseItemServiceAsync;
 this._ImageDataProvider = ImageDataProvider;
        }
 
        /// <summary>
        /// Stock-out report: the whole GetPOFollowUpList body is forwarded as is, unlike
        /// POFollowUpList below, which unpacks only some of its fields.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("StockOutItems")]
        public async Task<HttpResponseMessage> StockOutItems([FromBody]GetPOFollowUpList getPOFollowUpList)
        {
            // Each action uses the same try/catch shape: the catch builds no error response, so
            // any failure leaves the action as an exception.
            try
            {
                // ConfigureAwait(false) lets the continuation run without the request's
                // synchronization context, so code after the await should not rely on
                // HttpContext.Current.
                var response = await this._ReportsService.StockOutItems(getPOFollowUpList).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                // Rethrows the caught exception, so the failure propagates to the Web API pipeline
                // instead of becoming a success response.
                throw ex;
            }  
        }

        /// <summary>
        /// Uses the same request type as StockOutItems, but the service receives only CustomerId,
        /// EntityId and PlantId; any other body properties are ignored.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("POFollowUpList")]
        public async Task<HttpResponseMessage> POFollowUpList([FromBody]GetPOFollowUpList getPOFollowUpList)
        {
            try
            {
                var response = await this._ReportsService.POFollowUpList(getPOFollowUpList.CustomerId,
                    getPOFollowUpList.EntityId,getPOFollowUpList.PlantId).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Casting work-in-progress summary; the same GetCastingWIP model also drives
        /// ReadyForDispatch.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("CastingWIP")]
        public async Task<HttpResponseMessage> CastingWIP([FromBody]GetCastingWIP getCastingWip)
        {
            try
            {
                var response = await this._ReportsService.CastingWIP(getCastingWip).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Detail level of the casting work-in-progress report, filtered by a separate
        /// GetCastingWIPDetail model.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("CastingWIPDetail")]
        public async Task<HttpResponseMessage> CastingWIPDetail([FromBody]GetCastingWIPDetail getCastingWipDetail)
        {
            try
            {
                var response = await this._ReportsService.CastingWIPDetail(getCastingWipDetail).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Raw material inventory report, which is the only action here that unpacks the body into
        /// individual arguments.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("InventoryRM")]
        public async Task<HttpResponseMessage> InventoryRM([FromBody]GetInventoryRM getInventoryRM)
        {
            try
            {
                // Nine body fields are passed positionally, so their order must match the service
                // method's parameter order exactly; swapping two ids of the same type would still
                // compile but filter by the wrong column.
                var response = await this._ReportsService.InventoryRM(getInventoryRM.IncludeZero,getInventoryRM.PurchaseItemId, getInventoryRM.PurchaseItemTypeId,getInventoryRM.PurchaseItemGroupId,getInventoryRM.PurchaseItemSubGroupId,getInventoryRM.EntityId,getInventoryRM .PlantId,getInventoryRM .PageType,getInventoryRM.CastingName).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Pending order dispatch details; the body model is forwarded whole to the service.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("PendingOrderDispatchDetails")]
        public async Task<HttpResponseMessage> PendingOrderDispatchDetails([FromBody]GetPendingOrderDispatchDetail getPendingOrderDispatchDetail)
        {
            try
            {
                var response = await this._ReportsService.PendingOrderDispatchDetails(getPendingOrderDispatchDetail).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Ready-for-dispatch list, reusing the casting work-in-progress filter model.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("ReadyForDispatch")]
        public async Task<HttpResponseMessage> ReadyForDispatch([FromBody]GetCastingWIP getCastingwip)
        {
            try
            {
                // Besides the body, the service gets the requesting user's id and print customer
                // code, so the result can differ per caller even for identical bodies.
                var response = await this._ReportsService.ReadyForDispatch(getCastingwip, RequestUserId(),RequestPrintCustomerCode() ).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        

        /// <summary>
        /// Three purchase summary views share the GetPurchaseSummary model; each calls its own
        /// service method.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("PurchaseSummaryItemWise")]
        public async Task<HttpResponseMessage> PurchaseSummaryItemWise([FromBody]GetPurchaseSummary getpurchase)
        {
            try
            {
                var response = await this._ReportsService.PurchaseSummaryItemWise(getpurchase).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Supplier-wise grouping of the purchase summary, using the same filters as the item-wise
        /// view.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("PurchaseSummarySupplierWise")]
        public async Task<HttpResponseMessage> PurchaseSummarySupplierWise([FromBody]GetPurchaseSummary getpurchase)
        {
            try
            {
                var response = await this._ReportsService.PurchaseSummarySupplierWise(getpurchase).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Overall purchase summary using the same filter model as the item-wise and supplier-wise
        /// views.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("PurchaseSummary")]
        public async Task<HttpResponseMessage> PurchaseSummary([FromBody]GetPurchaseSummary getpurchase)
        {
            try
            {
                var response = await this._ReportsService.PurchaseSummary(getpurchase).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
       
        /// <summary>
        /// Melting summary returned as data; MeltingSummaryExport below takes the same model and
        /// returns a file.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("MeltingSummary")]
        public async Task<HttpResponseMessage> MeltingSummary([FromBody]GetMeltingSummary getMelting)
        {
            try
            {
                var response = await this._ReportsService.MeltingSummary(getMelting).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Export variant of the melting summary, addressed at the MeltingSummary/Export sub-route.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("MeltingSummary/Export")]
        public async Task<HttpResponseMessage> MeltingSummaryExport([FromBody]GetMeltingSummary getMeltingSummary)
        {
            try
            {
                // The service produces a file and returns only its path; no report data passes
                // through the controller.
                var filePath = await this._ReportsService.MeltingSummaryExport(getMeltingSummary).ConfigureAwait(false);
                // ExportFile turns the path into the HTTP response, so this action does not go
                // through GetHttpResponse.
                return ExportFile(filePath);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Pending jobwork status report; the body model is forwarded whole.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("PendingJobworkStatus")]
        public async Task<HttpResponseMessage> PendingJobworkStatus([FromBody]GetPendingJobwork getPendingJobwork)
        {
            try
            {
                var response = await this._ReportsService.PendingJobworkStatus(getPendingJobwork).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Top level of the item-wise production drill-down; ItemwiseProductionChild and
        /// ItemwiseProductionGrandChild below serve the deeper levels.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("ItemwiseProduction")]
        public async Task<HttpResponseMessage> ItemwiseProduction([FromBody]GetItemwiseProduction getItemwiseProduction)
        {
            try
            {
                // IsRequestFromApp() is passed as a flag, so the service can return a different
                // shape or amount of data for app callers.
                var response = await this._ReportsService.ItemwiseProduction(getItemwiseProduction, IsRequestFromApp()).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Second drill-down level; note that the service method is spelled ItemWiseProductionChild
        /// with a capital W.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("ItemwiseProductionChild")]
        public async Task<HttpResponseMessage> ItemwiseProductionChild([FromBody]GetItemwiseProductionChild getItemwiseProduction)
        {
            try
            {
                var response = await this._ReportsService.ItemWiseProductionChild(getItemwiseProduction).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Third drill-down level, again mapped to an ItemWise-spelled service method.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("ItemwiseProductionGrandChild")]
        public async Task<HttpResponseMessage> ItemwiseProductionGrandChild([FromBody]GetItemwiseProductionGrandChild getItemwiseProductionGrandChild)
        {
            try
            {
                var response = await this._ReportsService.ItemWiseProductionGrandChild(getItemwiseProductionGrandChild).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Main casting-wise rejection screen; it passes caller context like ReadyForDispatch and
        /// also the app flag.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("CastingWiseRejectionMainScreen")]
        public async Task<HttpResponseMessage> CastingWiseRejectionMainScreen([FromBody] GetCastingwiseRejectionMainScreen getCastingwiseRejectionMainScreen)
        {
            try
            {
                // Receives the app flag, user id and print customer code in that order after the
                // body.
                var response = await this._ReportsService.CastingWiseRejectionMainScreen(getCastingwiseRejectionMainScreen, IsRequestFromApp(),RequestUserId (), RequestPrintCustomerCode ()).ConfigureAwait(false);
                // Serializes the typed result with the custom naming helper, so property names in
                // the output follow that helper rather than the model's own names.
                var jsonResponse = SerializeToJsonDefaultHeaderName(response); ;
                // The JSON string is parsed back into an untyped object, so GetHttpResponse
                // serializes that structure, names included, instead of the typed result.
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Click-through view of the rejection report; it takes the same request model as the main
        /// screen but returns the typed result without the JSON re-shaping step.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("CastingWiseRejectionClickScreen")]
        public async Task<HttpResponseMessage> CastingWiseRejectionClickScreen([FromBody] GetCastingwiseRejectionMainScreen getCastingWiseRejectionMainScreen)
        {
            try
            {
                var response = await this._ReportsService.CastingWiseRejectionClickScreen(getCastingWiseRejectionMainScreen).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Casting-wise rejection report; it uses the same serialize-then-parse step as the main
        /// screen.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("CastingwiseRejection")]
        public async Task<HttpResponseMessage> CastingwiseRejection([FromBody]GetCastingwiseRejection getCastingwiseRejection)
        {
            try
            {
                
                var response = await this._ReportsService.CastingwiseRejection(getCastingwiseRejection).ConfigureAwait(false);
                // Same naming step as the main screen: serialize with the custom helper, then
                // parse the string back.
                var jsonResponse = SerializeToJsonDefaultHeaderName(response); ;
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

 /// <summary>
 /// Item-wise sales report, returned through the same JSON re-shaping step as the rejection
 /// reports.
 /// </summary>
 [CustomAuthorizationFilter]
        [HttpPost]
        [Route("ItemwiseSales")]
        public async Task<HttpResponseMessage> ItemwiseSales([FromBody]GetItemwiseSales getItemwiseSales)
        {
            try
            {
                
                // The whole GetItemwiseSales body goes to the service; no caller context is added.
                var response = await this._ReportsService.ItemwiseSales(getItemwiseSales).ConfigureAwait(false);
                // Serialized with the custom naming helper, then parsed back, so the client sees
                // the helper's property names.
                var jsonResponse = SerializeToJsonDefaultHeaderName(response); ;
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}
