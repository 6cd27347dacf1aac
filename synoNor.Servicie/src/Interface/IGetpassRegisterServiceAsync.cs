/*
 * Gatepass register contract: five members take a GetpassRegisterRequestContext, GetSupplierName
 * takes a CustomerRequestContext instead, and only GetTotalReturnDetails returns an int.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IGetpassRegisterServiceAsync
    {
        Task<IEnumerable<object>> GetReturnDetails(GetpassRegisterRequestContext obj);
        Task<int> GetTotalReturnDetails(GetpassRegisterRequestContext obj);
        Task<IEnumerable<object>> GetAllGatePass(GetpassRegisterRequestContext obj);
        Task<IEnumerable<object>> GetGatePassDetailsForDownload(GetpassRegisterRequestContext obj);
        /// <summary>
        /// Callers must build a CustomerRequestContext here, unlike every other member of this
        /// interface.
        /// </summary>
        Task<IEnumerable<object>> GetSupplierName(CustomerRequestContext obj);
        Task<IEnumerable<object>> GetItemNameItemCode(GetpassRegisterRequestContext obj);
    }
}
