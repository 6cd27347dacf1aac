/*
 * Reads one inquiry's notes for editing and counts the quotations or regrets against it, sending
 * only the request's InquiryId to each. The count runs synchronously and returns an already
 * completed Task.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;

namespace DAL
{
    public partial class InquiryRegisterDataProvider
    {
        public DataTable GetInquiryNotesForEdit(InquiryRegisterRequestContex obj) => GetDataTable("GetInquiryNotesForEdit", p => p.AddWithValue("@InquiryId", obj.InquiryId));

        /// <summary>Number of quotations made or regrets recorded against the inquiry.</summary>
        public Task<int> CheckInquiryRegretorQuote(InquiryRegisterRequestContex obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("CheckInquiryRegretorQuote", p => p.AddWithValue("@InquiryId", obj.InquiryId))));
    }
}
