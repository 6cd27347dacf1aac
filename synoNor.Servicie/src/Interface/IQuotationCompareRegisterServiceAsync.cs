/*
 * Declares asynchronous quotation-compare operations that all take the same
 * QuotationCompareRegisterRequestContest; reads return untyped object sequences, the check and the
 * delete return an int, and the export returns a string.
 */
using DAL.Models.Request;
using System;
using System.Collections.Generic;

using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IQuotationCompareRegisterServiceAsync
    {
        Task<IEnumerable<object>> GetAllFRQNo(QuotationCompareRegisterRequestContest obj);
        Task<IEnumerable<object>> GetSupplierName(QuotationCompareRegisterRequestContest obj);
        Task<IEnumerable<object>> GetQuotationCompare(QuotationCompareRegisterRequestContest obj);
        Task<IEnumerable<object>> GetImage(QuotationCompareRegisterRequestContest obj);

        Task<IEnumerable<object>> GetQuotationCompareReport(QuotationCompareRegisterRequestContest obj);

        /// <summary>
        /// This check and DeleteQuotationCompare are separate awaits, and nothing in the contract
        /// makes the delete wait on the check, so ordering is up to the caller.
        /// </summary>
        Task<int> IsAnyPOPreparedAgainstQuotationCompare(QuotationCompareRegisterRequestContest obj);

        Task<int> DeleteQuotationCompare(QuotationCompareRegisterRequestContest obj);

        /// <summary>
        /// Takes entityId beside the request object, unlike the other members, and returns a
        /// String.
        /// </summary>
        Task<String> QuotationCompareReportExport(QuotationCompareRegisterRequestContest obj, long entityId);

    }
}
