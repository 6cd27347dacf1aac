/*
 * Interplant casting transfer register contract: five members take an
 * InterplantCastingTransferRegisterRequestContext; GetTotalRecordsCount returns an int and the
 * other four untyped rows.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IInterplantCastingTransferRegisterServiceAsync
    {
        Task<IEnumerable<object>> GetDispatchRecords(InterplantCastingTransferRegisterRequestContext obj);
        /// <summary>
        /// Takes the same request as GetDispatchRecords, so one object serves both calls.
        /// </summary>
        Task<int> GetTotalRecordsCount(InterplantCastingTransferRegisterRequestContext obj);
        Task<IEnumerable<object>> GetDispatchItemDetails(InterplantCastingTransferRegisterRequestContext obj);
        Task<IEnumerable<object>> DispatchDownloadReport(InterplantCastingTransferRegisterRequestContext obj);
        Task<IEnumerable<object>> GetRejDispatchRecords(InterplantCastingTransferRegisterRequestContext obj);
    }
}
