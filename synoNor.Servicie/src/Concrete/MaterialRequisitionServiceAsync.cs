/*
 * Lists, details and approval decisions for material requisitions are each delegated to the
 * material data provider, whose async methods are awaited with ConfigureAwait(false). The two
 * register queries take the same filter set and convert the resulting table into string-keyed
 * dictionaries. Item lists and approval calls return the provider's result directly.
 */
using AutoMapper;
using CommonUtilities;
using synoNor.Common.Extension;
using synoNor.Common.Helper;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Concrete
{
    public class MaterialRequisitionServiceAsync: ServiceBase, IMaterialRequisitionServiceAsync
    {
        private IGenericQueryServiceAsync _QueryService;
        private DAL.MaterialDataProvider _materialDataProvider;

        public MaterialRequisitionServiceAsync(IMapper mapper, IGenericQueryServiceAsync QueryService, DAL.MaterialDataProvider materialDataProvider) : base(mapper)
        {
            _QueryService = QueryService;
            _materialDataProvider = materialDataProvider;
        }

        public async Task<IEnumerable<object>> GetMaterialRequisitionRegisterList(GetMaterialRequisitionDetail getMatReqDtl)
        {

            // The paging values and every filter from the request are forwarded in this fixed
            // order; the desktop variant below passes the identical list to a different provider
            // method.
            System.Data.DataTable dt = await _materialDataProvider.GetMaterialRequisitionRegisterListAsync(getMatReqDtl.PageNumber, getMatReqDtl.PageSize, getMatReqDtl.DateFrom, getMatReqDtl.DateTo, getMatReqDtl.EmployeeId, getMatReqDtl.MR_Status, getMatReqDtl.PurchaseItemId, getMatReqDtl.EntityID, getMatReqDtl.PlantId, getMatReqDtl.MRA, getMatReqDtl.MRCode, getMatReqDtl.PurchaseItemGroupId, getMatReqDtl.PurchaseItemSubGroupId, getMatReqDtl.PurchaseItemTypeId).ConfigureAwait(false);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            // The list of dictionaries is returned as IEnumerable<object> through IEnumerable
            // covariance; Task.FromResult here only rewraps a value already in hand.
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetDesktopMaterialRequisitionRegisterList(GetMaterialRequisitionDetail getMatReqDtl)
        {

            System.Data.DataTable dt = await _materialDataProvider.GetDesktopMaterialRequisitionRegisterListAsync(getMatReqDtl.PageNumber, getMatReqDtl.PageSize, getMatReqDtl.DateFrom, getMatReqDtl.DateTo, getMatReqDtl.EmployeeId, getMatReqDtl.MR_Status, getMatReqDtl.PurchaseItemId, getMatReqDtl.EntityID, getMatReqDtl.PlantId, getMatReqDtl.MRA, getMatReqDtl.MRCode, getMatReqDtl.PurchaseItemGroupId, getMatReqDtl.PurchaseItemSubGroupId, getMatReqDtl.PurchaseItemTypeId).ConfigureAwait(false);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<SetMaterialRequisitionItemList>> GetMaterialRequisitionItemList(long mrId)
        {
            // The provider materializes SetMaterialRequisitionItemList itself, so no mapping or
            // table conversion happens here.
            return await _materialDataProvider.GetMaterialRequisitionItemListAsync<SetMaterialRequisitionItemList>(mrId).ConfigureAwait(false);          
        }

        public async Task<int> ApproveMaterialRequisition(long mrId, long userId)
        {
            // The provider's int is returned as is; approval and disapproval both pass the acting
            // userId, and disapproval also sends the reason.
            return await _materialDataProvider.ApproveMaterialRequisitionAsync(mrId, userId).ConfigureAwait(false);
        }

        public async Task<int> DisapproveMaterialRequisition(long mrId, long userId, string reason)
        {
            return await _materialDataProvider.DisapproveMaterialRequisitionAsync(mrId, userId, reason).ConfigureAwait(false);
        }
    }
}
