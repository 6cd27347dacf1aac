/*
 * Declares the asynchronous contract for a customer order register. Every member returns a Task,
 * and all but one take a CustomerOrderRegisterRequestContext, so a caller can fill one request
 * object and pass it to several calls. Row-returning members yield IEnumerable<object>, which
 * leaves the row shape to the implementing class and its consumer. Members returning int or bool
 * give a single scalar result instead of rows. No shared state or call order is declared here; any
 * such rule lives in the implementing class.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface ICustomerOrderRegisterServiceAsync
    {
        Task<IEnumerable<object>> GetCastingNameForCustomerOrderRegister(CustomerOrderRegisterRequestContext obj);
        /// <summary>
        /// This is the only member with no parameter, so its result cannot depend on request
        /// filters.
        /// </summary>
        Task<IEnumerable<object>> GetOtherName();
        Task<IEnumerable<object>> FetchAllMetal(CustomerOrderRegisterRequestContext obj);
        Task<IEnumerable<object>> GetOrderDetails(CustomerOrderRegisterRequestContext obj);
        /// <summary>
        /// Takes the same context type as GetOrderDetails, so one request object can serve both the
        /// row call and this int count.
        /// </summary>
        Task<int> GetOrderDetailsTotalRecords(CustomerOrderRegisterRequestContext obj);
        Task<bool> CheckSampleSeries(CustomerOrderRegisterRequestContext obj);
        Task<IEnumerable<object>> GetOrderDetailsDownload(CustomerOrderRegisterRequestContext obj);
        Task<IEnumerable<object>> GetImage(CustomerOrderRegisterRequestContext obj);
        Task<IEnumerable<object>> GetShowReason(CustomerOrderRegisterRequestContext obj);
        Task<IEnumerable<object>> GetOANoFilter(CustomerOrderRegisterRequestContext obj);
        Task<IEnumerable<object>> GetReforderNo(CustomerOrderRegisterRequestContext obj);
        Task<IEnumerable<object>> GetOANo(CustomerOrderRegisterRequestContext obj);
        Task<IEnumerable<object>> GetDepartmentUserWise(CustomerOrderRegisterRequestContext obj);
        Task<IEnumerable<object>> GerOrderRepoertDetail(CustomerOrderRegisterRequestContext obj);
        Task<int> CheckOrderPlacedForSchedule(CustomerOrderRegisterRequestContext obj);
        Task<int> CheckOrderPlacedForCasting(CustomerOrderRegisterRequestContext obj);
        Task<IEnumerable<object>> GetDispatchForOrder(CustomerOrderRegisterRequestContext obj);
        Task<int> DeleteFromOrderMaster(CustomerOrderRegisterRequestContext obj);
        Task<int> UnblockFromOrderMaster(CustomerOrderRegisterRequestContext obj);
        Task<IEnumerable<object>> FetchItemDetails(CustomerOrderRegisterRequestContext obj);
        Task<IEnumerable<object>> FetchProcessDetails(CustomerOrderRegisterRequestContext obj);
        Task<IEnumerable<object>> FetchRequirementDetail(CustomerOrderRegisterRequestContext obj);
        Task<int> ShortCloseOrder(CustomerOrderRegisterRequestContext obj);
        Task<int> ShortCloseOrderServiceItem(CustomerOrderRegisterRequestContext obj);
        Task<int> ShortCloseOrderSetItem(CustomerOrderRegisterRequestContext obj);
    }
}
