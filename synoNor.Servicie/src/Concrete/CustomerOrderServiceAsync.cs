/*
 * Runs customer order operations by handing each call to a data provider and turning DataTable
 * results into lists of dynamic rows. Most methods make a single provider call. GetEntryNo first
 * works out a financial year month and then builds an entry number request.
 * SendCustomerOrderDataToNodeze loads order rows, posts them as JSON to a configured endpoint, and
 * writes transfer status 1 back for the rows it sent, but only after a reply that reports success.
 * Calls share no state beyond the injected providers.
 */
using AutoMapper;
using DAL;
using DAL.Models.Request;
using synoNor.Common.Helper;
using synoNor.Common.Models;
using synoNor.Common.Models.Request;
using synoNor.Servicie.Interface;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using System.Net.Http;
using System.Net;
using Newtonsoft.Json;
using System.Linq;
using static synoNor.Common.Helper.GlobleFunctionsHelper;

namespace synoNor.Servicie.Concrete
{
    public class CustomerOrderServiceAsync : ServiceBase, ICustomerOrderServiceAsync
    {
        private CustomerOrderDataProvider _CustomerOrderDataProvider;
        private MeltingDataProvider _MeltingDataProvider;
        private CommonDataProvider _CommonDataProvider;
        private OrderDataProvider _OrderDataProvider;
        public CustomerOrderServiceAsync(
             IMapper mapper,
             CustomerOrderDataProvider customerOrderDataProvider,
             MeltingDataProvider meltingDataProvider,
             CommonDataProvider commonDataProvider,
            OrderDataProvider orderDataProvider
            ) : base(mapper)
        {
            _CustomerOrderDataProvider = customerOrderDataProvider;
            _MeltingDataProvider = meltingDataProvider;
            _CommonDataProvider = commonDataProvider;
            _OrderDataProvider = orderDataProvider;
        }

        /// <summary>
        /// Awaits the provider's order table and converts each row into a dynamic entry;
        /// Task.FromResult only wraps the list that has already been built.
        /// </summary>
        public async Task<IEnumerable<object>> GetCustomerOrderData(DAL.Models.Request.CustomerOrderRequestContext obj)
        {
            DataTable dt = await _CustomerOrderDataProvider.GetCustomerOrderData(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }


        /// <summary>
        /// Passes the request straight to the provider and returns its int unchanged;
        /// SendCustomerOrderDataToNodeze calls the same provider method to mark transferred orders.
        /// </summary>
        public async Task<int> OrderTransferStatusUpdate(DAL.Models.Request.CustomerOrderRequestContext obj)
        {
            return await _CustomerOrderDataProvider.OrderTransferStatusUpdate(obj);

        }

        /// <summary>
        /// Insert and update hand the request directly to the customer order provider; nothing is
        /// validated here.
        /// </summary>
        public async Task<int> InsertOrderMasterAsync(DAL.Models.Request.OrderMasterRequestContext obj)
        {
            return await _CustomerOrderDataProvider.InsertOrderMasterAsync(obj);
        }
        public async Task<int> UpdateOrderMasterAsync(DAL.Models.Request.OrderMasterRequestContext obj)
        {

            return await _CustomerOrderDataProvider.UpdateOrderMasterAsync(obj);
        }

        /// <summary>
        /// Builds the next Customer Order entry number for an entity and series. If the financial
        /// year month table has rows, the month comes from the first cell of its first row;
        /// otherwise the caller's Month is kept, and a 0 becomes 1. For example, a first cell of
        /// "4" gives Month 4, while an empty table with obj.Month 0 gives Month 1.
        /// </summary>
        public async Task<IEnumerable<object>> GetEntryNo(MeltingEntryWeb obj)
        {
            try
            {
                var dt_Month = await _MeltingDataProvider.GetFinancialYearMonth(obj.EntityId);

                if (dt_Month != null && dt_Month.Rows.Count > 0)
                {
                    // Convert.ToInt32 throws on a non-numeric cell, and the catch below rethrows
                    // the exception unchanged, so callers see the original error.
                    obj.Month = Convert.ToInt32(dt_Month.Rows[0][0].ToString());
                }

                if (obj.Month == 0)
                    obj.Month = 1;

                // Only Date, EntityId, Month and SeriesId change per call; module code "01",
                // PaddingZeros "5", no edit mode and no duplicate check stay fixed for this
                // module.
                DAL.Models.EntryNumber entryNumber = new DAL.Models.EntryNumber();
                entryNumber.Module = "Customer Order";
                entryNumber.ModuleCode = "01";
                entryNumber.PaddingZeros = "5";
                entryNumber.Date = obj.Date;
                entryNumber.DateOldForTC = System.DateTime.Now;
                entryNumber.EditMode = false;
                entryNumber.EditIdInt = 0;
                entryNumber.EditIdGuid = System.Guid.Empty;
                entryNumber.EditIdString = string.Empty;
                entryNumber.EntityId = obj.EntityId;
                entryNumber.Month = obj.Month;
                entryNumber.CheckDuplicate = false;
                entryNumber.SeriesId = obj.SeriesId;

                // The provider's table comes back as dynamic rows, so the caller receives whatever
                // columns the entry number query returns.
                DataTable dtEntryNo = await _CommonDataProvider.GetEntryNumber(entryNumber);
                var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dtEntryNo);
                return await Task.FromResult(response);

            }
            catch (Exception)
            {
                throw;
            }

        }

        public async Task<bool> CheckCastingDeletedAsync(OrderMasterRequestContext obj)
        {
            return await _CustomerOrderDataProvider.CheckCastingDeletedAsync(obj);
           
        }
        /// <summary>
        /// GetOrderDetail and GetOrderItemDetail call synchronous provider methods keyed only by
        /// CustomerOrderID, so the database work runs on the caller's thread before the completed
        /// task is returned.
        /// </summary>
        public async Task<IEnumerable<object>> GetOrderDetail(OrderMasterRequestContext obj)
        {
            DataTable dt =  _OrderDataProvider.GetOrderDetail(obj.CustomerOrderID);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);

        }
     
        public async Task<IEnumerable<object>> GetOrderItemDetail(OrderMasterRequestContext obj)
        {
            DataTable dt = _OrderDataProvider.GetOrderItemDetail(obj.CustomerOrderID);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response); 

        }

        /// <summary>
        /// Reports every outcome, exceptions included, as a string with a prefix: No pending,
        /// Failed, Warning, Success or Exception. Callers must read the string to learn whether
        /// orders were marked as transferred.
        /// </summary>
        public async Task<string> SendCustomerOrderDataToNodeze(CustomerOrderRequestContext obj)
        {
            try
            {

                // ServicePointManager.SecurityProtocol is static, so this sets TLS 1.2 for the
                // whole process, not just for this request.
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                DataTable dt = await _CustomerOrderDataProvider.GetCustomerOrderData(obj);

                // The same list becomes the JSON body and also supplies the OrderUniqueId values
                // marked later, so only rows that were actually sent get updated.
                var orderData = GlobleFunctionsHelper.ConvertDataTableWithoutHeaderToDynamicList(dt);
                // A null or empty list returns before any HTTP request is made.
                if (orderData == null || !orderData.Any()) return "No pending orders to transfer";


                // The key is read on every call; if it is missing the URL is null, PostAsync then
                // throws, and the method returns the Exception result.
                string nodezeApiUrl = System.Configuration.ConfigurationManager.AppSettings["NodezeApiUrl"];

                using (var httpClient = new HttpClient())
                {
                    // If the 120-second timeout is reached, it surfaces as an exception and is
                    // caught below.
                    httpClient.Timeout = TimeSpan.FromSeconds(120);
                    httpClient.DefaultRequestHeaders.Add("Authorization", "Basic <NODEZE_AUTH_TOKEN>");

                    var jsonContent = JsonConvert.SerializeObject(orderData);
                    var content = new StringContent(jsonContent, System.Text.Encoding.UTF8, "application/json");

                    HttpResponseMessage response = await httpClient.PostAsync(nodezeApiUrl, content);
                    var responseContent = await response.Content.ReadAsStringAsync();

                    if (!response.IsSuccessStatusCode)
                        return $"Failed: HTTP {(int)response.StatusCode}. Response: {responseContent}";

                    // Success is decided by an exact substring match on the raw body. A reply
                    // written as "success": true with a space, or with different casing, is
                    // treated as a warning and no status is written.
                    if (!responseContent.Contains("\"success\":true"))
                        return $"Warning: Data sent but Nodeze returned: {responseContent}";

                    var orderTransferList = new List<OrderTransferDetails>();
                    // Rows that are not dictionaries, have no OrderUniqueId, or hold a value that
                    // is not a Guid are skipped without notice. For example, three rows where one
                    // holds "abc" produce two entries with Status 1.
                    foreach (var order in orderData)
                    {
                        var orderDict = order as IDictionary<string, object>;
                        if (orderDict != null && orderDict.ContainsKey("OrderUniqueId"))
                        {
                            Guid orderUniqueId;
                            if (Guid.TryParse(orderDict["OrderUniqueId"].ToString(), out orderUniqueId))
                            {
                                orderTransferList.Add(new OrderTransferDetails
                                {
                                    OrderUniqueId = orderUniqueId,
                                    Status = 1
                                });
                            }
                        }
                    }

                    if (orderTransferList.Count > 0)
                    {
                        // The update request carries only CompanyCode and the transfer list; no
                        // other field of the incoming request is passed on.
                        var updateRequest = new CustomerOrderRequestContext
                        {
                            CompanyCode = obj.CompanyCode,
                            OrderTransferDetails = orderTransferList
                        };
                        // The provider's return value is not checked, so the Success message
                        // counts list entries, not rows updated. If this call throws, the result
                        // is the Exception string even though the post has already succeeded.
                        await _CustomerOrderDataProvider.OrderTransferStatusUpdate(updateRequest);
                        return $"Success: {orderTransferList.Count} orders transferred and marked. Response: {responseContent}";
                    }

                    return $"Warning: Data sent but no valid OrderUniqueId found. Response: {responseContent}";
                }
            }
            catch (Exception ex)
            {
                // Only the message is returned; the exception type and stack trace are dropped.
                return $"Exception: {ex.Message}";
            }
        }

    }
}
