/*
 * Declares an asynchronous contract in which every member returns a Task, so callers await either
 * typed row sets, dynamic rows, string-keyed dictionaries or a single CommonResponse. Filters
 * arrive either as request objects from synoNor.Common.Models.Request or as DAL.Models contexts,
 * and several members share one request type. No state or call order is expressed here, so each
 * member can be called on its own.
 */
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.Db.Entities;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IPurchaseItemServiceAsync
    {
        Task<IEnumerable<SetPurchaseItemDetail>> GetPurchaseItemList(GetPurchaseItemDetail getpurchaseitemdetail);
        Task<IEnumerable<SetPurchaseItemDetail>> GetPurchaseItemCodeList(GetPurchaseItemDetail getpurchaseitemdetail);
        /// <summary>
        /// Takes only the entity id, while the two members above take the full
        /// GetPurchaseItemDetail object, which they share with GetItemType, GetItemGroup and
        /// GetItemSubGroup.
        /// </summary>
        Task<IEnumerable<SetPurchaseItemDetail>> GetAllPurchaseItemList(long EntityID);
        /// <summary>
        /// Overloaded with the parameterless GetPurchaseItems below, and the two differ in element
        /// type (SetPurchaseItem here, SetPurchaseItems there), so passing an entity id or not
        /// decides the result shape.
        /// </summary>
        Task<IEnumerable<SetPurchaseItem>> GetPurchaseItems(long EntityID);
        /// <summary>
        /// Overloaded with the DAL.Models.ItemRequestContext version further down, so the argument
        /// type alone decides whether the caller gets typed SetPurchaseItemDetail rows or dynamic
        /// rows.
        /// </summary>
        Task<IEnumerable<SetPurchaseItemDetail>> GetPurchaseItemNames(GetAvgPurchaseRateItemName getAvgPurchaseRateItemName);
        Task<CommonResponse> InsertPurchaseItems(RequestPurchaseDetail purchaseDetail);
     
        Task<IEnumerable<SetItemType>> GetItemType(GetPurchaseItemDetail getPurchaseItemDetail);

    
        Task<IEnumerable<SetItemGroup>> GetItemGroup(GetPurchaseItemDetail getpurchaseitemdetail);

  
        Task<IEnumerable<SetItemSubGroup>> GetItemSubGroup(GetPurchaseItemDetail getpurchaseitemdetail);
        Task<IEnumerable<SetPurchaseItems>> GetPurchaseItems();
        /// <summary>
        /// supplierId is nullable, so null is a legal argument; entityId is an int here, unlike the
        /// long EntityID elsewhere in this interface, so a long id needs an explicit cast.
        /// </summary>
        Task<IEnumerable<SetPurchasePriceTrendChart>> GetPurchasePriceTrendChart(DateTime fromDate, DateTime toDate, Guid purchaseItemId, int TimeType, Guid? supplierId, int entityId);
     

        /// <summary>
        /// Rows come back as Dictionary&lt;string, object&gt;, so values need a cast after lookup,
        /// whereas the two chart members below hand back dynamic values.
        /// </summary>
        Task<IEnumerable<Dictionary<string, object>>> GetPendingInvoiceReport(GetPendingInvoice getPendingInvoice);
 
 
        Task<IEnumerable<SetPONo>> GetPONo(GetPONo getPONo);
        Task<IEnumerable<Dictionary<string, dynamic>>> GetPurchaseAmountTrendMoMChart(GetProductionVsRejectionTrendDrillThroughData obj);
        Task<IEnumerable<Dictionary<string, dynamic>>> GetPurchaseAmountTrendChartDrillThrough(GetPurchaseAmountTrendChartDrillThrough obj);


        Task<IEnumerable<dynamic>> GetRateContractBOMItems(DAL.Models.PODetailsRequestContext obj);
      
        Task<IEnumerable<dynamic>> GetPurchaseItemNames(DAL.Models.ItemRequestContext obj);
      
        Task<IEnumerable<dynamic>> GetPurchaseItemsPriceTrend(DAL.Models.ItemRequestContext obj);
      
        Task<IEnumerable<dynamic>> GetPurchaseItemsPriceTrendSupplier(DAL.Models.ItemRequestContext obj);
    }
}
