/*
 * Reads the furnace list, and the lining numbers for one furnace, from the casting data provider
 * and returns them as typed rows. Both methods call the provider synchronously and wrap the list
 * in a completed task. Because of the alias below, the rows are synoNor.Db.Entities.FurnaceMaster,
 * not the response model of the same name that ConfigurationServiceAsync's matching methods
 * return.
 */
using AutoMapper;
using DAL;
using synoNor.Common;
using synoNor.Common.Helper;
using synoNor.Common.Models;
using synoNor.Common.Models.Response;
using synoNor.Db.Entities;
using FurnaceMaster = synoNor.Db.Entities.FurnaceMaster;
using synoNor.Repository.Interface;
using synoNor.Servicie.Interface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using static CommonUtilities.SQLExtensions;

namespace synoNor.Servicie.Concrete
{
    public class FurnaceServiceAsync : ServiceBase, IFurnaceServiceAsync
    {
        #region Properties

        private IGenericQueryServiceAsync _QueryService;
        private CastingDataProvider _CastingDataProvider;
        #endregion Properties

        #region Constructor

        public FurnaceServiceAsync(IMapper mapper, IGenericQueryServiceAsync QueryService, CastingDataProvider castingDataProvider) : base(mapper)
        {
            _QueryService = QueryService;
            _CastingDataProvider = castingDataProvider;
        }


        #endregion Constructor

        #region Public Methods

        public async Task<IEnumerable<FurnaceMaster>> GetFurnaceList()
        {
            var dt = _CastingDataProvider.GetFurnaceList();
            var response = dt.ToList<FurnaceMaster>();
            return await Task.FromResult(response);
            
        }
        public async Task<IEnumerable<FurnaceMaster>> GetFurnaceWiseLiningNo(long furnaceId)
        {
            // Only lining data for the given furnaceId comes back; the id is passed to the
            // provider without any check here.
            var dt = _CastingDataProvider.GetFurnaceWiseLiningNo(furnaceId);
            var response = dt.ToList<FurnaceMaster>();
            return await Task.FromResult(response);

        }
        #endregion Public Methods
    }
}
