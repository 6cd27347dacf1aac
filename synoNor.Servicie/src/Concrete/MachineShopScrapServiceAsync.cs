/*
 * Supplies rows for a machine-shop scrap register. Charging items come from the scrap provider,
 * which is awaited with the whole request. Scrap register rows come from the purchase provider,
 * which is called synchronously with five request fields. Both results are converted into dynamic
 * row lists.
 */
using AutoMapper;
using DAL;
using DAL.Models.Request;
using synoNor.Common.Helper;
using synoNor.Servicie.Interface;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

namespace synoNor.Servicie.Concrete
{
    public class MachineShopScrapServiceAsync : ServiceBase, IMachineShopScrapAsync
    {
        private MachineShopScrapDataProvider _machineShopScrapDataProvider;
        private PurchaseDataProvider _purchaseDataProvider;
        public MachineShopScrapServiceAsync(IMapper mapper, MachineShopScrapDataProvider _machineShopScrapDataProvider,
            PurchaseDataProvider _PurchaseDataProvider) : base(mapper)
        {
            this._machineShopScrapDataProvider = _machineShopScrapDataProvider;
            // The constructor parameter is named _PurchaseDataProvider with a capital P, so it
            // does not shadow the field and no this. is needed.
            _purchaseDataProvider = _PurchaseDataProvider;
        }
        public async Task<IEnumerable<object>> GetChargingRRItem(MachineShopScrapRequestContext obj)
        {
            DataTable dt = await _machineShopScrapDataProvider.GetChargingRRItem(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetMachineScrapForRegister(MachineShopScrapRequestContext obj)
        {
            // Rows are filtered by entity, plant, item and the fromDate to toDate range; all other
            // request fields have no effect on the result.
            DataTable dt = _purchaseDataProvider.GetMachineScrapForRegister(obj.entityId, obj.plantID, obj.itemID,
                obj.fromDate, obj.toDate);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
    }
}
