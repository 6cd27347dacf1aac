/*
 * Declares asynchronous raw-material rejection lookups that all take
 * RawMaterialRejectionRequestContext. Five return dynamic rows and GetTotalRecords returns an int,
 * so one context object can serve every call.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using DAL.Models.Request;

namespace synoNor.Servicie.Interface
{
    public interface IRawMaterialRejectionRegisterServiceAsync
    {
        Task<IEnumerable<dynamic>> GetAllRejectionCode(RawMaterialRejectionRequestContext obj);
        Task<IEnumerable<dynamic>> GetItemName (RawMaterialRejectionRequestContext obj);
        Task<IEnumerable<dynamic>> GetAllRecord(RawMaterialRejectionRequestContext obj);
        /// <summary>
        /// Takes the same request type as GetAllRecord but returns a single int instead of rows.
        /// </summary>
        Task<int> GetTotalRecords(RawMaterialRejectionRequestContext obj);
        Task<IEnumerable<dynamic>> GetAllReportRecord(RawMaterialRejectionRequestContext obj);
        Task<IEnumerable<dynamic>> GetCoatDetail(RawMaterialRejectionRequestContext obj);

          
    }
}
