/*
 * Serves material forwarding note register queries. Two list methods pass a
 * MaterialForwadingNoteRegisterRequestContext to MaterialForwadingNoteRegisterDataProvider and
 * return the result converted by GlobleFunctionsHelper.ConvertDataTableToDynamicList.
 * GetTotalRecords returns the provider's int directly. The provider, set in the constructor, is
 * the only shared state.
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
    public class MaterialForwadingNoteRegisterServiceAsync : ServiceBase, IMaterialForwadingNoteRegisterServiceAsync
    {
        private MaterialForwadingNoteRegisterDataProvider _MaterialForwadingNoteRegisterDataProvider;
        public MaterialForwadingNoteRegisterServiceAsync(IMapper mapper, MaterialForwadingNoteRegisterDataProvider MaterialForwadingNoteRegisterDataProvider)
            : base(mapper)
        {
            _MaterialForwadingNoteRegisterDataProvider = MaterialForwadingNoteRegisterDataProvider;
         }

        public async Task<IEnumerable<object>> GetItemCodeItemNameMaterialIssue(MaterialForwadingNoteRegisterRequestContext obj)
        {
            var dt = await _MaterialForwadingNoteRegisterDataProvider.GetItemCodeItemNameMaterialIssue(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetAllDataMaterialIssue(MaterialForwadingNoteRegisterRequestContext obj)
        {
            var dt = await _MaterialForwadingNoteRegisterDataProvider.GetAllDataMaterialIssue(obj);

            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }


        /// <summary>
        /// No conversion step here. The int from the provider is passed back unchanged, taking the
        /// same request type that the list queries receive.
        /// </summary>
        public async Task<int> GetTotalRecords(MaterialForwadingNoteRegisterRequestContext obj)
        {
            return await _MaterialForwadingNoteRegisterDataProvider.GetTotalRecords(obj);
        }
    }
}
