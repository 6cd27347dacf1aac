/*
 * Serves customer GRN register queries asynchronously. Each method passes the request object
 * unchanged to the injected CustomerGRNRegisterDataProvider and awaits its result. Methods that
 * return rows convert that result with GlobleFunctionsHelper.ConvertDataTableToDynamicList into a
 * list of string-keyed dictionaries. GetTotalRecords returns the provider's integer as it comes.
 * The IMapper goes only to ServiceBase, and no method here keeps state beyond the provider
 * reference.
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
	public class CustomerGRNRegisterServiceAsync : ServiceBase, ICustomerGRNRegisterServiceAsync
	{
		/// <summary>
		/// Assigned once in the constructor and read by all four methods; nothing here reassigns it
		/// or checks it before use.
		/// </summary>
		private DAL.CustomerGRNRegisterDataProvider _CustomerGRNRegisterDataProvider;
		public CustomerGRNRegisterServiceAsync(IMapper mapper, DAL.CustomerGRNRegisterDataProvider customerGRNRegisterDataProvider) : base(mapper)
		{
			_CustomerGRNRegisterDataProvider = customerGRNRegisterDataProvider;
		}

		public async Task<IEnumerable<object>> GetAllRecordCustomerGRN(DAL.Models.Request.CustomerGRNRegister obj)
		{
            var dt = await _CustomerGRNRegisterDataProvider.GetAllRecordCustomerGRN(obj);
            // Each element of the returned sequence is a Dictionary<string, object>; the
            // interface's IEnumerable<object> return type hides that, so callers must cast to
            // reach keys.
            List<Dictionary<string, object>> response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
		}
		/// <summary>
		/// Awaits the provider's count and rewraps it with Task.FromResult. The request is not
		/// inspected or altered.
		/// </summary>
		public async Task<int> GetTotalRecords(DAL.Models.Request.CustomerGRNRegister obj)
		{
            var dt = await _CustomerGRNRegisterDataProvider.GetTotalRecords(obj);
            return await Task.FromResult(dt);
		}
		/// <summary>
		/// Works the same way as GetAllRecordCustomerGRN, but the rows come from the provider's
		/// download query for the same request type.
		/// </summary>
		public async Task<IEnumerable<object>> DownloadCustomerGRN(DAL.Models.Request.CustomerGRNRegister obj)
		{
            var dt = await _CustomerGRNRegisterDataProvider.DownloadCustomerGRN(obj);
            List<Dictionary<string, object>> response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
		}
		public async Task<IEnumerable<object>> ItemDetailCustomerGRN(DAL.Models.Request.CustomerGRNRegister obj)
		{
            var dt = await _CustomerGRNRegisterDataProvider.ItemDetailCustomerGRN(obj);
            List<Dictionary<string, object>> response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
	}
}
