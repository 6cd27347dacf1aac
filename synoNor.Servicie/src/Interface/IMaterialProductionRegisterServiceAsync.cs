/*
 * Declares one asynchronous query that takes MaterialProductionRegisterRequestContext and returns
 * an untyped object sequence.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IMaterialProductionRegisterServiceAsync
    {
        Task<IEnumerable<object>> GetMaterialProductionConsumptionReport(MaterialProductionRegisterRequestContext obj);
    }
}
