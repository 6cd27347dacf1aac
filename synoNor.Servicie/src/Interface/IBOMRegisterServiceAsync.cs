/*
 * Declares the asynchronous operations of a BOM/BOQ register service. Most members take a request
 * context and return untyped rows as IEnumerable<object>, so the row layout is not checked at
 * compile time. The rest return an int, a string or a bool, and the two members keyed by a plain
 * string BOQId take no request object at all.
 */
using DAL.Models;
using DAL.Models.Request;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IBOMRegisterServiceAsync
    {
        Task<System.Collections.Generic.IEnumerable<object>> GetCastingWiseGradeProperty(CastingRequestContext obj);
        Task<System.Collections.Generic.IEnumerable<object>> GetBOMName(BOMRegisterRequestContest obj);
        Task<System.Collections.Generic.IEnumerable<object>> GetBomCode(BOMRegisterRequestContest obj);
        Task<System.Collections.Generic.IEnumerable<object>> GetAllBOQItems(PODetailsRequestContext obj);
        Task<System.Collections.Generic.IEnumerable<object>> GetPurchaseItemForBOQ(BOMRegisterRequestContest obj);
        Task<System.Collections.Generic.IEnumerable<object>> GetBOQDetails(BOMRegisterRequestContest obj);
        /// <summary>
        /// Takes the same BOMRegisterRequestContest as GetBOQDetails but returns an int instead of
        /// rows, so one request object can be passed to both.
        /// </summary>
        Task<int> GetBOQDetailsTotalRecords(BOMRegisterRequestContest obj);
        Task<System.Collections.Generic.IEnumerable<object>> GetItemGrid(BOMRegisterRequestContest obj);
        Task<System.Collections.Generic.IEnumerable<object>> GetBOQDetailsDownload(BOMRegisterRequestContest obj);
        /// <summary>
        /// The only member that takes an entityId alongside the request object, and it completes
        /// with a string rather than rows.
        /// </summary>
        Task<string> BOQDetailsExport(BOMRegisterRequestContest obj, long entityId);
        Task<bool> IsDeleteBOM(string BOQId);
        /// <summary>
        /// IsAssembly defaults to false, so callers that omit it get that value. IsDeleted and
        /// DeletedBy are plain ints, and the result is an int, unlike IsDeleteBOM's bool, though
        /// both are keyed by the same string BOQId.
        /// </summary>
        Task<int> DeleteBOM(string BOQId, int IsDeleted, int DeletedBy, bool IsAssembly = false);
    }
}
