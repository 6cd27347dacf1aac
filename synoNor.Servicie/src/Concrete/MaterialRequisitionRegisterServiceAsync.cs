/*
 * Serves material requisition register queries over indents. Four methods pass a
 * MaterialRequisitionRegisterRequestContext to MaterialRequisitionRegisterDataProvider and return
 * the awaited result after GlobleFunctionsHelper.ConvertDataTableToDynamicList. GetTotalRecords
 * and ShortCloseIndent instead return the provider's int unchanged. The provider is injected once
 * and shared by every method, and the class keeps no other state.
 */
using AutoMapper;
using DAL;
using synoNor.Common.Extension;
using synoNor.Common.Helper;
using synoNor.Servicie.Interface;
using System.Collections.Generic;
using System;
using System.Threading.Tasks;
using synoNor.Db;
using DAL.Models.Request;
using DAL.Models;

namespace synoNor.Servicie.Concrete
{
    public class MaterialRequisitionRegisterServiceAsync : ServiceBase, IMaterialRequisitionRegisterServiceAsync
    {
        private MaterialRequisitionRegisterDataProvider _MaterialRequisitionRegisterDataProvider;
        public MaterialRequisitionRegisterServiceAsync(IMapper mapper, MaterialRequisitionRegisterDataProvider materialRequisitionRegisterDataProvider)           
            : base(mapper)
        {
            _MaterialRequisitionRegisterDataProvider = materialRequisitionRegisterDataProvider;
        }

        /// <summary>
        /// obj goes to the provider untouched, so any paging or filtering of indent rows is decided
        /// by the provider query.
        /// </summary>
        public async Task<IEnumerable<object>> GetIndentData(MaterialRequisitionRegisterRequestContext obj)
        {
            var dt = await _MaterialRequisitionRegisterDataProvider.GetIndentData(obj);

            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Returns the provider's int as is, with no conversion helper applied.
        /// </summary>
        public async Task<int> GetTotalRecords(MaterialRequisitionRegisterRequestContext obj)
        {
            return await _MaterialRequisitionRegisterDataProvider.GetTotalRecords(obj);
        }

        /// <summary>
        /// At this layer it differs from GetIndentData only in the provider method it calls. Both
        /// results are converted the same way.
        /// </summary>
        public async Task<IEnumerable<object>> GetIndentDataForDownload(MaterialRequisitionRegisterRequestContext obj)
        {
            var dt = await _MaterialRequisitionRegisterDataProvider.GetIndentDataForDownload(obj);

            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetIndentCode(MaterialRequisitionRegisterRequestContext obj)
        {
            var dt = await _MaterialRequisitionRegisterDataProvider.GetIndentCode(obj);

            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetRequiredBy(MaterialRequisitionRegisterRequestContext obj)
        {
            var dt = await _MaterialRequisitionRegisterDataProvider.GetRequiredBy(obj);

            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// The int comes straight from the provider, and this layer neither checks nor interprets
        /// it. Its meaning is defined by ShortCloseIndent in the provider.
        /// </summary>
        public async Task<int> ShortCloseIndent(MaterialRequisitionRegisterRequestContext obj)
        {
           return await _MaterialRequisitionRegisterDataProvider.ShortCloseIndent(obj);
        }
    }
}
