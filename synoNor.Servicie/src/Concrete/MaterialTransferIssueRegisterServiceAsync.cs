/*
 * Serves material issue register data through the injected
 * MaterialTransferIssueRegisterDataProvider. Most methods take a
 * MaterialTransferIssueRegisterRequestContext and forward it untouched. GetItemNameItemCodeDetails
 * takes an ItemRequestContext instead, and GetDepartment takes no argument. Every row-returning
 * method awaits the provider and converts the result with
 * GlobleFunctionsHelper.ConvertDataTableToDynamicList into a list of string-keyed dictionaries,
 * exposed as IEnumerable<object>. GetTotalRecords returns the provider's integer as is. The
 * methods share only the provider field, so they can be called in any order.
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
	public class MaterialTransferIssueRegisterServiceAsync : ServiceBase, IMaterialTransferIssueRegisterServiceAsync
	{
		/// <summary>
		/// Set once by the constructor and read by every method in the region below.
		/// </summary>
		private DAL.MaterialTransferIssueRegisterDataProvider _MaterialTransferIssueRegisterDataProvider;
		public MaterialTransferIssueRegisterServiceAsync(IMapper mapper, DAL.MaterialTransferIssueRegisterDataProvider materialTransferIssueRegisterDataProvider) : base(mapper)
		{
			_MaterialTransferIssueRegisterDataProvider = materialTransferIssueRegisterDataProvider;
		}

		#region "Material Issue"
		/// <summary>
		/// Like every list method here: await the provider, convert its result, then rewrap the
		/// already-built list with Task.FromResult.
		/// </summary>
		public async Task<IEnumerable<object>> GetSeries(DAL.Models.Request.MaterialTransferIssueRegisterRequestContext obj)
		{
			var dt = await _MaterialTransferIssueRegisterDataProvider.GetSeries(obj);
			// The list holds Dictionary<string, object> entries; callers receive them typed as
			// object and must cast to read values by key.
			List<Dictionary<string, object>> response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
			return await Task.FromResult(response);
		}
		/// <summary>
		/// Supplies purchase item group rows for the request and returns them in the
		/// dictionary-list shape.
		/// </summary>
		public async Task<IEnumerable<object>> GetPurchaseItemGroupDetails(DAL.Models.Request.MaterialTransferIssueRegisterRequestContext obj)
		{
			var dt = await _MaterialTransferIssueRegisterDataProvider.GetPurchaseItemGroupDetails(obj);
			List<Dictionary<string, object>> response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
			return await Task.FromResult(response);
		}
		/// <summary>
		/// Item category lookup; it uses the same request type and conversion as the group lookup.
		/// </summary>
		public async Task<IEnumerable<object>> GetPurchaseItemCategoryDetails(DAL.Models.Request.MaterialTransferIssueRegisterRequestContext obj)
		{
			var dt = await _MaterialTransferIssueRegisterDataProvider.GetPurchaseItemCategoryDetails(obj);
			List<Dictionary<string, object>> response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
			return await Task.FromResult(response);
		}
		/// <summary>
		/// Item type lookup; the request is passed on unchanged.
		/// </summary>
		public async Task<IEnumerable<object>> GetPurchaseItemTypeDetails(DAL.Models.Request.MaterialTransferIssueRegisterRequestContext obj)
		{
			var dt = await _MaterialTransferIssueRegisterDataProvider.GetPurchaseItemTypeDetails(obj);
			List<Dictionary<string, object>> response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
			return await Task.FromResult(response);
		}
		/// <summary>
		/// Returns employee rows from the provider for the given request.
		/// </summary>
		public async Task<IEnumerable<object>> GetEmployeeRecord(DAL.Models.Request.MaterialTransferIssueRegisterRequestContext obj)
		{
			var dt = await _MaterialTransferIssueRegisterDataProvider.GetEmployeeRecord(obj);
			List<Dictionary<string, object>> response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
			return await Task.FromResult(response);
		}
		/// <summary>
		/// Unlike its neighbours, this takes DAL.Models.ItemRequestContext. A caller holding a
		/// register request context must build a separate item request to use it.
		/// </summary>
		public async Task<IEnumerable<object>> GetItemNameItemCodeDetails(DAL.Models.ItemRequestContext obj)
		{
			var dt = await _MaterialTransferIssueRegisterDataProvider.GetItemNameItemCodeDetails(obj);
			List<Dictionary<string, object>> response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
			return await Task.FromResult(response);
		}

		/// <summary>
		/// Takes no request, so the provider returns the same department query on every call; only
		/// the conversion step runs here.
		/// </summary>
		public async Task<IEnumerable<object>> GetDepartment()
		{
			var dt = await _MaterialTransferIssueRegisterDataProvider.GetDepartment();
			List<Dictionary<string, object>> response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
			return await Task.FromResult(response);
		}

		/// <summary>
		/// Issue number lookup for the request, converted like the other lists.
		/// </summary>
		public async Task<IEnumerable<object>> GetMaterialIssueno(DAL.Models.Request.MaterialTransferIssueRegisterRequestContext obj)
		{
			var dt = await _MaterialTransferIssueRegisterDataProvider.GetMaterialIssueno(obj);
			List<Dictionary<string, object>> response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
			return await Task.FromResult(response);
		}
		/// <summary>
		/// Fetches the register rows that GetTotalRecords counts for the same request type.
		/// </summary>
		public async Task<IEnumerable<object>> GetAllRecord(DAL.Models.Request.MaterialTransferIssueRegisterRequestContext obj)
		{
			var dt = await _MaterialTransferIssueRegisterDataProvider.GetAllRecord(obj);
			List<Dictionary<string, object>> response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
			return await Task.FromResult(response);
		}

		/// <summary>
		/// Returns the provider's integer directly; no conversion is applied, and the request is
		/// not altered.
		/// </summary>
		public async Task<int> GetTotalRecords(DAL.Models.Request.MaterialTransferIssueRegisterRequestContext obj)
		{
			var dt = await _MaterialTransferIssueRegisterDataProvider.GetTotalRecords(obj);
			return await Task.FromResult(dt);
		}

		/// <summary>
		/// Report rows from the provider, returned in the same dictionary-list shape as the
		/// register rows.
		/// </summary>
		public async Task<IEnumerable<object>> MaterialIssueRegisterReport(DAL.Models.Request.MaterialTransferIssueRegisterRequestContext obj)
		{
			var dt = await _MaterialTransferIssueRegisterDataProvider.MaterialIssueRegisterReport(obj);
			List<Dictionary<string, object>> response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
			return await Task.FromResult(response);
		}

		/// <summary>
		/// Heat-wise and batch-wise issue consumption rows, passed through the common conversion.
		/// </summary>
		public async Task<IEnumerable<object>> GetHeatWiseBatchWIseIssueConsumption(DAL.Models.Request.MaterialTransferIssueRegisterRequestContext obj)
		{
			var dt = await _MaterialTransferIssueRegisterDataProvider.GetHeatWiseBatchWIseIssueConsumption(obj);
			List<Dictionary<string, object>> response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
			return await Task.FromResult(response);
		}

		/// <summary>
		/// Department-wise report rows; the request is forwarded as received.
		/// </summary>
		public async Task<IEnumerable<object>> DepartmentWiseMaterialIssueReport(DAL.Models.Request.MaterialTransferIssueRegisterRequestContext obj)
		{
			var dt = await _MaterialTransferIssueRegisterDataProvider.DepartmentWiseMaterialIssueReport(obj);
			List<Dictionary<string, object>> response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
			return await Task.FromResult(response);
		}

		/// <summary>
		/// Looks up a single issue's rows by the request's identifying fields. The result is still
		/// a list, so an unmatched request yields whatever the helper makes of an empty result
		/// rather than null.
		/// </summary>
		public async Task<IEnumerable<object>> GetMaterialIssueById(DAL.Models.Request.MaterialTransferIssueRegisterRequestContext obj)
		{
			var dt = await _MaterialTransferIssueRegisterDataProvider.GetMaterialIssueById(obj);
			List<Dictionary<string, object>> response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
			return await Task.FromResult(response);
		}


		#endregion
	}
}
