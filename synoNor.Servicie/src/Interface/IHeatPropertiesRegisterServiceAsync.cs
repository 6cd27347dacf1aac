/*
 * Heat-properties register contract of three reads, each taking a
 * HeatPropertiesRegisterRequestContext and returning untyped rows.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IHeatPropertiesRegisterServiceAsync
    {
        Task<IEnumerable<object>> GetProductionHeatProperies(HeatPropertiesRegisterRequestContext obj);
        Task<IEnumerable<object>> GetIamgeByBatchID(HeatPropertiesRegisterRequestContext obj);
        Task<IEnumerable<object>> GetHeatNo(HeatPropertiesRegisterRequestContext obj);
    }
}
