/*
 * Declares asynchronous quotation register operations: the reads and a record count take
 * QuotationRegisterRequestContext, while the final check and delete members take QuotationRegister
 * instead.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IQuotationRegisterServiceAsync
    {
        /// <summary>
        /// Returns object elements, unlike the dynamic rows of the other reads, so callers must
        /// cast before reading members.
        /// </summary>
        Task<IEnumerable<object>> GetQuotationNo(QuotationRegisterRequestContext obj);
        Task<IEnumerable<dynamic>> GetQuotationRecord(QuotationRegisterRequestContext obj);
        /// <summary>
        /// Returns a single int and takes the same request type as GetQuotationRecord, so one
        /// context object can serve both calls.
        /// </summary>
        Task<int> GetQuotationTotalNumberRecord(QuotationRegisterRequestContext obj);
        Task<IEnumerable<dynamic>> GetQuotationItemWise(QuotationRegisterRequestContext obj);
        Task<IEnumerable<dynamic>> GetQuotationRecordDownload(QuotationRegisterRequestContext obj);
        Task<IEnumerable<dynamic>> GetQuotationProcessItemDetails(QuotationRegisterRequestContext obj);
        Task<IEnumerable<dynamic>> GetQuotationItemParameterDetails(QuotationRegisterRequestContext obj);
        Task<IEnumerable<dynamic>> GetQuotationReports(QuotationRegisterRequestContext obj);
        Task<IEnumerable<dynamic>> CustomLabelTextDetails(QuotationRegisterRequestContext obj);
        Task<IEnumerable<dynamic>> GetAllQuotationProcessNotesDetails(QuotationRegisterRequestContext obj);

        /// <summary>
        /// These three members take QuotationRegister, not the context type above; both checks and
        /// the delete return an int and are independent calls.
        /// </summary>
        Task<int> IsAnyQuotationCompare(QuotationRegister obj);
        Task<int> IsAnyPOPreparedAgainstQuotation(QuotationRegister obj);
        Task<int> DeleteQuotationRegister(QuotationRegister obj);
    }
}
