/*
 * Declares core rejection register reads that reuse CoreProductionRegisterRequestContext, the
 * request type of the core production service. They resolve to rows, an int total and download
 * rows.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface ICoreRejectionRegisterServiceAsync
    {
        Task<IEnumerable<object>> GetCoreRejectionDetails(CoreProductionRegisterRequestContext obj);

        Task<int> GetTotalRecords(CoreProductionRegisterRequestContext obj);

        Task<IEnumerable<object>> GetCoreRejectionDetailsDownload(CoreProductionRegisterRequestContext obj);
    }
}
