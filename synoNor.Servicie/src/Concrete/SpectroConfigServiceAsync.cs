/*
 * Serves spectro configuration data. Both fetch methods take no arguments, read a DataTable from
 * SpectroConfigDataProvider and return it as a list of string-keyed dictionaries. The update
 * passes its request context through and returns the provider's integer unchanged.
 */
using AutoMapper;
using DAL;
using DAL.Models.Request;
using synoNor.Common.Helper;
using synoNor.Servicie.Interface;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

namespace synoNor.Servicie.Concrete
{
    public class SpectroConfigServiceAsync : ServiceBase, ISpectroConfigServiceAsync
    {
        SpectroConfigDataProvider SpectroConfigDataProvider;
        public SpectroConfigServiceAsync(IMapper mapper, SpectroConfigDataProvider _SpectroConfigDataProvider) : base(mapper)
        {
            SpectroConfigDataProvider = _SpectroConfigDataProvider;
        }

        public async Task<IEnumerable<dynamic>> FetchElements()
        {
            DataTable dt = await SpectroConfigDataProvider.FetchElements();
            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            // Task.FromResult wraps the already built list, so awaiting it finishes immediately.
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> FetchPhysicalElements()
        {
            DataTable dt = await SpectroConfigDataProvider.FetchPhysicalElements();
            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<int> UpdateSpectroConfigAsync(SpectroConfigRequestContext obj)
        {
            // No validation or mapping happens here; the request reaches the provider exactly as
            // received.
            return await SpectroConfigDataProvider.UpdateSpectroConfigAsync(obj);
        }
    }

}
