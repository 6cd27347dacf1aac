/*
 * Inspection intimation register contract whose five members all take an
 * InspecationIntimationRegisterRequestContext; only GetTotalRecords returns an int, the rest
 * untyped rows.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IInspecationIntimationRegisterAsync
    {
        Task<IEnumerable<object>> GetGRNNo(InspecationIntimationRegisterRequestContext obj);
        Task<IEnumerable<object>> GetSlipNo(InspecationIntimationRegisterRequestContext obj);
        Task<IEnumerable<object>> GetInspectionIntimationData(InspecationIntimationRegisterRequestContext obj);
        Task<int> GetTotalRecords(InspecationIntimationRegisterRequestContext obj);
        Task<IEnumerable<object>> GetDataForRDLC(InspecationIntimationRegisterRequestContext obj);
    }
}
