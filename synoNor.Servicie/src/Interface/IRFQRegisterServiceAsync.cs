/*
 * Declares asynchronous RFQ register operations over a single RFQRegisterRequestContext type:
 * dynamic row reads, an int record count, two string-returning exports, a dynamic check and an
 * int-returning delete.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IRFQRegisterServiceAsync
    {
        Task<IEnumerable<dynamic>> GetRFQRegisterData(RFQRegisterRequestContext obj);
        Task<int> GetRFQGridTotalRecord(RFQRegisterRequestContext obj);
        Task<IEnumerable<dynamic>> GetRFQItem(RFQRegisterRequestContext obj);

        Task<IEnumerable<dynamic>> GetRFQReportDownload(RFQRegisterRequestContext obj);
        Task<IEnumerable<dynamic>> GetRFQRegisterGridDownload(RFQRegisterRequestContext obj);

        Task<string> RFQRegisterExport(RFQRegisterRequestContext requestContext, long entityId);
        /// <summary>
        /// The three image strings follow entityId positionally; RFQRegisterExport takes none of
        /// them.
        /// </summary>
        Task<string> RFQGridExport(RFQRegisterRequestContext rfqRegisterRequestContext, long entityId, string logoImage, string letterHeadImage, string footerImage);

        /// <summary>
        /// Returns dynamic rows rather than the int that the other check members in these
        /// interfaces return.
        /// </summary>
        Task<IEnumerable<dynamic>> CheckQuotationPrepared(RFQRegisterRequestContext obj);
        Task<int> DeleteRFQRegister(RFQRegisterRequestContext obj);
    }
}
