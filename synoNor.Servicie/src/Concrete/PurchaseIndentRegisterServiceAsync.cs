/*
 * Serves purchase indent register queries through the injected PurchaseIndentRegisterDataProvider.
 * Each method forwards a PurchaseIndentRegisterRequestContext and converts row results with
 * GlobleFunctionsHelper.ConvertDataTableToDynamicList into string-keyed dictionaries.
 * GetIndentData is the only method that changes its input first: it maps the textual indentstatus
 * onto boolean flags before querying. GetTotalRecords receives the request as the caller built it
 * and does none of that mapping. The class keeps no state beyond the provider reference.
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
	public class PurchaseIndentRegisterServiceAsync : ServiceBase, synoNor.Servicie.Interface.IPurchaseIndentRegisterServiceAsync
	{
		/// <summary>
		/// Assigned once in the constructor; every method queries through it.
		/// </summary>
		private DAL.PurchaseIndentRegisterDataProvider _PurchaseIndentRegisterDataProvider;
		public PurchaseIndentRegisterServiceAsync(IMapper mapper, DAL.PurchaseIndentRegisterDataProvider purchaseIndentRegisterDataProvider) : base(mapper)
		{
			_PurchaseIndentRegisterDataProvider = purchaseIndentRegisterDataProvider;
		}

		/// <summary>
		/// Returns combo-fill rows for the request without altering it.
		/// </summary>
		public async Task<IEnumerable<object>> IndentRegisterComboFill(DAL.Models.Request.PurchaseIndentRegisterRequestContext obj)
		{
            var dt = await _PurchaseIndentRegisterDataProvider.IndentRegisterComboFill(obj);
            List<Dictionary<string, object>> response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
		}
		/// <summary>
		/// Converts indentstatus into the IsDelivered, IsShortClose and IsALL flags the provider
		/// reads, then queries. The three checks are independent ifs, but the literals differ, so
		/// at most one matches. Any other status, or an empty or null one, leaves the flags as the
		/// caller set them.
		/// </summary>
		public async Task<IEnumerable<object>> GetIndentData(DAL.Models.Request.PurchaseIndentRegisterRequestContext obj)
		{
            // The comparison lowercases the status first, so "Pending" or "PENDING" also match.
            // Example: "Pending" becomes "pending", which sets IsDelivered=false and
            // IsShortClose=false and leaves IsALL unchanged.
            if(!obj.indentstatus.IsNullOrEmpty() && obj.indentstatus.ToLower() == "pending")
            {
                obj.IsDelivered = false;
                obj.IsShortClose = false;
            }
            // Matches only the literal "recieved" in any letter case; other spellings fall through
            // with the flags untouched. A match marks delivered and not short-closed.
            if (!obj.indentstatus.IsNullOrEmpty() && obj.indentstatus.ToLower() == "recieved")
            {
                obj.IsDelivered = true;
                obj.IsShortClose = false;
            }
            // Sets only IsALL; IsDelivered and IsShortClose keep whatever values the request
            // already carried.
            if (!obj.indentstatus.IsNullOrEmpty() && obj.indentstatus.ToLower() == "all")
            {
                obj.IsALL = true;
            }
            // The provider receives the request with the flags written above.
            var dt = await _PurchaseIndentRegisterDataProvider.GetIndentData(obj);
            List<Dictionary<string, object>> response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
		}

		/// <summary>
		/// Forwards the request as received; the status-to-flag mapping done in GetIndentData is
		/// not applied here.
		/// </summary>
		public async Task<int> GetTotalRecords(DAL.Models.Request.PurchaseIndentRegisterRequestContext obj)
		{
            var dt = await _PurchaseIndentRegisterDataProvider.GetTotalRecords(obj);
            return await Task.FromResult(dt);
		}
		/// <summary>
		/// Download rows for the request, converted the same way as GetIndentData but without the
		/// status mapping.
		/// </summary>
		public async Task<IEnumerable<object>> GetIndentDataForDownload(DAL.Models.Request.PurchaseIndentRegisterRequestContext obj)
		{
            var dt = await _PurchaseIndentRegisterDataProvider.GetIndentDataForDownload(obj);
            List<Dictionary<string, object>> response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
		}

		/// <summary>
		/// Indent header rows selected by the request's indent id.
		/// </summary>
		public async Task<IEnumerable<object>> GetIndentByIndentId(DAL.Models.Request.PurchaseIndentRegisterRequestContext obj)
		{
            var dt = await _PurchaseIndentRegisterDataProvider.GetIndentByIndentId(obj);
            List<Dictionary<string, object>> response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
		}

		/// <summary>
		/// Transaction rows for the same indent id, kept separate from the header lookup above.
		/// </summary>
		public async Task<IEnumerable<object>> GetIndentTransByIndentId(DAL.Models.Request.PurchaseIndentRegisterRequestContext obj)
        {
            var dt = await _PurchaseIndentRegisterDataProvider.GetIndentTransByIndentId(obj);
            List<Dictionary<string, object>> response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

		/// <summary>
		/// Another by-id lookup through the provider, returned in the same dictionary-list shape.
		/// </summary>
		public async Task<IEnumerable<object>> GetIndentDataById(DAL.Models.Request.PurchaseIndentRegisterRequestContext obj)
		{
            var dt = await _PurchaseIndentRegisterDataProvider.GetIndentDataById(obj);
            List<Dictionary<string, object>> response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
		}
	}
}
