/*
 * Declares the asynchronous purchase-indent contract, whose members take plain ids, strings and
 * dates or an IndentWisePO request and return a Task. The register and item lists come back typed,
 * the lookups return dynamic rows, approval and disapproval return an int, and IndentWisePOExport
 * returns a string.
 */
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IPurchaseIndentServiceAsync
    {
        Task<IEnumerable<SetPurchaseIndentDetail>> GetPurchaseIndentRegisterList(GetPurchaseIndentDetail purchaseindentdetail);
        Task<IEnumerable<SetPurchaseIndentItemList>> GetPurchaseIndentItemList(long IndentID);
        /// <summary>
        /// IndentID and UserId are both long, so passing them in swapped order still compiles.
        /// </summary>
        Task<int> ApprovePurchaseIndent(long IndentID, long UserId);
        Task<int> DisapprovePurchaseIndent(long IndentID, long UserId, string Reason);
        Task<IEnumerable<dynamic>> GetIndentCode(int entityId, string plantId);
        Task<IEnumerable<dynamic>> GetReferenceDocNumber(int entityId, string plantId);
        Task<IEnumerable<dynamic>> GetCustomerNameFromIndentMaster(int entityId, string plantId);
        /// <summary>
        /// The date range is passed as two DateTime values after the entityId and plantId
        /// arguments.
        /// </summary>
        Task<IEnumerable<dynamic>> GetOASrNumber(int entityId, string plantId, DateTime dateFrom, DateTime dateTo);
        /// <summary>
        /// GetIndentWisePO, GetIndentWisePOTotalRecords, GetIndentWisePODownload and
        /// IndentWisePOExport all take an IndentWisePO, and the export also needs a long entityId.
        /// </summary>
        Task<IEnumerable<dynamic>> GetIndentWisePO(IndentWisePO obj);
        Task<int> GetIndentWisePOTotalRecords(IndentWisePO obj);
        Task<IEnumerable<dynamic>> GetIndentWisePODownload(IndentWisePO obj);
        Task<string> IndentWisePOExport(IndentWisePO obj, long entityId);
    }
}
