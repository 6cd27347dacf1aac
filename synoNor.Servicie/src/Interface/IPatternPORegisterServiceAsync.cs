/*
 * Asynchronous contract for the pattern purchase-order register. Most members take a
 * PatternPORegisterRequestContext and return dynamic rows, but GetPONo and GetItemDetails take a
 * PODetailsRequestContext instead.
 */
using DAL.Models;
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public  interface IPatternPORegisterServiceAsync
    {
        Task<IEnumerable<dynamic>> GetPurchaseOrderDetails(PatternPORegisterRequestContext obj);
        Task<int> GetPurchaseOrderDetailsTotalRecords(PatternPORegisterRequestContext obj);
        Task<IEnumerable<dynamic>> GetReason(PatternPORegisterRequestContext obj);
        Task<IEnumerable<dynamic>> GetImage(PatternPORegisterRequestContext obj);
        Task<IEnumerable<dynamic>> GetAmendLetterDetail(PatternPORegisterRequestContext obj);
        Task<IEnumerable<dynamic>> GetPurchaseOrderDetailsDownload(PatternPORegisterRequestContext obj);
        /// <summary>
        /// Returns a string rather than rows, and needs the entity id as a separate argument next
        /// to the request object.
        /// </summary>
        Task<string> PurchaseOrderRegisterExport(PatternPORegisterRequestContext obj, long entityId);
        Task<IEnumerable<dynamic>> GetItem_PORegister(PatternPORegisterRequestContext obj);
        Task<IEnumerable<dynamic>> GetPONo(PODetailsRequestContext obj);
        Task<IEnumerable<dynamic>> GetItemDetails(PODetailsRequestContext obj);
    }
}
