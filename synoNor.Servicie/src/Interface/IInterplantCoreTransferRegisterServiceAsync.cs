/*
 * Core transfer register contract of four reads that reuse
 * InterplantCoreInwardRegisterRequestContext, the same request type as the core inward register,
 * and return untyped rows.
 */
using DAL.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IInterplantCoreTransferRegisterServiceAsync
    {
        Task<IEnumerable<object>> GetCoreTransferChallanNo(InterplantCoreInwardRegisterRequestContext obj);
        Task<IEnumerable<object>> GetCoreTransferGrid(InterplantCoreInwardRegisterRequestContext obj);
        Task<IEnumerable<object>> GetCoreTransferSlip(InterplantCoreInwardRegisterRequestContext obj);
        Task<IEnumerable<object>> GetCoreTransferReport(InterplantCoreInwardRegisterRequestContext obj);
    }
}
