/*
 * Serves the foundry return register by handing a GetFoundryReturnRequestContext straight to
 * FoundryReturnsRegisterDataProvider and shaping its answers. Row queries receive a table
 * synchronously, convert it with GlobleFunctionsHelper into dynamic row objects and return them in
 * a completed task. GetTotalRecordsFoundryReturn and the delete method instead await an integer
 * task from the provider and pass the value on unchanged. GetRRType is the only member that takes
 * no request. The class keeps no state beyond the provider reference set in the constructor.
 */
using AutoMapper;
using System.Collections.Generic;
using System.Threading.Tasks;
using synoNor.Servicie.Interface;
using System;
using synoNor.Common.Helper;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;


using DAL.Models.Request;
using DAL;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Data.SqlClient;
using System.Transactions;

namespace synoNor.Servicie.Concrete
{
    public class FoundryReturnMasterRegisterServiceAsync : ServiceBase, IFoundryReturnMasterRegisterServiceAsync
    {
        FoundryReturnsRegisterDataProvider _FoundryReturnsRegisterDataProvider;
        public FoundryReturnMasterRegisterServiceAsync(IMapper mapper,
              FoundryReturnsRegisterDataProvider foundryReturnsRegisterDataProvider) : base(mapper)
        {
            _FoundryReturnsRegisterDataProvider = foundryReturnsRegisterDataProvider;
        }
        public async Task<IEnumerable<object>> GetFoundryReturnMasterDetails(GetFoundryReturnRequestContext obj)
        {
            // The whole request object is handed on, so the provider alone decides how it filters
            // rows.
            var dt = _FoundryReturnsRegisterDataProvider.GetFoundryReturnMasterDetails(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<int> GetTotalRecordsFoundryReturn(GetFoundryReturnRequestContext obj)
        {
            // Unlike the row queries, the provider returns a task here, so the count is awaited
            // rather than wrapped. It takes the same request context as
            // GetFoundryReturnMasterDetails.
            return await _FoundryReturnsRegisterDataProvider.GetTotalRecordsFoundryReturn(obj);
        }
        public async Task<IEnumerable<object>> GetPurchaseMetalDetailsByPurchaseItemID(GetFoundryReturnRequestContext obj)
        {
            var dt = _FoundryReturnsRegisterDataProvider.GetPurchaseMetalDetailsByPurchaseItemID(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetItemNameItemCodeFoundryReturn(GetFoundryReturnRequestContext obj)
        {
            var dt = _FoundryReturnsRegisterDataProvider.GetItemNameItemCodeFoundryReturn(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetMetalMasterunblock(GetFoundryReturnRequestContext obj)
        {
            var dt = _FoundryReturnsRegisterDataProvider.GetMetalMasterunblock(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetRRType()
        {
            // This lookup takes no input, so its result does not depend on any request field.
            var dt = _FoundryReturnsRegisterDataProvider.GetRRType();
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<int> Delete_From_PurchaseItemMaster_Foundry_Return(GetFoundryReturnRequestContext obj)
        {
            // Whatever integer the provider's delete yields is returned as is, with no check or
            // conversion here, so callers must interpret the value themselves.
            return await _FoundryReturnsRegisterDataProvider.Delete_From_PurchaseItemMaster_Foundry_Return(obj);
        }
    }
}
