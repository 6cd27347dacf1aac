/*
 * Serves the core material consumption register. Each query method awaits the matching call on the
 * injected data provider with the caller's request context. It then turns the returned table into
 * a list of dynamic row objects through GlobleFunctionsHelper and hands that list back. The record
 * count comes straight from the provider.
 */
using AutoMapper;
using DAL;
using DAL.Models.Request;
using synoNor.Common.Helper;
using synoNor.Servicie.Interface;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using synoNor.Common.Models;
using System.Collections;
using DAL.Models;

namespace synoNor.Servicie.Concrete
{
    public class CoreMaterialConsumptionRegisterServiceAsync : ServiceBase, ICoreMaterialConsumptionRegisterServiceAsync
    {
        /// <summary>
        /// Set once in the constructor and shared by every method; no method replaces it, so all
        /// queries go through the same provider instance.
        /// </summary>
        private CoreMaterialConsumptionRegisterDataProvider _CoreMaterialConsumptionRegisterDataProvider;
        public CoreMaterialConsumptionRegisterServiceAsync(IMapper mapper, CoreMaterialConsumptionRegisterDataProvider coreMaterialConsumptionRegisterDataProvider)
           : base(mapper)
        {
            _CoreMaterialConsumptionRegisterDataProvider = coreMaterialConsumptionRegisterDataProvider;
        }

        public async Task<IEnumerable<object>> GetItemNameItemCode(CoreMaterialConsumptionRequestContext obj)
        {
            var dt = await _CoreMaterialConsumptionRegisterDataProvider.GetItemNameItemCode(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            // Task.FromResult wraps the already built list, so awaiting it completes at once; the
            // only real waiting in the method is the provider call above.
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GethPatternCode(CoreMaterialConsumptionRequestContext obj)
        {
            var dt = await _CoreMaterialConsumptionRegisterDataProvider.GethPatternCode(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetCoreConsumptionData(CoreMaterialConsumptionRequestContext obj)
        {
            var dt = await _CoreMaterialConsumptionRegisterDataProvider.GetCoreConsumptionData(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Returns the provider's integer unchanged, with no conversion step, unlike the
        /// row-returning methods around it.
        /// </summary>
        public async Task<int> GetTotalRecords(CoreMaterialConsumptionRequestContext obj)
        {
            return await _CoreMaterialConsumptionRegisterDataProvider.GetTotalRecords(obj);
        }

        public async Task<IEnumerable<object>> GetCoreConsumptionDownloadData(CoreMaterialConsumptionRequestContext obj)
        {
            // Takes the same request context type as GetCoreConsumptionData but uses a separate
            // provider call; its rows go through the same table-to-dynamic-list conversion.
            var dt = await _CoreMaterialConsumptionRegisterDataProvider.GetCoreConsumptionDownloadData(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
    }
}
