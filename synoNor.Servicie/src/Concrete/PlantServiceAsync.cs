/*
 * Looks up the plants a user may work with, either as typed SetPlantDetail rows or as dictionary
 * rows, and reports whether a plant set is plant-wise for an entity. GetPlantDetail and
 * GetUserWisePlants call the same provider method and differ only in the shape of the result.
 * GetPlantData reads plant rows from the access-menu provider instead. Every call runs its query
 * synchronously before returning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using synoNor.Servicie.Interface;
using AutoMapper;
using CommonUtilities;
using DAL;
using synoNor.Common;
using synoNor.Common.Helper;
using synoNor.Common.Models;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.Repository;
using synoNor.Repository.Interface;
using synoNor.Db;
using System.Data;

namespace synoNor.Servicie.Concrete
{
    public class PlantServiceAsync : ServiceBase, IPlantServiceAsync
    {
        IGenericQueryServiceAsync _QueryService;
        PlantDataProvider _PlantDataProvider;
        AccessMenuDataProvider _AccessMenuDataProvider;


        ///<summary>
        /// Constructor
        ///</summary>
        public PlantServiceAsync(IMapper mapper, IGenericQueryServiceAsync QueryService, PlantDataProvider plantDataProvider, AccessMenuDataProvider accessMenuDataProvider)
                             : base(mapper)
        {
            _QueryService = QueryService;
            _PlantDataProvider = plantDataProvider;
            _AccessMenuDataProvider = accessMenuDataProvider;
        }

        public async Task<IEnumerable<SetPlantDetail>> GetPlantDetail(int userId, int entityId, string plantId)
        {
            DataTable dt = _PlantDataProvider.GetUserWisePlants(userId, entityId, plantId);
            var response = dt.ToList<SetPlantDetail>();
            return await Task.FromResult(response);
        }
        public async Task<int> IsPlantwiseuser(string plantId, int entityId)
        {
            // The integer comes straight from the synchronous provider call; the async signature
            // only wraps it in a completed task.
            return _PlantDataProvider.IsPlantwiseuser(plantId, entityId);
        }
        public async Task<IEnumerable<dynamic>> GetUserWisePlants(GetUserDetail obj)
        {
            IEnumerable<dynamic> response;

            DataTable dt = _PlantDataProvider.GetUserWisePlants(obj.UserId, obj.EntityId, obj.PlantId);

            response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<dynamic>> GetPlantData(GetUserDetail obj)
        {
            IEnumerable<dynamic> response;

            // Argument order differs from GetUserWisePlants: the access-menu provider takes the
            // entity id before the user id.
            DataTable dt = _AccessMenuDataProvider.GetPlantData(obj.EntityId, obj.UserId, obj.PlantId);

            response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }
    }
}
