/*
 * Reads order register details and short-closes orders or single items by name through the
 * inherited helpers. The three short-close calls differ only in scope: the whole order with a
 * reason, or one service or set item chosen by OrderItemId. Each method runs synchronously, and
 * the async-named ones return an already completed task.
 */
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;

namespace DAL
{
    public partial class CustomerOrderRegisterDataProvider
    {
        public DataTable GetCastingNameForCustomerOrderRegister(CustomerOrderRegisterRequestContext obj) =>
            GetDataTable("GetCastingNameForCustomerOrderRegister", p =>
            {
                p.AddWithValue("@CustomerId", obj.CustomerID);
                p.AddWithValue("@EntityId", obj.EntityId);
                // The plant filter is taken from PlantIdString, not a numeric id, and sent under
                // the @PlantId name.
                p.AddWithValue("@PlantId", obj.PlantIdString);
            });

        /// <summary>
        /// The item, process and requirement lookups are keyed only on the order id.
        /// </summary>
        public Task<DataTable> FetchItemDetailsAsync(CustomerOrderRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("FetchItemDetails", p => p.AddWithValue("@OrderID", obj.OrderID)));

        public Task<DataTable> FetchProcessDetailsAsync(CustomerOrderRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("FetchOrderProcessDetails", p => p.AddWithValue("@OrderID", obj.OrderID)));

        public Task<DataTable> FetchRequirementDetailAsync(CustomerOrderRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("FetchRequirementDetail", p => p.AddWithValue("@OrderID", obj.OrderID)));

        /// <summary>
        /// Returns the affected row count from ExecuteNonQuery. The user and reason are sent along
        /// with the order id.
        /// </summary>
        public Task<int> ShortCloseOrderAsync(CustomerOrderRegisterRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("ShortCloseOrder", p =>
            {
                p.AddWithValue("@OrderID", obj.OrderID);
                p.AddWithValue("@UserId", obj.UserId);
                p.AddWithValue("@Reason", obj.Reason);
            }));

        /// <summary>
        /// Closes a single item rather than the whole order, and takes no reason.
        /// </summary>
        public Task<int> ShortCloseOrderServiceItemAsync(CustomerOrderRegisterRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("ShortCloseOrderServiceItem", p =>
            {
                p.AddWithValue("@OrderID", obj.OrderID);
                p.AddWithValue("@OrderItemId", obj.OrderItemId);
                p.AddWithValue("@UserId", obj.UserId);
            }));

        public Task<int> ShortCloseOrderSetItemAsync(CustomerOrderRegisterRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("ShortCloseOrderSetItem", p =>
            {
                p.AddWithValue("@OrderID", obj.OrderID);
                p.AddWithValue("@OrderItemId", obj.OrderItemId);
                p.AddWithValue("@UserId", obj.UserId);
            }));
    }
}
