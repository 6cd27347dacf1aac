/*
 * Declares asynchronous customer order operations over three request types:
 * CustomerOrderRequestContext, OrderMasterRequestContext and MeltingEntryWeb. Results are loose
 * object rows, int results, one bool and one string.
 */
using DAL.Models.Request;
using synoNor.Common.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface ICustomerOrderServiceAsync
    {
        Task<IEnumerable<object>> GetCustomerOrderData(CustomerOrderRequestContext obj);
        Task<int> OrderTransferStatusUpdate(CustomerOrderRequestContext obj);
        Task<string> SendCustomerOrderDataToNodeze(CustomerOrderRequestContext obj);
        Task<int> InsertOrderMasterAsync(OrderMasterRequestContext obj);
        Task<int> UpdateOrderMasterAsync(OrderMasterRequestContext obj);

        /// <summary>
        /// This is the only member taking MeltingEntryWeb rather than an order context.
        /// </summary>
        Task<IEnumerable<object>> GetEntryNo(MeltingEntryWeb obj);
        Task<bool> CheckCastingDeletedAsync(OrderMasterRequestContext obj);
        Task<IEnumerable<object>> GetOrderDetail(OrderMasterRequestContext obj);
        Task<IEnumerable<object>> GetOrderItemDetail(OrderMasterRequestContext obj);
    }
}
