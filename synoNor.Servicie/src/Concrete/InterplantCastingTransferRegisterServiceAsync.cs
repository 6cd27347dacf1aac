/*
 * Exposes interplant casting transfer register queries backed by SalesDataProvider dispatch
 * methods. Each method unpacks fields from the InterplantCastingTransferRegisterRequestContext and
 * passes them positionally to a synchronous provider call. Table results are converted by
 * GlobleFunctionsHelper.ConvertDataTableToDynamicList into a list of dictionaries, and
 * Task.FromResult wraps the finished value. The constructor stores only the sales provider, which
 * every method uses.
 */
using AutoMapper;
using DAL;
using DAL.DataProviders.ProductionModule;
using DAL.Models.Request;
using synoNor.Common.Helper;
using synoNor.Servicie.Interface;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web;

namespace synoNor.Servicie.Concrete
{
    public class InterplantCastingTransferRegisterServiceAsync : ServiceBase, IInterplantCastingTransferRegisterServiceAsync
    {
        /// <summary>
        /// The one provider reference kept by this class; every query method reads it.
        /// </summary>
        private SalesDataProvider _salesDataProvider;
        public InterplantCastingTransferRegisterServiceAsync(
            IMapper mapper,
            SalesDataProvider salesDataProvider,
            TransferToMachineShopDepartmentDataProvider transferToMachineShopDepartmentDataProvider) : base(mapper)
        {
            _salesDataProvider = salesDataProvider;
        }

        public async Task<IEnumerable<object>> GetDispatchRecords(InterplantCastingTransferRegisterRequestContext obj)
        {
         // Paging is driven by InitialLoad, PageNumber and PageSize, while FromPlant, ToPlant,
         // heatid and HeatCode add the interplant filters; arguments are positional, so their
         // order must match the provider's parameters.
         var dt = _salesDataProvider.GetDispatchRecords(obj.InitialLoad, obj.PageNumber, obj.PageSize, obj.CustomerId, obj.CastingId,
         obj.DispatchId, obj.ChallanNo, obj.CastingName, obj.SeriesId, obj.DateFrom, obj.DateTo, obj.IsExport,
         obj.IsCustomerCode, obj.EntityId, obj.PlantIdString, obj.PageName, obj.IsCancel, obj.CondOfSupply, obj.PurchaseItemId, obj.ItemName, obj.IsProforma ,obj.FromPlant,obj.ToPlant,obj.heatid,obj.HeatCode);

            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        public async Task<int> GetTotalRecordsCount(InterplantCastingTransferRegisterRequestContext obj)
        {
            // Receives the same filter fields as GetDispatchRecords, in the same order, but
            // without InitialLoad, PageNumber, PageSize and IsCustomerCode; the count is returned
            // directly with no await.
            var dt = _salesDataProvider.GetDispatchTotalRecordsCount(obj.CustomerId, obj.CastingId, obj.DispatchId, obj.ChallanNo, obj.CastingName, obj.SeriesId, obj.DateFrom, obj.DateTo, obj.IsExport, obj.EntityId, obj.PlantIdString, obj.PageName, obj.IsCancel, obj.CondOfSupply, obj.PurchaseItemId, obj.ItemName, obj.IsProforma, obj.FromPlant, obj.ToPlant, obj.heatid, obj.HeatCode);

            return dt;
        }

        public async Task<IEnumerable<object>> GetDispatchItemDetails(InterplantCastingTransferRegisterRequestContext obj)
        {
            // Item details are looked up by dispatch, entity and process IDs only, not by the list
            // filters.
            var dt = _salesDataProvider.GetDispatchItemDetails(obj.DispatchId, obj.EntityId, obj.ProcesId);

            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> DispatchDownloadReport(InterplantCastingTransferRegisterRequestContext obj)
        {
            // The download uses its own smaller filter set, including Type, which the paged list
            // query does not receive.
            var dt = _salesDataProvider.DispatchDownloadReport(obj.DispatchId, obj.EntityId, obj.SeriesId, obj.CastingId, obj.CastingName, obj.DateFrom, obj.DateTo, obj.Type, obj.FromPlant, obj.ToPlant, obj.heatid, obj.HeatCode);

            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetRejDispatchRecords(InterplantCastingTransferRegisterRequestContext obj)
        {
            // Only the entity and dispatch IDs select the rejected dispatch rows.
            var dt = _salesDataProvider.GetRejDispatchRecords(obj.EntityId, obj.DispatchId);

            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }
    }
}
