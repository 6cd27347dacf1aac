/*
 * Exposes purchase item master operations as POST endpoints, each one a thin pass-through to the
 * injected IPurchaseItemMasterServiceAsync. Every action binds a PurchaseItemMasterRequestContext
 * from the JSON body and awaits one matching service call. It turns the result into a JSON string
 * with the inherited SerializeToJsonDefaultHeaderName helper, parses that string back into a
 * Json.NET dynamic tree, and passes the tree to GetHttpResponse with a Success status. The only
 * state the actions share is the service reference stored by the constructor. No action depends on
 * another having run first, and none catches exceptions.
 */
using DAL.Models.Request;
using synoNor.API.CustomAuthorization;
using synoNor.Servicie.Interface;
using System;
using System.Collections.Generic;
using System.Web.Http;
using System.Threading.Tasks;
using System.Net.Http;
using Newtonsoft.Json;


namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// The {namespace} segment is a route parameter that the caller fills in, and each action's
    /// Route value is appended to this prefix. A POST to api/v1/PurchaseItemMaster/FetchOrderNo
    /// sets namespace to v1 and reaches FetchOrderNoAsync. The class-level
    /// CustomAuthorizationFilter attribute applies to every action below, because none of them
    /// declares attributes other than HttpPost and Route.
    /// </summary>
    [RoutePrefix("api/{namespace}/PurchaseItemMaster")]
    [CustomAuthorizationFilter()]
    public class PurchaseItemMasterController : ControllerBase
    {

        /// <summary>
        /// Holds the single service instance that every action delegates to. It is assigned only in
        /// the constructor and read by all actions, so replacing it would redirect every endpoint
        /// at once.
        /// </summary>
        private IPurchaseItemMasterServiceAsync _PurchaseItemMasterServiceAsync;

        /// <summary>
        /// Receives the service from whatever builds the controller. The hosting dependency setup
        /// must be able to supply an IPurchaseItemMasterServiceAsync, or the controller cannot be
        /// created.
        /// </summary>
        public PurchaseItemMasterController(IPurchaseItemMasterServiceAsync iPurchaseItemMasterServiceAsync)
        {
            // No null check is made here. A null argument is stored as it is and fails with a
            // NullReferenceException only when an action first calls the service.
            _PurchaseItemMasterServiceAsync = iPurchaseItemMasterServiceAsync;
        }

        #region api's

        #region FetchOrderNoAsync IEnumerable<dynamic>
        /// <summary>
        /// FetchOrderNoAsync IEnumerable<dynamic>
        /// </summary>
        /// <param name="obj">PurchaseItemMasterRequestContext</param>
        /// <returns>IEnumerable<dynamic></returns>
        [HttpPost]
        [Route("FetchOrderNo")]
        public async Task<HttpResponseMessage> FetchOrderNoAsync([FromBody]PurchaseItemMasterRequestContext obj)
        {
            // ConfigureAwait(false) lets the rest of the method resume without the request's
            // synchronization context. Code added after this await should therefore not rely on
            // HttpContext.Current or other context-bound state. The bound body is passed to the
            // service unchanged, including null when the body is empty or cannot be bound.
            IEnumerable<dynamic> result = await _PurchaseItemMasterServiceAsync.FetchOrderNoAsync(obj).ConfigureAwait(false);
            // response holds the same reference as result. If the service returns a lazily
            // evaluated sequence, it is first enumerated during serialization on the next line, so
            // query or data errors can surface there rather than at the await.
            IEnumerable<dynamic> response = result;
            // SerializeToJsonDefaultHeaderName comes from ControllerBase and turns the result into
            // a JSON string. Whatever naming or shape it applies is what clients receive, because
            // this same string is what gets parsed next.
            string jsonResponse = SerializeToJsonDefaultHeaderName(response);
            // Json.NET parses the string back into a dynamic JToken tree, so an array of two rows
            // becomes a JArray holding two JObjects. Text that is not valid JSON would throw a
            // JsonReaderException here. The status is fixed at Success, so an empty result is
            // still reported as Success.
            return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
        }
        #endregion

        #region FetchUOMAsync IEnumerable<dynamic>
        /// <summary>
        /// FetchUOMAsync IEnumerable<dynamic>
        /// </summary>
        /// <param name="obj">PurchaseItemMasterRequestContext</param>
        /// <returns>IEnumerable<dynamic></returns>
        [HttpPost]
        [Route("FetchUOM")]
        public async Task<HttpResponseMessage> FetchUOMAsync([FromBody]PurchaseItemMasterRequestContext obj)
        {
            // Same pass-through shape as FetchOrderNo. Only the service method and the route
            // segment FetchUOM differ, so a new fetch endpoint can copy this block and change
            // those two names.
            IEnumerable<dynamic> result = await _PurchaseItemMasterServiceAsync.FetchUOMAsync(obj).ConfigureAwait(false);
            IEnumerable<dynamic> response = result;
            string jsonResponse = SerializeToJsonDefaultHeaderName(response);
            // Under Json.NET's default settings, the round trip through a string can change
            // values. Non-integer numbers come back as double, so a decimal with more than about
            // 15 significant digits may lose precision. Strings in an ISO date format are read as
            // DateTime before they are written out again.
            return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
        }
        #endregion

        #region Fetch_ItemQualityPeraMappingAsync IEnumerable<dynamic>
        /// <summary>
        /// Fetch_ItemQualityPeraMappingAsync IEnumerable<dynamic>
        /// </summary>
        /// <param name="obj">PurchaseItemMasterRequestContext</param>
        /// <returns>IEnumerable<dynamic></returns>
        [HttpPost]
        [Route("ItemQualityPeraMapping")]
        public async Task<HttpResponseMessage> Fetch_ItemQualityPeraMappingAsync([FromBody]PurchaseItemMasterRequestContext obj)
        {
            // The route is ItemQualityPeraMapping, while the method is
            // Fetch_ItemQualityPeraMappingAsync. Clients address the Route value, so renaming the
            // C# method leaves the URL unchanged, but editing the Route string breaks existing
            // callers.
            IEnumerable<dynamic> result = await _PurchaseItemMasterServiceAsync.Fetch_ItemQualityPeraMappingAsync(obj).ConfigureAwait(false);
            IEnumerable<dynamic> response = result;
            string jsonResponse = SerializeToJsonDefaultHeaderName(response);
            return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
        }
        #endregion

        #region CheckPurchaseItemStockAndOrderExistAsync bool
        /// <summary>
        /// CheckPurchaseItemStockAndOrderExistAsync bool
        /// </summary>
        /// <param name="obj">PurchaseItemMasterRequestContext</param>
        /// <returns>bool</returns>
        [HttpPost]
        [Route("CheckPurchaseItemStockAndOrderExist")]
        public async Task<HttpResponseMessage> CheckPurchaseItemStockAndOrderExistAsync([FromBody]PurchaseItemMasterRequestContext obj)
        {
            // The service returns a bool, which is passed through with no branching here. True and
            // false both produce a Success response, so callers must read the payload, not the
            // status, to learn the outcome.
            bool result = await _PurchaseItemMasterServiceAsync.CheckPurchaseItemStockAndOrderExistAsync(obj).ConfigureAwait(false);
            bool response = result;
            string jsonResponse = SerializeToJsonDefaultHeaderName(response);
            // If the helper emits the JSON literal true, Json.NET parses it into a JValue of type
            // Boolean, and the response body carries a scalar rather than an array.
            return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
        }
        #endregion

        #region FetchDepartmentAsync IEnumerable<dynamic>
        /// <summary>
        /// FetchDepartmentAsync IEnumerable<dynamic>
        /// </summary>
        /// <param name="obj">PurchaseItemMasterRequestContext</param>
        /// <returns>IEnumerable<dynamic></returns>
        [HttpPost]
        [Route("FetchDepartment")]
        public async Task<HttpResponseMessage> FetchDepartmentAsync([FromBody]PurchaseItemMasterRequestContext obj)
        {
            // Any filtering is left to the service. This action adds nothing to obj before passing
            // it on, so every criterion must arrive in the request body.
            IEnumerable<dynamic> result = await _PurchaseItemMasterServiceAsync.FetchDepartmentAsync(obj).ConfigureAwait(false);
            IEnumerable<dynamic> response = result;
            string jsonResponse = SerializeToJsonDefaultHeaderName(response);
            return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
        }

        #endregion

        #region Fetch_Supplier_Name_With_FiltersAsync IEnumerable<dynamic>
        /// <summary>
        /// Fetch_Supplier_Name_With_FiltersAsync IEnumerable<dynamic>
        /// </summary>
        /// <param name="obj">PurchaseItemMasterRequestContext</param>
        /// <returns>IEnumerable<dynamic></returns>
        [HttpPost]
        [Route("SearchSupplierName")]
        public async Task<HttpResponseMessage> Fetch_Supplier_Name_With_FiltersAsync([FromBody]PurchaseItemMasterRequestContext obj)
        {
            // Served at SearchSupplierName, not at a route that matches the method name. The
            // filter values travel inside the same PurchaseItemMasterRequestContext type that
            // every other action binds, so a change to that shared request type affects every
            // endpoint here.
            IEnumerable<dynamic> result = await _PurchaseItemMasterServiceAsync.Fetch_Supplier_Name_With_FiltersAsync(obj).ConfigureAwait(false);
            IEnumerable<dynamic> response = result;
            string jsonResponse = SerializeToJsonDefaultHeaderName(response);
            return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
        }

        #endregion

        #region Fetch_Customer_Name_With_FiltersAsync IEnumerable<dynamic>
        /// <summary>
        /// Fetch_Customer_Name_With_FiltersAsync IEnumerable<dynamic>
        /// </summary>
        /// <param name="obj">PurchaseItemMasterRequestContext</param>
        /// <returns>IEnumerable<dynamic></returns>
        [HttpPost]
        [Route("Fetch_Customer_Name_With_Filters")]
        public async Task<HttpResponseMessage> Fetch_Customer_Name_With_FiltersAsync([FromBody]PurchaseItemMasterRequestContext obj)
        {
            // Unlike the supplier search, this route repeats the method name with its underscores,
            // so Fetch_Customer_Name_With_Filters is the exact path segment clients must post to.
            IEnumerable<dynamic> result = await _PurchaseItemMasterServiceAsync.Fetch_Customer_Name_With_FiltersAsync(obj).ConfigureAwait(false);
            IEnumerable<dynamic> response = result;
            string jsonResponse = SerializeToJsonDefaultHeaderName(response);
            // The size of the result set is not limited here. The whole sequence is built into one
            // JSON string and then into a parsed tree before the response is created, so a large
            // result is held in memory twice over.
            return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
        }

        #endregion

        #region Fetch_New_Customer_Or_ApprovalAsync int
        /// <summary>
        /// Fetch_New_Customer_Or_ApprovalAsync int
        /// </summary>
        /// <param name="obj">PurchaseItemMasterRequestContext</param>
        /// <returns>int</returns>
        [HttpPost]
        [Route("Fetch_New_Customer_Or_Approval")]
        public async Task<HttpResponseMessage> Fetch_New_Customer_Or_ApprovalAsync([FromBody]PurchaseItemMasterRequestContext obj)
        {
            // The int from the service is forwarded unchanged. No value, including zero or a
            // negative number, is mapped to a failure status here.
            int result = await _PurchaseItemMasterServiceAsync.Fetch_New_Customer_Or_ApprovalAsync(obj).ConfigureAwait(false); ;
            int response = result;
            string jsonResponse = SerializeToJsonDefaultHeaderName(response);
            // If the helper emits an integer such as 42, Json.NET parses it as a JValue wrapping a
            // long (Int64), not an int. Code that reads this dynamic value as int must convert it.
            return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
        }
        #endregion

        #region Insert_Purchase_Item_masterAsync
        /// <summary>
        /// Insert_Purchase_Item_masterAsync 
        /// </summary>
        /// <param name="obj">PurchaseItemMasterRequestContext</param>
        /// <returns>int</returns>
        [HttpPost]
        [Route("InsertPurchaseItemmaster")]
        public async Task<HttpResponseMessage> Insert_Purchase_Item_masterAsync([FromBody]PurchaseItemMasterRequestContext obj)
        {
            // Writes follow the same POST-and-forward pattern as reads. The service call is
            // awaited once, and this action does not retry it or check the returned count.
            int result = await _PurchaseItemMasterServiceAsync.Insert_Purchase_Item_masterAsync(obj).ConfigureAwait(false); ;
            int response = result;
            string jsonResponse = SerializeToJsonDefaultHeaderName(response);
            return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
        }

        #endregion

        #region FetchLastEnteredItemAsync IEnumerable<dynamic>
        /// <summary>
        /// FetchLastEnteredItemAsync IEnumerable<dynamic>
        /// </summary>
        /// <param name="obj">PurchaseItemMasterRequestContext</param>
        /// <returns>IEnumerable<dynamic></returns>
        [HttpPost]
        [Route("FetchLastEnteredItem")]
        public async Task<HttpResponseMessage> FetchLastEnteredItemAsync([FromBody]PurchaseItemMasterRequestContext obj)
        {
            // The service result may be empty. An empty sequence is still serialized and returned
            // with Success, so callers need to check for an empty payload themselves.
            IEnumerable<dynamic> result = await _PurchaseItemMasterServiceAsync.FetchLastEnteredItemAsync(obj).ConfigureAwait(false);
            IEnumerable<dynamic> response = result;
            string jsonResponse = SerializeToJsonDefaultHeaderName(response);
            return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
        }

        #endregion

        #region Update_Purchase_Item_masterAsync
        /// <summary>
        /// Update_Purchase_Item_masterAsync 
        /// </summary>
        /// <param name="obj">PurchaseItemMasterRequestContext</param>
        /// <returns>int</returns>
        [HttpPost]
        [Route("UpdatePurchaseItemmaster")]
        public async Task<HttpResponseMessage> Update_Purchase_Item_masterAsync([FromBody]PurchaseItemMasterRequestContext obj)
        {
            // Update uses the same request type as insert. Which record is changed depends
            // entirely on the fields the caller sets in the body, because this action reads and
            // validates none of them.
            int result = await _PurchaseItemMasterServiceAsync.Update_Purchase_Item_masterAsync(obj).ConfigureAwait(false); ;
            int response = result;
            string jsonResponse = SerializeToJsonDefaultHeaderName(response);
            return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
        }

        #endregion

        #region Fetch_Store_CodeAsync IEnumerable<dynamic>
        /// <summary>
        /// Fetch_Store_CodeAsync IEnumerable<dynamic>
        /// </summary>
        /// <param name="obj">PurchaseItemMasterRequestContext</param>
        /// <returns>IEnumerable<dynamic></returns>
        [HttpPost]
        [Route("FetchStoreCode")]
        public async Task<HttpResponseMessage> Fetch_Store_CodeAsync([FromBody]PurchaseItemMasterRequestContext obj)
        {
            // Reached at FetchStoreCode. The underscores and the Async suffix in the method name
            // play no part in routing, because an explicit Route attribute is present.
            IEnumerable<dynamic> result = await _PurchaseItemMasterServiceAsync.Fetch_Store_CodeAsync(obj).ConfigureAwait(false);
            IEnumerable<dynamic> response = result;
            string jsonResponse = SerializeToJsonDefaultHeaderName(response);
            return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
        }

        #endregion

        #region Insert_Store_DetailsAsync int
        /// <summary>
        /// Insert_Store_DetailsAsync int
        /// </summary>
        /// <param name="obj">PurchaseItemMasterRequestContext</param>
        /// <returns>int</returns>
        [HttpPost]
        [Route("InsertStoreDetails")]
        public async Task<HttpResponseMessage> Insert_Store_DetailsAsync([FromBody]PurchaseItemMasterRequestContext obj)
        {
            // The awaited task has completed before serialization starts, so the response carries
            // the service's finished int rather than a pending task.
            int result = await _PurchaseItemMasterServiceAsync.Insert_Store_DetailsAsync(obj).ConfigureAwait(false); ;
            int response = result;
            string jsonResponse = SerializeToJsonDefaultHeaderName(response);
            return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
        }

        #endregion

        #region Update_Store_DetailsAsync int
        /// <summary>
        /// Update_Store_DetailsAsync int
        /// </summary>
        /// <param name="obj">PurchaseItemMasterRequestContext</param>
        /// <returns>int</returns>
        [HttpPost]
        [Route("UpdateStoreDetails")]
        public async Task<HttpResponseMessage> Update_Store_DetailsAsync([FromBody]PurchaseItemMasterRequestContext obj)
        {
            int result = await _PurchaseItemMasterServiceAsync.Update_Store_DetailsAsync(obj).ConfigureAwait(false); ;
            int response = result;
            string jsonResponse = SerializeToJsonDefaultHeaderName(response);
            return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
        }
        #endregion

        #region Delete_Store_DetailsAsync int
        /// <summary>
        /// Delete_Store_DetailsAsync int
        /// </summary>
        /// <param name="obj">PurchaseItemMasterRequestContext</param>
        /// <returns>int</returns>
        [HttpPost]
        [Route("DeleteStoreDetails")]
        public async Task<HttpResponseMessage> Delete_Store_DetailsAsync([FromBody]PurchaseItemMasterRequestContext obj)
        {
            // Deletion is exposed as a POST, like every action in this controller, so the HTTP
            // verb gives no hint of the effect. Only the route segment DeleteStoreDetails tells it
            // apart from the insert and update calls.
            int result = await _PurchaseItemMasterServiceAsync.Delete_Store_DetailsAsync(obj).ConfigureAwait(false); ;
            int response = result;
            string jsonResponse = SerializeToJsonDefaultHeaderName(response);
            return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
        }

        #endregion

        #region CheckItemCodeExistAsync IEnumerable<dynamic>
        /// <summary>
        /// CheckItemCodeExistAsync IEnumerable<dynamic>
        /// </summary>
        /// <param name="obj">PurchaseItemMasterRequestContext</param>
        /// <returns>IEnumerable<dynamic></returns>
        [HttpPost]
        [Route("CheckItemCodeExist")]
        public async Task<HttpResponseMessage> CheckItemCodeExistAsync([FromBody]PurchaseItemMasterRequestContext obj)
        {
            // Despite the Check prefix, this action returns the service's rows, not a bool.
            // Callers must judge whether the code exists from the returned rows.
            IEnumerable<dynamic> result = await _PurchaseItemMasterServiceAsync.CheckItemCodeExistAsync(obj).ConfigureAwait(false); ;
            IEnumerable<dynamic> response = result;
            string jsonResponse = SerializeToJsonDefaultHeaderName(response);
            return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
        }

        #endregion

        #region CheckPurchaseItemShortCodeAsync bool
        /// <summary>
        /// CheckPurchaseItemShortCodeAsync bool
        /// </summary>
        /// <param name="obj">PurchaseItemMasterRequestContext</param>
        /// <returns>bool</returns>
        [HttpPost]
        [Route("CheckPurchaseItemShortCode")]
        public async Task<HttpResponseMessage> CheckPurchaseItemShortCodeAsync([FromBody]PurchaseItemMasterRequestContext obj)
        {
            // Compare this with CheckItemCodeExistAsync above. This check yields a bool, so the
            // two similar-looking endpoints return JSON payloads of different shapes.
            bool result = await _PurchaseItemMasterServiceAsync.CheckPurchaseItemShortCodeAsync(obj).ConfigureAwait(false); ;
            bool response = result;
            string jsonResponse = SerializeToJsonDefaultHeaderName(response);
            return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
        }

        #endregion

        #region CheckItemNameExistOrNotAsync IEnumerable<dynamic>
        /// <summary>
        /// CheckItemNameExistOrNotAsync IEnumerable<dynamic>
        /// </summary>
        /// <param name="obj">PurchaseItemMasterRequestContext</param>
        /// <returns>IEnumerable<dynamic></returns>
        [HttpPost]
        [Route("CheckItemNameExistOrNot")]
        public async Task<HttpResponseMessage> CheckItemNameExistOrNotAsync([FromBody]PurchaseItemMasterRequestContext obj)
        {
            // Another existence check that returns rows rather than a bool. Its response shape
            // matches CheckItemCodeExist, not CheckPurchaseItemShortCode.
            IEnumerable<dynamic> result = await _PurchaseItemMasterServiceAsync.CheckItemNameExistOrNotAsync(obj).ConfigureAwait(false); ;
            IEnumerable<dynamic> response = result;
            string jsonResponse = SerializeToJsonDefaultHeaderName(response);
            return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
        }

        #endregion

        #region FetchMaxNumberUsingCategoryIdAsync IEnumerable<dynamic>
        /// <summary>
        /// FetchMaxNumberUsingCategoryIdAsync IEnumerable<dynamic>
        /// </summary>
        /// <param name="obj">PurchaseItemMasterRequestContext</param>
        /// <returns>IEnumerable<dynamic></returns>
        [HttpPost]
        [Route("FetchMaxNumberUsingCategoryId")]
        public async Task<HttpResponseMessage> FetchMaxNumberUsingCategoryIdAsync([FromBody]PurchaseItemMasterRequestContext obj)
        {
            // The service returns a sequence, not a scalar. Even a single computed value therefore
            // comes back in whatever collection form the helper produces.
            IEnumerable<dynamic> result = await _PurchaseItemMasterServiceAsync.FetchMaxNumberUsingCategoryIdAsync(obj).ConfigureAwait(false); ;
            IEnumerable<dynamic> response = result;
            string jsonResponse = SerializeToJsonDefaultHeaderName(response);
            return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
        }

        #endregion

        #region Insert_PurchaseItem_Type_Details
        /// <summary>
        /// Insert_PurchaseItem_Type_Details
        /// </summary>
        /// <param name="obj">PurchaseItemMasterRequestContext</param>
        /// <returns>int</returns>
        [HttpPost]
        [Route("InsertPurchaseItemType")]
        public async Task<HttpResponseMessage> Insert_PurchaseItem_Type_Details([FromBody]PurchaseItemMasterRequestContext obj)
        {
            // The method name has no Async suffix, yet it is awaited like the others. Callers use
            // the route InsertPurchaseItemType.
            int result = await _PurchaseItemMasterServiceAsync.Insert_PurchaseItem_Type_Details(obj).ConfigureAwait(false); ;
            int response = result;
            string jsonResponse = SerializeToJsonDefaultHeaderName(response);
            return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
        }
        #endregion

        #region Update_PurchaseItem_Type_Details
        /// <summary>
        /// Update_PurchaseItem_Type_Details int
        /// </summary>
        /// <param name="obj">PurchaseItemMasterRequestContext</param>
        /// <returns>int</returns>
        [HttpPost]
        [Route("UpdatePurchaseItemType")]
        public async Task<HttpResponseMessage> Update_PurchaseItem_Type_Details([FromBody]PurchaseItemMasterRequestContext obj)
        {
            int result = await _PurchaseItemMasterServiceAsync.Update_PurchaseItem_Type_Details(obj).ConfigureAwait(false); ;
            int response = result;
            string jsonResponse = SerializeToJsonDefaultHeaderName(response);
            return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
        }
        #endregion

        #region Insert_PurchaseItem_Category_Details
        /// <summary>
        /// Insert_PurchaseItem_Category_Details
        /// </summary>
        /// <param name="obj">PurchaseItemMasterRequestContext</param>
        /// <returns>int</returns>
        [HttpPost]
        [Route("InsertPurchaseItemCategory")]
        public async Task<HttpResponseMessage> Insert_PurchaseItem_Category_Details([FromBody]PurchaseItemMasterRequestContext obj)
        {
            // Type, category and group each have an insert and update pair with identical bodies.
            // Keeping their responses consistent means changing all six together.
            int result = await _PurchaseItemMasterServiceAsync.Insert_PurchaseItem_Category_Details(obj).ConfigureAwait(false); ;
            int response = result;
            string jsonResponse = SerializeToJsonDefaultHeaderName(response);
            return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
        }
        #endregion

        #region Update_PurchaseItem_Category_Details
        /// <summary>
        /// Update_PurchaseItem_Category_Details int
        /// </summary>
        /// <param name="obj">PurchaseItemMasterRequestContext</param>
        /// <returns>int</returns>
        [HttpPost]
        [Route("UpdatePurchaseItemCategory")]
        public async Task<HttpResponseMessage> Update_PurchaseItem_Category_Details([FromBody]PurchaseItemMasterRequestContext obj)
        {
            int result = await _PurchaseItemMasterServiceAsync.Update_PurchaseItem_Category_Details(obj).ConfigureAwait(false); ;
            int response = result;
            string jsonResponse = SerializeToJsonDefaultHeaderName(response);
            return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
        }
        #endregion

        #region Insert_PurchaseItem_Group_Details
        /// <summary>
        /// Insert_PurchaseItem_Group_Details
        /// </summary>
        /// <param name="obj">PurchaseItemMasterRequestContext</param>
        /// <returns>int</returns>
        [HttpPost]
        [Route("InsertPurchaseItemGroup")]
        public async Task<HttpResponseMessage> Insert_PurchaseItem_Group_Details([FromBody]PurchaseItemMasterRequestContext obj)
        {
            // The group insert passes the same PurchaseItemMasterRequestContext as the type and
            // category inserts. The service method alone decides which fields of it are used.
            int result = await _PurchaseItemMasterServiceAsync.Insert_PurchaseItem_Group_Details(obj).ConfigureAwait(false); ;
            int response = result;
            string jsonResponse = SerializeToJsonDefaultHeaderName(response);
            return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
        }
        #endregion

        #region Update_PurchaseItem_Group_Details
        /// <summary>
        /// Update_PurchaseItem_Group_Details int
        /// </summary>
        /// <param name="obj">PurchaseItemMasterRequestContext</param>
        /// <returns>int</returns>
        [HttpPost]
        [Route("UpdatePurchaseItemGroup")]
        public async Task<HttpResponseMessage> Update_PurchaseItem_Group_Details([FromBody]PurchaseItemMasterRequestContext obj)
        {
            int result = await _PurchaseItemMasterServiceAsync.Update_PurchaseItem_Group_Details(obj).ConfigureAwait(false); ;
            int response = result;
            string jsonResponse = SerializeToJsonDefaultHeaderName(response);
            return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
        }
        #endregion

        #region Fetch_All_PurchaseItem_Type_Details IEnumerable<dynamic>
        /// <summary>
        /// Fetch_All_PurchaseItem_Type_Details IEnumerable<dynamic>
        /// </summary>
        /// <param name="obj">PurchaseItemMasterRequestContext</param>
        /// <returns>IEnumerable<dynamic></returns>
        [HttpPost]
        [Route("FetchPurchaseItemType")]
        public async Task<HttpResponseMessage> Fetch_All_PurchaseItem_Type_Details([FromBody]PurchaseItemMasterRequestContext obj)
        {
            // The list endpoints for type, category and group each forward the full request
            // object. Any criteria must be fields of PurchaseItemMasterRequestContext set by the
            // caller.
            IEnumerable<dynamic> result = await _PurchaseItemMasterServiceAsync.Fetch_All_PurchaseItem_Type_Details(obj).ConfigureAwait(false); ;
            IEnumerable<dynamic> response = result;
            string jsonResponse = SerializeToJsonDefaultHeaderName(response);
            return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
        }
        #endregion

        #region Fetch_ALL_PurchaseItem_Category_Details IEnumerable<dynamic>
        /// <summary>
        /// Fetch_ALL_PurchaseItem_Category_Details IEnumerable<dynamic>
        /// </summary>
        /// <param name="obj">PurchaseItemMasterRequestContext</param>
        /// <returns>IEnumerable<dynamic></returns>
        [HttpPost]
        [Route("FetchPurchaseItemCategory")]
        public async Task<HttpResponseMessage> Fetch_ALL_PurchaseItem_Category_Details([FromBody]PurchaseItemMasterRequestContext obj)
        {
            // The method's casing (Fetch_ALL) differs from its siblings, but clients only see the
            // Route value FetchPurchaseItemCategory.
            IEnumerable<dynamic> result = await _PurchaseItemMasterServiceAsync.Fetch_ALL_PurchaseItem_Category_Details(obj).ConfigureAwait(false); ;
            IEnumerable<dynamic> response = result;
            string jsonResponse = SerializeToJsonDefaultHeaderName(response);
            return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
        }
        #endregion

        #region Fetch_All_PurchaseItem_Group_Details IEnumerable<dynamic>
        /// <summary>
        /// Fetch_All_PurchaseItem_Group_Details IEnumerable<dynamic>
        /// </summary>
        /// <param name="obj">PurchaseItemMasterRequestContext</param>
        /// <returns>IEnumerable<dynamic></returns>
        [HttpPost]
        [Route("FetchPurchaseItemGroup")]
        public async Task<HttpResponseMessage> Fetch_All_PurchaseItem_Group_Details([FromBody]PurchaseItemMasterRequestContext obj)
        {
            IEnumerable<dynamic> result = await _PurchaseItemMasterServiceAsync.Fetch_All_PurchaseItem_Group_Details(obj).ConfigureAwait(false); ;
            IEnumerable<dynamic> response = result;
            string jsonResponse = SerializeToJsonDefaultHeaderName(response);
            return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
        }
        #endregion

        #region ActiveInActicve_PurchaseItem_Type_Details
        /// <summary>
        /// ActiveInActicve_PurchaseItem_Type_Details
        /// </summary>
        /// <param name="obj">PurchaseItemMasterRequestContext</param>
        /// <returns>int</returns>
        [HttpPost]
        [Route("ActiveInActicvePurchaseItemType")]
        public async Task<HttpResponseMessage> ActiveInActicve_PurchaseItem_Type_Details([FromBody]PurchaseItemMasterRequestContext obj)
        {
            // The route keeps the method's spelling, ActiveInActicvePurchaseItemType, so clients
            // must post to that exact segment.
            int result = await _PurchaseItemMasterServiceAsync.ActiveInActicve_PurchaseItem_Type_Details(obj).ConfigureAwait(false); ;
            int response = result;
            string jsonResponse = SerializeToJsonDefaultHeaderName(response);
            return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
        }
        #endregion

        #region ActiveInActicve_PurchaseItem_Category_Details
        /// <summary>
        /// ActiveInActicve_PurchaseItem_Category_Details
        /// </summary>
        /// <param name="obj">PurchaseItemMasterRequestContext</param>
        /// <returns>int</returns>
        [HttpPost]
        [Route("ActiveInActicvePurchaseItemCategory")]
        public async Task<HttpResponseMessage> ActiveInActicve_PurchaseItem_Category_Details([FromBody]PurchaseItemMasterRequestContext obj)
        {
            int result = await _PurchaseItemMasterServiceAsync.ActiveInActicve_PurchaseItem_Category_Details(obj).ConfigureAwait(false); ;
            int response = result;
            string jsonResponse = SerializeToJsonDefaultHeaderName(response);
            return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
        }
        #endregion

        #region ActiveInActicve_PurchaseItem_Group_Details
        /// <summary>
        /// ActiveInActicve_PurchaseItem_Group_Details
        /// </summary>
        /// <param name="obj">PurchaseItemMasterRequestContext</param>
        /// <returns>int</returns>
        [HttpPost]
        [Route("ActiveInActicvePurchaseItemGroup")]
        public async Task<HttpResponseMessage> ActiveInActicve_PurchaseItem_Group_Details([FromBody]PurchaseItemMasterRequestContext obj)
        {
            // The group variant forwards the same request type. Which record is affected, and how,
            // is decided by the service from obj, not set here.
            int result = await _PurchaseItemMasterServiceAsync.ActiveInActicve_PurchaseItem_Group_Details(obj).ConfigureAwait(false); ;
            int response = result;
            string jsonResponse = SerializeToJsonDefaultHeaderName(response);
            return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
        }
        #endregion

        #region Fetch_Type_Code
        /// <summary>
        /// Fetch_Type_Code
        /// </summary>
        /// <param name="obj">PurchaseItemMasterRequestContext</param>
        /// <returns>IEnumerable<dynamic></returns>
        [HttpPost]
        [Route("FetchTypeCode")]
        public async Task<HttpResponseMessage> Fetch_Type_Code([FromBody]PurchaseItemMasterRequestContext obj)
        {
            // Fetch_Type_Code returns rows like the list endpoints, so the client receives the
            // value inside a collection rather than as a bare string.
            IEnumerable<dynamic> result = await _PurchaseItemMasterServiceAsync.Fetch_Type_Code(obj).ConfigureAwait(false); ;
            IEnumerable<dynamic> response = result;
            string jsonResponse = SerializeToJsonDefaultHeaderName(response);
            return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
        }
        #endregion

        #region fetch_CategoryCodeNo
        /// <summary>
        /// fetch_CategoryCodeNo
        /// </summary>
        /// <param name="obj">PurchaseItemMasterRequestContext</param>
        /// <returns>IEnumerable<dynamic></returns>
        [HttpPost]
        [Route("fetchCategoryCodeNo")]
        public async Task<HttpResponseMessage> fetch_CategoryCodeNo([FromBody]PurchaseItemMasterRequestContext obj)
        {
            // The lowercase routes fetchCategoryCodeNo and fetchGroupCodeNo still match requests
            // written with other casing, because Web API route matching ignores case.
            IEnumerable<dynamic> result = await _PurchaseItemMasterServiceAsync.fetch_CategoryCodeNo(obj).ConfigureAwait(false); ;
            IEnumerable<dynamic> response = result;
            string jsonResponse = SerializeToJsonDefaultHeaderName(response);
            return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
        }
        #endregion

        #region fetch_GroupCodeNo
        /// <summary>
        /// fetch_GroupCodeNo
        /// </summary>
        /// <param name="obj">PurchaseItemMasterRequestContext</param>
        /// <returns>IEnumerable<dynamic></returns>
        [HttpPost]
        [Route("fetchGroupCodeNo")]
        public async Task<HttpResponseMessage> fetch_GroupCodeNo([FromBody]PurchaseItemMasterRequestContext obj)
        {
            // fetch_GroupCodeNo mirrors fetch_CategoryCodeNo line for line. Only the service
            // method differs.
            IEnumerable<dynamic> result = await _PurchaseItemMasterServiceAsync.fetch_GroupCodeNo(obj).ConfigureAwait(false); ;
            IEnumerable<dynamic> response = result;
            string jsonResponse = SerializeToJsonDefaultHeaderName(response);
            return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
        }
        #endregion

        #region Department_Insert
        /// <summary>
        /// Department_Insert
        /// </summary>
        /// <param name="obj">PurchaseItemMasterRequestContext</param>
        /// <returns>int</returns>
        [HttpPost]
        [Route("DepartmentInsert")]
        public async Task<HttpResponseMessage> Department_Insert([FromBody]PurchaseItemMasterRequestContext obj)
        {
            // Posting the same body to DepartmentInsert twice makes two service calls. This action
            // keeps no record of earlier requests, so any duplicate handling lies with the
            // service.
            int result = await _PurchaseItemMasterServiceAsync.Department_Insert(obj).ConfigureAwait(false); ;
            int response = result;
            string jsonResponse = SerializeToJsonDefaultHeaderName(response);
            return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
        }

        #endregion

        #region Department_Update
        /// <summary>
        /// Department_Update
        /// </summary>
        /// <param name="obj">PurchaseItemMasterRequestContext</param>
        /// <returns>int</returns>
        [HttpPost]
        [Route("DepartmentUpdate")]
        public async Task<HttpResponseMessage> Department_Update([FromBody]PurchaseItemMasterRequestContext obj)
        {
            int result = await _PurchaseItemMasterServiceAsync.Department_Update(obj).ConfigureAwait(false); ;
            int response = result;
            string jsonResponse = SerializeToJsonDefaultHeaderName(response);
            return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
        }
        #endregion

        #region FetchDepartmentMapped
        /// <summary>
        /// FetchDepartmentMapped
        /// </summary>
        /// <param name="obj">PurchaseItemMasterRequestContext</param>
        /// <returns>IEnumerable<dynamic></returns>
        [HttpPost]
        [Route("FetchDepartmentMapped")]
        public async Task<HttpResponseMessage> FetchDepartmentMapped([FromBody]PurchaseItemMasterRequestContext obj)
        {
            // FetchDepartmentMapped sits beside FetchDepartment and calls a different service
            // method. Both take the same request type, so the caller chooses the behaviour by
            // route alone.
            IEnumerable<dynamic> result = await _PurchaseItemMasterServiceAsync.FetchDepartmentMapped(obj).ConfigureAwait(false); ;
            IEnumerable<dynamic> response = result;
            string jsonResponse = SerializeToJsonDefaultHeaderName(response);
            return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
        }
        #endregion

        #region Department_Delete
        /// <summary>
        /// Department_Delete
        /// </summary>
        /// <param name="obj">PurchaseItemMasterRequestContext</param>
        /// <returns>int</returns>
        [HttpPost]
        [Route("DepartmentDelete")]
        public async Task<HttpResponseMessage> Department_Delete([FromBody]PurchaseItemMasterRequestContext obj)
        {
            // Department_Delete, like DeleteStoreDetails, is a POST. The returned int is sent back
            // under Success whatever its value.
            int result = await _PurchaseItemMasterServiceAsync.Department_Delete(obj).ConfigureAwait(false); ;
            int response = result;
            string jsonResponse = SerializeToJsonDefaultHeaderName(response);
            return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
        }

        #endregion

        #region Get Item Parameter
        /// <summary>
        /// GetItemParameter
        /// </summary>
        /// <param name="obj">PurchaseItemMasterRequestContext</param>
        /// <returns>IEnumerable<dynamic></returns>
        [HttpPost]
        [Route("GetItemParameter")]
        public async Task<HttpResponseMessage> GetItemParameter([FromBody]PurchaseItemMasterRequestContext obj)
        {
            // Unlike every other action, this one passes only obj.PurchaseItemID to the service,
            // not the whole object, so other fields in the body are ignored. A missing body leaves
            // obj null, and reading this property then throws a NullReferenceException before the
            // service is called.
            IEnumerable<dynamic> result = await _PurchaseItemMasterServiceAsync.GetItemParameter(obj.PurchaseItemID).ConfigureAwait(false); ;
            IEnumerable<dynamic> response = result;
            string jsonResponse = SerializeToJsonDefaultHeaderName(response);
            // The name starts with Get, but the action is still a POST with a JSON body. A GET
            // request to this route finds no matching action and is rejected.
            return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
        }
        #endregion
        #region GetMSDMFileName
        /// <summary>
        /// GetMSDMFileName
        /// </summary>
        /// <param name="obj">PurchaseItemMasterRequestContext</param>
        /// <returns>IEnumerable<dynamic></returns>
        [HttpPost]
        [Route("GetMSDMFileName")]
        public async Task<HttpResponseMessage> GetMSDMFileName([FromBody]PurchaseItemMasterRequestContext obj)
        {
            // GetMSDMFileName relays the service's rows as they are. This action opens and reads
            // no file itself.
            IEnumerable<dynamic> result = await _PurchaseItemMasterServiceAsync.GetMSDMFileName(obj).ConfigureAwait(false); ;
            IEnumerable<dynamic> response = result;
            string jsonResponse = SerializeToJsonDefaultHeaderName(response);
            // As in every action, no try/catch surrounds these steps. An exception from the
            // service, the helper or Json.NET leaves the action and is handled, if at all, by the
            // Web API pipeline.
            return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
        }
        #endregion
        #endregion

    }
}
