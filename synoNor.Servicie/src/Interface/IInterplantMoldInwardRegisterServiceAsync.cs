/*
 * Interplant mold contract of eleven reads, each taking an InterplantMoldInwardRequestContext and
 * returning untyped rows; inward members, transfer members and FetchSandConsumption share that
 * single request type, so one context object must carry whatever each call needs.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IInterplantMoldInwardRegisterServiceAsync
    {
        Task<IEnumerable<object>> GetMoldInwardInwardNo(InterplantMoldInwardRequestContext obj);
        Task<IEnumerable<object>> PatternCodeGetData(InterplantMoldInwardRequestContext obj);
        Task<IEnumerable<object>> GetSandTypeList(InterplantMoldInwardRequestContext obj);
        Task<IEnumerable<object>> GetMoldInwardGrid(InterplantMoldInwardRequestContext obj);
        Task<IEnumerable<object>> GetMoldInwardGRNSlip(InterplantMoldInwardRequestContext obj);
        Task<IEnumerable<object>> GetMoldInwardReport(InterplantMoldInwardRequestContext obj);
        /// <summary>
        /// Transfer-side members begin here yet still take the inward request type, so transfer
        /// filters travel in InterplantMoldInwardRequestContext too.
        /// </summary>
        Task<IEnumerable<object>> GetMoldTransferGrid(InterplantMoldInwardRequestContext obj);
        Task<IEnumerable<object>> GetMoldTransferChallanNo(InterplantMoldInwardRequestContext obj);
        Task<IEnumerable<object>> GetMoldTransferSlip(InterplantMoldInwardRequestContext obj);
        Task<IEnumerable<object>> GetMoldTransferReport(InterplantMoldInwardRequestContext obj);
        Task<IEnumerable<object>> FetchSandConsumption(InterplantMoldInwardRequestContext obj);
    }
}
