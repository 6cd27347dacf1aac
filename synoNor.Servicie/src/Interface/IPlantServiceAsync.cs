/*
 * Asynchronous plant lookups. GetPlantDetail and IsPlantwiseuser take loose ids, with PlantId
 * passed as a string. GetUserWisePlants and GetPlantData take a GetUserDetail object and return
 * dynamic rows.
 */
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IPlantServiceAsync
    {
        Task<IEnumerable<SetPlantDetail>> GetPlantDetail(int UserId, int EntityId, string PlantId);
        Task<int> IsPlantwiseuser(string PlantId, int EntityId);
        Task<IEnumerable<dynamic>> GetUserWisePlants(GetUserDetail obj);
        Task<IEnumerable<dynamic>> GetPlantData(GetUserDetail obj);
    }
}
