/*
 * Inquiry register contract of ten members, all taking an InquiryRegisterRequestContex, of which
 * three return an int and seven untyped rows.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IInquiryRegisterServiceAsync
    {
        Task<IEnumerable<object>> GetClosedInquiryRecords(InquiryRegisterRequestContex obj);
        /// <summary>
        /// Pairs with GetClosedInquiryRecords, as GetAllInquiriesTotalNumberOfRecords pairs with
        /// GetAllInquiries; each pair takes the same request type, so one object can serve both
        /// calls.
        /// </summary>
        Task<int> GetClosedInquiryTotalNumberOfRecords(InquiryRegisterRequestContex obj);
        Task<IEnumerable<object>> GetAllInquiries(InquiryRegisterRequestContex obj);
        Task<int> GetAllInquiriesTotalNumberOfRecords(InquiryRegisterRequestContex obj);
        Task<IEnumerable<object>> GetInquiryItemWiseQuatationDetails(InquiryRegisterRequestContex obj);
        Task<IEnumerable<object>> GetInquiryProcessDetails(InquiryRegisterRequestContex obj);
        Task<IEnumerable<object>> GetInquiryNotesForEdit(InquiryRegisterRequestContex obj);
        Task<IEnumerable<object>> GetItemDetails(InquiryRegisterRequestContex obj);
        /// <summary>
        /// Returns an int rather than rows, from the same request type as the reads.
        /// </summary>
        Task<int> CheckInquiryRegretorQuote(InquiryRegisterRequestContex obj);
        Task<IEnumerable<object>> GetInquiryDetailsDownload(InquiryRegisterRequestContex obj);
    }
}
