/*
 * Serves warehouse register queries for invoice numbers, records, location details and a download
 * set. Each list method passes a WareHouseRegisterRequestContex to WareHouseRegisterDataProvider,
 * awaits it, and returns the output of GlobleFunctionsHelper.ConvertDataTableToDynamicList.
 * GetTotalRecords returns the provider's int unchanged. The single injected provider is the only
 * shared state.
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
    public class WareHouseRegisterServiceAsync : ServiceBase, IWareHouseRegisterServiceAsync
    {
        /// <summary>
        /// Assigned only in the constructor. Every method here delegates to it.
        /// </summary>
        private WareHouseRegisterDataProvider _WareHouseRegisterDataProvider;
        public WareHouseRegisterServiceAsync(IMapper mapper, WareHouseRegisterDataProvider wareHouseRegisterDataProvider)
            : base(mapper)
        {
            _WareHouseRegisterDataProvider = wareHouseRegisterDataProvider;
         }

        public async Task<IEnumerable<object>> GetInvoiceNo(WareHouseRegisterRequestContex obj)
        {
            var dt = await _WareHouseRegisterDataProvider.GetInvoiceNo(obj);

            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetAllRecord(WareHouseRegisterRequestContex obj)
        {
            var dt = await _WareHouseRegisterDataProvider.GetAllRecord(obj);

            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }


        /// <summary>
        /// No conversion: the int from the provider is returned as is, and it takes the same
        /// request type that GetAllRecord takes.
        /// </summary>
        public async Task<int> GetTotalRecords(WareHouseRegisterRequestContex obj)
        {
            return await _WareHouseRegisterDataProvider.GetTotalRecords(obj);
        }

        public async Task<IEnumerable<object>> GetLocationDetails(WareHouseRegisterRequestContex obj)
        {
            var dt = await _WareHouseRegisterDataProvider.GetLocationDetails(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }



        /// <summary>
        /// Differs from GetAllRecord only in the provider method it calls. The result is converted
        /// the same way.
        /// </summary>
        public async Task<IEnumerable<object>> GetWareHouseDownload(WareHouseRegisterRequestContex obj)
        {
            var dt = await _WareHouseRegisterDataProvider.GetWareHouseDownload(obj);

            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
    }
}
