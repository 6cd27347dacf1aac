/*
 * Serves customer return register lookups through two data providers. Most methods forward the
 * request context whole to the customer return provider and await it. The two heat methods instead
 * pull four fields from the context and call the production provider directly. Table results go
 * through the shared DataTable conversion helper and are returned as a sequence of objects, while
 * integer and string results pass back unchanged. The class holds only the two provider
 * references, so method order does not matter.
 */
using AutoMapper;
using DAL;
using DAL.Models.Request;
using synoNor.Common.Helper;
using synoNor.Repository;
using synoNor.Servicie.Interface;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

namespace synoNor.Servicie.Concrete
{
    public class CustomerReturnRegisterServiceAsync : ServiceBase, ICustomerReturnRegisterServiceAsync
    {
        /// <summary>
        /// Handles every call except the heat-number and heat-code lookups.
        /// </summary>
        private CustomerReturnRegisterDataProvider _CustomerReturnRegisterDataProvider;
        /// <summary>
        /// Used only by the two heat methods at the end of the class.
        /// </summary>
        private ProductionDataProvider _ProductionDataProvider;

        /// <summary>
        /// Neither provider is null-checked. A missing one fails only when a method that uses it is
        /// called.
        /// </summary>
        public CustomerReturnRegisterServiceAsync(IMapper mapper, CustomerReturnRegisterDataProvider customerReturnRegisterDataProvider, ProductionDataProvider productionDataProvider)
            : base(mapper)
        {
            _CustomerReturnRegisterDataProvider = customerReturnRegisterDataProvider;
            _ProductionDataProvider = productionDataProvider;
        }
        public async Task<IEnumerable<Object>> GetCastingCodeCusreturn(CustomerReturnRegisterRequestContext obj)
        {
            DataTable dt = await _CustomerReturnRegisterDataProvider.GetCastingCode_Cusreturn(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<Object>> GetCastingNameCusreturn(CustomerReturnRegisterRequestContext obj)
        {
            DataTable dt = await _CustomerReturnRegisterDataProvider.GetCastingName_Cusreturn(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<Object>> GetCusreturnno(CustomerReturnRegisterRequestContext obj)
        {
            DataTable dt = await _CustomerReturnRegisterDataProvider.GetCusreturnno(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<Object>> SearchingAllRecords(CustomerReturnRegisterRequestContext obj)
        {
            DataTable dt = await _CustomerReturnRegisterDataProvider.SearchingAllRecords(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Returns the provider's integer as is, with no conversion step.
        /// </summary>
        public async Task<int> GetTotalRecords(CustomerReturnRegisterRequestContext obj)
        {
            return  await _CustomerReturnRegisterDataProvider.GetTotalRecords(obj);
        }

        public async Task<IEnumerable<Object>> CheckInwardtakenForcusreturn(CustomerReturnRegisterRequestContext obj)
        {
            DataTable dt = await _CustomerReturnRegisterDataProvider.CheckInwardtakenForcusreturn(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<int> CheckForMakeInvoice(CustomerReturnRegisterRequestContext obj)
        {
            return await _CustomerReturnRegisterDataProvider.CheckForMakeInvoice(obj);
        }

        public async Task<IEnumerable<Object>> GetingCustomerReturnEntry(CustomerReturnRegisterRequestContext obj)
        {
            DataTable dt = await _CustomerReturnRegisterDataProvider.GetingCustomerReturnEntry(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Passes back the string the provider resolves without change, so a null from the provider
        /// reaches the caller as null.
        /// </summary>
        public async Task<string> GetDynamicRdlcName(CustomerReturnRegisterRequestContext obj)
        {
            return await _CustomerReturnRegisterDataProvider.GetDynamicRdlcName(obj);
        }

        public async Task<IEnumerable<Object>> DownloadAllRecords(CustomerReturnRegisterRequestContext obj)
        {
            DataTable dt = await _CustomerReturnRegisterDataProvider.DownloadAllRecords(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<Object>> GetHeatNoCustomerReturnRegister(CustomerReturnRegisterRequestContext obj)
        {
            // This call is synchronous: the provider returns a DataTable directly, so the method
            // blocks until the query ends. Its only await is on the already completed
            // Task.FromResult. EntityId, DateFrom, DateTo and CastingID are read from obj here, so
            // a null context throws NullReferenceException before any query runs.
            DataTable dt = _ProductionDataProvider.GetHeatNo_CustomerReturn_Register(obj.EntityId, obj.DateFrom, obj.DateTo, obj.CastingID);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<Object>> GetHeatCodeCustomerReturnRegister(CustomerReturnRegisterRequestContext obj)
        {
            // Same synchronous path as the heat-number lookup. The same four context fields are
            // passed in the same order to a separate production provider method.
            DataTable dt = _ProductionDataProvider.GetHeatCode_CustomerReturn_Register(obj.EntityId, obj.DateFrom, obj.DateTo, obj.CastingID);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
    }
}
