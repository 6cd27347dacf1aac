/*
 * Serves the customer order register screens by forwarding fields of one
 * CustomerOrderRegisterRequestContext to five data providers and returning their results. Most
 * query methods get a DataTable synchronously, convert it with
 * GlobleFunctionsHelper.ConvertDataTableToDynamicList into a list of dictionaries, and wrap it in
 * a completed task, so the database call finishes before the task is returned. The item, process
 * and requirement fetches, the report query and the three short close operations instead await
 * asynchronous provider methods that take the whole request object. The paged order list, its
 * total count and its download share most of their filters, so changes to one call usually need
 * matching changes to the others. Check, delete and unblock methods pass the provider's integer or
 * boolean result straight back.
 */
using DAL;
using DAL.Models.Request;

using AutoMapper;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Data;
using synoNor.Servicie.Interface;

using synoNor.Common.Helper;

namespace synoNor.Servicie.Concrete
{
    public class CustomerOrderRegisterServiceAsync : ServiceBase, ICustomerOrderRegisterServiceAsync
    {
        #region Class Members

        /// <summary>
        /// Used for casting names and for the three asynchronous fetches and the short close
        /// operations, all of which receive the whole request object rather than single fields.
        /// </summary>
        private CustomerOrderRegisterDataProvider _CustomerOrderRegisterDataProvider;
        /// <summary>
        /// Used for the other-name list and the order-number lookups filtered by page name, entity,
        /// plant and date range.
        /// </summary>
        private CommonDataProvider _CommonDataProvider; 
        private MetalDataProvider _MetalDataProvider;
        /// <summary>
        /// Carries most of the order work: the paged list and its count, the download, images,
        /// reasons, dispatch, report data, the placement checks, and delete and unblock.
        /// </summary>
        private OrderDataProvider _OrderDataProvider;
        private SeriesDataProvider _SeriesDataProvider;

        #endregion

        #region Constructor

        /// <summary>
        /// Each provider is stored exactly as given; the methods below read these fields and never
        /// replace them.
        /// </summary>
        public CustomerOrderRegisterServiceAsync(
            IMapper mapper, CustomerOrderRegisterDataProvider customerOrderRegisterDataProvider, CommonDataProvider commonDataProvider, MetalDataProvider metalDataProvider, OrderDataProvider orderDataProvider, SeriesDataProvider seriesDataProvider) : base(mapper)
        {
            _CustomerOrderRegisterDataProvider = customerOrderRegisterDataProvider;
            _CommonDataProvider = commonDataProvider;
            _MetalDataProvider = metalDataProvider;
            _OrderDataProvider = orderDataProvider;
            _SeriesDataProvider = seriesDataProvider;
        }

        #endregion

        #region Async Method

        //---------------------- Get Casting Name for Customer Order: start -------------------//
        public async Task<IEnumerable<object>> GetCastingNameForCustomerOrderRegister(CustomerOrderRegisterRequestContext obj)
        {
            // Passes the whole request object, so which of its fields matter is decided by the
            // provider.
            DataTable dt = _CustomerOrderRegisterDataProvider.GetCastingNameForCustomerOrderRegister(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        //---------------------- Get Casting Name for Customer Order: end -------------------//

        //---------------------- Get Other Name: start -------------------//
        public async Task<IEnumerable<object>> GetOtherName()
        {
            DataTable dt = _CommonDataProvider.GetOtherName();
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        //---------------------- Get Other Name: end -------------------//

        //---------------------- Get Metal Name with filter: start -------------------//
        public async Task<IEnumerable<object>> FetchAllMetal(CustomerOrderRegisterRequestContext obj)
        {
            // The second argument is a fixed 0 rather than a request field. EntityId is cast
            // explicitly to long; if it is a nullable type with no value, that cast throws
            // InvalidOperationException, which the async method returns as a faulted task.
            DataTable dt = _MetalDataProvider.FetchAllMetal((long)obj.EntityId, 0, obj.PlantId, obj.PlantIdString, obj.MetalName, obj.ViewBlock);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        //---------------------- Get Metal Name with filter: end -------------------//

        //---------------------- Get Order Details: start -------------------//
        public async Task<IEnumerable<object>> GetOrderDetails(CustomerOrderRegisterRequestContext obj)
        {
            // Arguments are positional and many share a type, so their order must match the
            // provider's signature exactly. PageNumber, PageSize and InitialLoad choose the page,
            // and the remaining nineteen values filter the orders.
            DataTable dt = _OrderDataProvider.GetOrderDetails(obj.PageNumber, obj.PageSize, obj.InitialLoad, obj.CastingId, obj.CustomerID, obj.CustomerOrderNo, obj.CustomerOrderId, obj.CastingName, obj.OtherName, obj.StartDate, obj.EndDate, obj.OrderStatus, obj.All, obj.Active, obj.Cancel, obj.SeriesId, obj.OaSRNo, obj.EntityId, obj.PlantIdString, obj.PageName,obj.CondOfSupply,obj.MetalId);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        //---------------------- Get Order Details: end -------------------//

        //---------------------- Get Order Details Total Records: start -------------------//
        public async Task<int> GetOrderDetailsTotalRecords(CustomerOrderRegisterRequestContext obj)
        {
            // Uses the same nineteen filter values, in the same order, as GetOrderDetails but
            // leaves out the three paging values, so the count is taken over every matching order;
            // the list and the count fall out of step if a filter is changed in only one of them.
            return _OrderDataProvider.GetOrderDetailsTotalRecords(obj.CastingId, obj.CustomerID, obj.CustomerOrderNo, obj.CustomerOrderId, obj.CastingName, obj.OtherName, obj.StartDate, obj.EndDate, obj.OrderStatus, obj.All, obj.Active, obj.Cancel, obj.SeriesId, obj.OaSRNo, obj.EntityId, obj.PlantIdString, obj.PageName,obj.CondOfSupply,obj.MetalId);
        }
        //---------------------- Get Order Details Total Records: end -------------------//

        //---------------------- Check Sample Series or NOT: start -------------------//
        public async Task<bool> CheckSampleSeries(CustomerOrderRegisterRequestContext obj) {
            // Reads InvoiceSeriesId rather than the SeriesId used by the order list filters, and
            // returns the provider's boolean unchanged.
            return _SeriesDataProvider.CheckSampleSeries(obj.InvoiceSeriesId);
        }
        //---------------------- Check Sample Series or NOT: end -------------------//

        //---------------------- Get Order Details Download: start -------------------//
        public async Task<IEnumerable<object>> GetOrderDetailsDownload(CustomerOrderRegisterRequestContext obj)
        {
            // Passes the list filters without paging values and also without CustomerOrderId and
            // OtherName. A download can therefore hold more rows than the on-screen list when
            // either of those two filters is set.
            DataTable dt = _OrderDataProvider.GetOrderDetailsDownload(obj.CastingId, obj.CustomerID, obj.CustomerOrderNo, obj.CastingName, obj.StartDate, obj.EndDate, obj.OrderStatus, obj.All, obj.Active, obj.Cancel, obj.SeriesId, obj.OaSRNo, obj.EntityId, obj.PlantIdString, obj.PageName,obj.CondOfSupply,obj.MetalId);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        //---------------------- Get Order Details Download: end -------------------//

        //---------------------- Get Image: start -------------------//
        public async Task<IEnumerable<object>> GetImage(CustomerOrderRegisterRequestContext obj)
        {
            // Only OrderID is read, as it is for the reason, dispatch, placement check, delete and
            // unblock calls below.
            DataTable dt = _OrderDataProvider.GetImage(obj.OrderID);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        //---------------------- Get Image: end -------------------//

        //---------------------- Get Show Reason: start -------------------//
        public async Task<IEnumerable<object>> GetShowReason(CustomerOrderRegisterRequestContext obj)
        {
            DataTable dt = _OrderDataProvider.GetShowReason(obj.OrderID);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        //---------------------- Get Show Reason: end -------------------//

        //---------------------- Get OA No With Date Filter: start -------------------//
        public async Task<IEnumerable<object>> GetOANoFilter(CustomerOrderRegisterRequestContext obj)
        {
            // Dates come before the entity and plant here, while GetReforderNo and GetOANo below
            // take them last; each call has to keep its own provider's order.
            DataTable dt = _CommonDataProvider.GetOANoFilter(obj.PageName, obj.StartDate, obj.EndDate, obj.EntityId, obj.PlantIdString);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        //---------------------- Get OA No With Date Filter: end -------------------//

        //---------------------- Get Reference Order No: start -------------------//
        public async Task<IEnumerable<object>> GetReforderNo(CustomerOrderRegisterRequestContext obj)
        {
            DataTable dt = _CommonDataProvider.GetReforderNo(obj.PageName, obj.EntityId, obj.PlantIdString, obj.StartDate, obj.EndDate);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        //---------------------- Get Reference Order No: end -------------------//

        //---------------------- Get OA No: start -------------------//
        public async Task<IEnumerable<object>> GetOANo(CustomerOrderRegisterRequestContext obj)
        {
            DataTable dt = _CommonDataProvider.GetOANo(obj.PageName, obj.EntityId, obj.PlantIdString, obj.StartDate, obj.EndDate);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        //---------------------- Get OA No: end -------------------//

        //---------------------- Get Department User Wise :start -----------------//
        public async Task<IEnumerable<object>> GetDepartmentUserWise(CustomerOrderRegisterRequestContext obj)
        {
            // Filters by UserId alone; no entity or plant value is passed.
            DataTable dt = _OrderDataProvider.GetDepartmentUserWise(obj.UserId);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        //---------------------- Get Department User Wise: end -----------------//

        //---------------------- Get Order Report Details :start -----------------//
        public async Task<IEnumerable<object>> GerOrderRepoertDetail(CustomerOrderRegisterRequestContext obj)
        {
            // The provider is awaited and yields a data set that may hold several tables, so it is
            // converted with ConvertDataSetToDynamicList into a list of objects instead of the
            // per-table dictionary list used elsewhere.
            var ds = await _OrderDataProvider.GerOrderRepoertDetail(obj);
            List<object> response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }
        //---------------------- Get Order Report Details: end -----------------//

        //---------------------- Check Order Placed For Schedule :start -----------------//
        public async Task<int> CheckOrderPlacedForSchedule(CustomerOrderRegisterRequestContext obj)
        {
            // The provider's integer is wrapped in a completed task and returned as it is; what
            // each value means is decided by the provider.
            return await Task.FromResult(_OrderDataProvider.CheckOrderPlacedForSchedule(obj.OrderID));
        }
        //---------------------- Check Order Placed For Schedule: end -----------------//

        //---------------------- Check Order Placed For Casting :start -----------------//
        public async Task<int> CheckOrderPlacedForCasting(CustomerOrderRegisterRequestContext obj)
        {
            return await Task.FromResult(_OrderDataProvider.CheckOrderPlacedForCasting(obj.OrderID));
        }
        //---------------------- Check Order Placed For Casting: end -----------------//

        //---------------------- Get Dispatch For Order :start -----------------//
        public async Task<IEnumerable<object>> GetDispatchForOrder(CustomerOrderRegisterRequestContext obj)
        {
            DataTable dt = _OrderDataProvider.GetDispatchForOrder(obj.OrderID);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        //---------------------- Get Dispatch For Order: end -----------------//

        //---------------------- Delete From Order Master :start -----------------//
        public async Task<int> DeleteFromOrderMaster(CustomerOrderRegisterRequestContext obj)
        {
            // Both this call and UnblockFromOrderMaster send OrderID, UserId and DeletedOn, so the
            // caller has to fill DeletedOn even for an unblock.
            return await Task.FromResult(_OrderDataProvider.DeleteFromOrderMaster(obj.OrderID, obj.UserId, obj.DeletedOn));
        }
        //---------------------- Delete From Order Master: end -----------------//

        //---------------------- Unblock From Order Master :start -----------------//
        public async Task<int> UnblockFromOrderMaster(CustomerOrderRegisterRequestContext obj)
        {
            return await Task.FromResult(_OrderDataProvider.UnblockFromOrderMaster(obj.OrderID, obj.UserId, obj.DeletedOn));
        }
        //---------------------- Unblock From Order Master: end -----------------//

        //---------------------- Fetch Item Details : start ------------------------//
        public async Task<IEnumerable<object>> FetchItemDetails(CustomerOrderRegisterRequestContext obj)
        {
            // Awaits the provider's asynchronous fetch, so unlike the synchronous lookups above,
            // the thread is not held while the query runs.
            DataTable dt = await _CustomerOrderRegisterDataProvider.FetchItemDetailsAsync(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        //---------------------- Fetch Item Details : end ------------------------//

        //---------------------- Fetch Process Details : start ------------------------//
        public async Task<IEnumerable<object>> FetchProcessDetails(CustomerOrderRegisterRequestContext obj)
        {
            DataTable dt = await _CustomerOrderRegisterDataProvider.FetchProcessDetailsAsync(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        //---------------------- Fetch Process Details : end ------------------------//

        //---------------------- Fetch Requirement Details : start ------------------------//
        public async Task<IEnumerable<object>> FetchRequirementDetail(CustomerOrderRegisterRequestContext obj)
        {
            DataTable dt = await _CustomerOrderRegisterDataProvider.FetchRequirementDetailAsync(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        //---------------------- Fetch Requirement Details : end ------------------------//

        //---------------------- Short Close Order Details : start ------------------------//
        public async Task<int> ShortCloseOrder(CustomerOrderRegisterRequestContext obj)
        {
            // The short close variants for plain, service and set items each call their own
            // provider method with the whole request; the caller picks the variant that fits the
            // item kind.
            return await _CustomerOrderRegisterDataProvider.ShortCloseOrderAsync(obj);
        }
        //---------------------- Short Close Order Details : end ------------------------//

        //---------------------- Short Close Order For Service Item Details : start ------------------------//
        public async Task<int> ShortCloseOrderServiceItem(CustomerOrderRegisterRequestContext obj)
        {
            return await _CustomerOrderRegisterDataProvider.ShortCloseOrderServiceItemAsync(obj);
        }
        //---------------------- Short Close Order For Service Item Details : end ------------------------//

        //---------------------- Short Close Order For Set Item Details : start ------------------------//
        public async Task<int> ShortCloseOrderSetItem(CustomerOrderRegisterRequestContext obj)
        {
            return await _CustomerOrderRegisterDataProvider.ShortCloseOrderSetItemAsync(obj);
        }
        //---------------------- Short Close Order For Set Item Details : end ------------------------//

        #endregion
    }
}
