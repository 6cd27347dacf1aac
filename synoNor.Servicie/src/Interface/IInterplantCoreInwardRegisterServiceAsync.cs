/*
 * Interplant core inward register contract of five reads that take an
 * InterplantCoreInwardRegisterRequestContext from DAL.Models, not DAL.Models.Request, and return
 * untyped rows.
 */
using DAL.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IInterplantCoreInwardRegisterServiceAsync
    {
        Task<IEnumerable<object>> GetCoreInwardGrid(InterplantCoreInwardRegisterRequestContext obj);
        Task<IEnumerable<object>> GetAllCore(InterplantCoreInwardRegisterRequestContext obj);
        Task<IEnumerable<object>> GetCoreInwwardInwardNo(InterplantCoreInwardRegisterRequestContext obj);
        Task<IEnumerable<object>> GetCoreInwardGRNSlip(InterplantCoreInwardRegisterRequestContext obj);
        Task<IEnumerable<object>> GetCoreInwardReport(InterplantCoreInwardRegisterRequestContext obj);
    }
}
