/*
 * Serves raw material rejection register data through the injected
 * RawMaterialRejectionRegisterDataProvider. Every method takes a
 * RawMaterialRejectionRequestContext, forwards it unchanged, and awaits the provider. Row results
 * are converted by GlobleFunctionsHelper.ConvertDataTableToDynamicList into a
 * List<Dictionary<string, object>> returned as IEnumerable<object>. GetTotalRecords returns the
 * provider's integer directly. The methods share only the provider field and need no call order.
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
	public class RawMaterialRejectionRegisterServiceAsync : ServiceBase, IRawMaterialRejectionRegisterServiceAsync
	{
		/// <summary>
		/// The single data source for all methods; it is set once during construction.
		/// </summary>
		private DAL.RawMaterialRejectionRegisterDataProvider _RawMaterialRejectionRegisterDataProvider;
		public RawMaterialRejectionRegisterServiceAsync(IMapper mapper,DAL.RawMaterialRejectionRegisterDataProvider rawMaterialRejectionRegisterDataProvider,DAL.InquiryDataProvider inquiryDataProvider) : base(mapper)
		{
			_RawMaterialRejectionRegisterDataProvider = rawMaterialRejectionRegisterDataProvider;
		}


		/// <summary>
		/// Returns rejection code rows for the request in the dictionary-list shape.
		/// </summary>
		public async Task<IEnumerable<object>> GetAllRejectionCode(DAL.Models.Request.RawMaterialRejectionRequestContext obj)
		{
            var dt = await _RawMaterialRejectionRegisterDataProvider.GetAllRejectionCode(obj);
            List<Dictionary<string, object>> response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
		}
		/// <summary>
		/// Item name rows from the provider, converted the same way.
		/// </summary>
		public async Task<IEnumerable<object>> GetItemName(DAL.Models.Request.RawMaterialRejectionRequestContext obj)
		{
            var dt = await _RawMaterialRejectionRegisterDataProvider.GetItemName(obj);
            List<Dictionary<string, object>> response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
		}
		/// <summary>
		/// Register rows for the request; GetTotalRecords gives the count for the same request
		/// type.
		/// </summary>
		public async Task<IEnumerable<object>> GetAllRecord(DAL.Models.Request.RawMaterialRejectionRequestContext obj)
		{
            var dt = await _RawMaterialRejectionRegisterDataProvider.GetAllRecord(obj);
            List<Dictionary<string, object>> response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
		}

		/// <summary>
		/// Passes the provider's integer through; Task.FromResult only rewraps a value that is
		/// already available.
		/// </summary>
		public async Task<int> GetTotalRecords(DAL.Models.Request.RawMaterialRejectionRequestContext obj)
		{
            var dt = await _RawMaterialRejectionRegisterDataProvider.GetTotalRecords(obj);
            return await Task.FromResult(dt);
		}

        /// <summary>
        /// Report rows, separate from GetAllRecord, but taking the same request and converted the
        /// same way.
        /// </summary>
        public async Task<IEnumerable<object>> GetAllReportRecord(DAL.Models.Request.RawMaterialRejectionRequestContext obj)
        {
            var dt = await _RawMaterialRejectionRegisterDataProvider.GetAllReportRecord(obj);
            List<Dictionary<string, object>> response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Coat detail rows for the request; this is the last pass-through method and follows the
        /// same await-convert-return sequence.
        /// </summary>
        public async Task<IEnumerable<object>> GetCoatDetail(DAL.Models.Request.RawMaterialRejectionRequestContext obj)
        {
            var dt = await _RawMaterialRejectionRegisterDataProvider.GetCoatDetail(obj);
            List<Dictionary<string, object>> response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
    }
}
