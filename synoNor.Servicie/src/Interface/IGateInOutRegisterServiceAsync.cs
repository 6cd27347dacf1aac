/*
 * Gate in/out register contract in which all seven members take a GateInOutRegisterRequestContext
 * and six return untyped rows.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IGateInOutRegisterServiceAsync
    {
        Task<IEnumerable<object>> GetPartyNames(GateInOutRegisterRequestContext obj);
        Task<IEnumerable<object>> GetInAllDetails(GateInOutRegisterRequestContext obj);
        /// <summary>
        /// The only scalar member: it returns an int from the same request type the row methods
        /// take, so a caller can pass one request object to both.
        /// </summary>
        Task<int> GetTotalRecords(GateInOutRegisterRequestContext obj);
        Task<IEnumerable<object>> GateInOutDownload(GateInOutRegisterRequestContext obj);
        Task<IEnumerable<object>> GetInIDWiseDetails(GateInOutRegisterRequestContext obj);
        Task<IEnumerable<object>> GetInRegisterChallanReport(GateInOutRegisterRequestContext obj);
        Task<IEnumerable<object>> GetInRegisterChallanTrans(GateInOutRegisterRequestContext obj);
    }
}
