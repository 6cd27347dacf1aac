/*
 * Gatepass in/out register contract whose seven members all take a GetpassRegisterRequestContext;
 * six return untyped rows.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IGatepassInOutRegisterServiceAsync
    {
        Task<IEnumerable<object>> GetSupplierName(GetpassRegisterRequestContext obj);
        Task<IEnumerable<object>> GetReturnNo(GetpassRegisterRequestContext obj);
        Task<IEnumerable<object>> GetInwardDetails(GetpassRegisterRequestContext obj);
        /// <summary>
        /// Returns an int rather than rows; it shares its request type with GetInwardDetails, so
        /// the same filter object can be reused for both calls.
        /// </summary>
        Task<int> GetTotalRecords(GetpassRegisterRequestContext obj);
        Task<IEnumerable<object>> GetInwardDetailsReport(GetpassRegisterRequestContext obj);
        Task<IEnumerable<object>> GePartyName(GetpassRegisterRequestContext obj);
        Task<IEnumerable<object>> GetOutwardDetailsForChallan(GetpassRegisterRequestContext obj);
    }
}
