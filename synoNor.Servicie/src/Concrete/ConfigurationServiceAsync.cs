/*
 * Serves configuration lookups by calling data providers passed in through the constructor:
 * furnaces, lining numbers, page settings, permissions, header or footer images and server
 * endpoints. Most methods call their provider synchronously, turn its result into typed rows and
 * wrap that in a completed task, so the caller's await never yields. Only GetPermitir awaits a
 * provider call that is itself asynchronous. The providers sit in fields, and nothing here changes
 * between calls.
 */
using AutoMapper;
using DAL;
using synoNor.Common;
using synoNor.Common.Helper;
using synoNor.Common.Models;
using synoNor.Common.Models.Response;
using synoNor.Db.Entities;
using FurnaceMaster = synoNor.Common.Models.Response.FurnaceMaster;
using synoNor.Repository.Interface;
using synoNor.Servicie.Interface;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace synoNor.Servicie.Concrete
{
    public class ConfigurationServiceAsync : ServiceBase, IConfigurationServiceAsync
    {
        #region Properties

        private IGenericQueryServiceAsync _QueryService;
        private CastingDataProvider _CastingDataProvider;
        private ConfigDataProvider _configDataProvider;
        private ImageDataProvider _ImageDataProvider;
        private CommonDataProvider _commonDataProvider;
        #endregion Properties

        #region Constructor

        public ConfigurationServiceAsync(IMapper mapper, IGenericQueryServiceAsync QueryService, CastingDataProvider castingDataProvider , ConfigDataProvider configDataProvider, ImageDataProvider ImageDataProvider, CommonDataProvider commonDataProvider) : base(mapper)
        {
            _QueryService = QueryService;
            _CastingDataProvider = castingDataProvider;
            _configDataProvider = configDataProvider;
            _ImageDataProvider = ImageDataProvider;
            _commonDataProvider = commonDataProvider;
        }


        #endregion Constructor

        #region Public Methods

        public async Task<IEnumerable<FurnaceMaster>> GetFurnaceList()
        {
            var dt = _CastingDataProvider.GetFurnaceList();
            var response = dt.ToList<FurnaceMaster>();
            // Task.FromResult returns an already completed task, so the provider work has finished
            // on the calling thread before this await runs.
            return await Task.FromResult(response);
            
        }
        public async Task<IEnumerable<FurnaceMaster>> GetFurnaceWiseLiningNo(long furnaceId)
        {
            var dt = _CastingDataProvider.GetFurnaceWiseLiningNo(furnaceId);
            var response = dt.ToList<FurnaceMaster>();
            return await Task.FromResult(response);

        }
        public async Task<IEnumerable<SetPermitir>> GetPermitir()
        {
            // This is the one genuinely awaited call here; ConfigureAwait(false) lets the rest of
            // the method continue without going back to the caller's synchronization context.
            return await _configDataProvider.GetPermitirAsync<SetPermitir>().ConfigureAwait(false);
        }
        public async Task<IEnumerable<SetPageConfig>> GetPageConfig(long entityId, Guid processId, long MenuId)
        {
            var dt = _configDataProvider.GetPageConfig(entityId, processId, MenuId);
            var response = dt.ToList<SetPageConfig>();
            return await Task.FromResult(response);

        }
        public async Task<byte[]> GetCompanyImageByType(string imageType, int entityId)
        {
            var response = _ImageDataProvider.GetHeaderFooterImage(imageType, entityId);
            return await Task.FromResult(response);

        }

        public async Task<IEnumerable<object>> GetServerConfigurations()
        {
            var dt = _commonDataProvider.GetServerConfigurations();

            // The copy is the fallback: when the table counts as empty, this copy is converted
            // with every original column kept.
            DataTable filteredTable = dt.Copy();
            if (!dt.IsNullOrEmpty())
            {
                string[] selectedColumns = {
                                                 "StaticIP",
                                                 "Port"
                                             };

                // Only StaticIP and Port reach the caller. Passing false keeps duplicate rows, so
                // three source rows give three two-column entries even when two share the same
                // address and port.
                filteredTable = dt.DefaultView.ToTable(false, selectedColumns);
            }

            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(filteredTable);
            return await Task.FromResult(response);

        }



        #endregion Public Methods
    }
}
