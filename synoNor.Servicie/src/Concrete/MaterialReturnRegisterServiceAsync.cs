/*
 * Serves material return register lookups through the injected MaterialReturnRegisterDataProvider.
 * Every method takes a MaterialReturnRegisterRequestContext, forwards it untouched, and awaits the
 * provider. Row results are turned by GlobleFunctionsHelper.ConvertDataTableToDynamicList into a
 * List<Dictionary<string, object>> and returned as IEnumerable<object>. GetTotalRecords instead
 * hands back the provider's integer directly. No call depends on another having run first, and the
 * class holds no state besides the provider reference.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using AutoMapper;
using DAL;
using DAL.Models;
using synoNor.Common;
using synoNor.Common.Helper;
using synoNor.Servicie.Interface;

namespace synoNor.Servicie.Concrete
{
	public class MaterialReturnRegisterServiceAsync : ServiceBase, IMaterialReturnRegisterServiceAsync
	{
		/// <summary>
		/// The only collaborator the methods use; it is set by the constructor and never replaced.
		/// </summary>
		private DAL.MaterialReturnRegisterDataProvider _MaterialReturnRegisterDataProvider;
		public MaterialReturnRegisterServiceAsync(IMapper mapper, DAL.MaterialReturnRegisterDataProvider materialReturnRegisterDataProvider) : base(mapper)
		{
			_MaterialReturnRegisterDataProvider = materialReturnRegisterDataProvider;
		}

		/// <summary>
		/// Returns the provider's item rows as dictionaries. With a row-free result, the shape of
		/// the returned list is whatever the helper produces.
		/// </summary>
		public async Task<IEnumerable<object>> GetItemData(DAL.Models.Request.MaterialReturnRegisterRequestContext obj)
		{
            var dt = await _MaterialReturnRegisterDataProvider.GetItemData(obj);
            List<Dictionary<string, object>> response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
		}
		/// <summary>
		/// Same pass-through and conversion as GetItemData; only the provider query differs.
		/// </summary>
		public async Task<IEnumerable<object>> StoreReturnGetIssueNo(DAL.Models.Request.MaterialReturnRegisterRequestContext obj)
        {
            var dt = await _MaterialReturnRegisterDataProvider.StoreReturnGetIssueNo(obj);
            List<Dictionary<string, object>> response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
		/// <summary>
		/// Fetches store return details for the request and converts them into the shared
		/// dictionary-list shape.
		/// </summary>
		public async Task<IEnumerable<object>> GetStoreReturnDetails(DAL.Models.Request.MaterialReturnRegisterRequestContext obj)
		{
            var dt = await _MaterialReturnRegisterDataProvider.GetStoreReturnDetails(obj);
            List<Dictionary<string, object>> response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
		}

		/// <summary>
		/// Passes the provider's integer through unchanged. The request is not modified before the
		/// call, so it reaches the provider exactly as received.
		/// </summary>
		public async Task<int> GetTotalRecords(DAL.Models.Request.MaterialReturnRegisterRequestContext obj)
		{
            var dt = await _MaterialReturnRegisterDataProvider.GetTotalRecords(obj);
            return await Task.FromResult(dt);
		}

		/// <summary>
		/// Download variant of the detail lookup, converted the same way as the other list methods.
		/// </summary>
		public async Task<IEnumerable<object>> GetStoreReturnDataForDownload(DAL.Models.Request.MaterialReturnRegisterRequestContext obj)
		{
            var dt = await _MaterialReturnRegisterDataProvider.GetStoreReturnDataForDownload(obj);
            List<Dictionary<string, object>> response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
		}
	}
}
