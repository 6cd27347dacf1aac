/*
 * Asynchronous pattern lookups. GetPatternCode is the only member with a typed result; the others
 * return dynamic rows. Get_DieCode takes no input, and GetPatternDieCode takes a
 * CoreRegisterRequestContext named by its full namespace.
 */
using synoNor.Common.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public  interface IPatternServiceAsync
    {
        Task<IEnumerable<SetPatternCode>> GetPatternCode(GetPatternCode getPatternCode);
        Task<IEnumerable<dynamic>> GetPatternListWithPlantMapping(clsPattern pattern);
        Task<IEnumerable<dynamic>> Get_DieCode();
        Task<IEnumerable<dynamic>> GetPatternDieCode(DAL.Models.Request.CoreRegisterRequestContext obj);
    }
}
