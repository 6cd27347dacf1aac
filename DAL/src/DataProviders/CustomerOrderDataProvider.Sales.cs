/*
 * Sends customer order reads and writes by name to the inherited GetDataTable, ExecuteNonQuery and
 * ExecuteScalar helpers, each given a callback that fills the MySQL parameter collection. Insert
 * and update share AddOrderMaster, so both receive the same parameter set, with the order items
 * packed into one JSON string. Every method runs synchronously and only wraps its result in a
 * completed task, so the database work is finished before the task is returned.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;
using Newtonsoft.Json;

namespace DAL
{
    public partial class CustomerOrderDataProvider
    {
        /// <summary>Orders not yet transferred to the outside order intake, one row per order item.</summary>
        public Task<DataTable> GetCustomerOrderData(CustomerOrderRequestContext obj) =>
            Task.FromResult(GetDataTable("GetCustomerOrderData", p =>
            {
                // Company and entity are the only filters sent for the pending-order read.
                p.AddWithValue("@CompanyCode", obj.CompanyCode);
                p.AddWithValue("@EntityId", obj.EntityId);
            }));

        /// <summary>Sets the transfer status of each listed order; returns the rows changed.</summary>
        public Task<int> OrderTransferStatusUpdate(CustomerOrderRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("OrderTransferStatusUpdate", p => p.AddWithValue("@OrderTransferDetails", JsonConvert.SerializeObject(obj.OrderTransferDetails ?? new System.Collections.Generic.List<OrderTransferDetails>()))));

        /// <summary>Stores the order and its items; returns the new order id.</summary>
        public Task<int> InsertOrderMasterAsync(OrderMasterRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("InsertOrderMaster", p => AddOrderMaster(p, obj))));

        /// <summary>
        /// Returns the affected row count rather than an id. It sends the same parameters as the
        /// insert, so an empty OrderUniqueId is replaced by a new Guid here too.
        /// </summary>
        public Task<int> UpdateOrderMasterAsync(OrderMasterRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("UpdateOrderMaster", p => AddOrderMaster(p, obj)));

        /// <summary>True when the casting no longer stands in the casting master (deleted or blocked).</summary>
        public Task<bool> CheckCastingDeletedAsync(OrderMasterRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("CheckCastingDeleted", p => p.AddWithValue("@CastingId", obj.CastingId))) > 0);

        private static void AddOrderMaster(MySqlParameterCollection p, OrderMasterRequestContext obj)
        {
            p.AddWithValue("@OrderID", obj.CustomerOrderID);
            // An empty unique id is swapped for a fresh Guid on each call, so Guid.Empty is never
            // sent. A caller that needs the id afterwards must set it before calling.
            p.AddWithValue("@OrderUniqueId", obj.OrderUniqueId == Guid.Empty ? Guid.NewGuid() : obj.OrderUniqueId);
            p.AddWithValue("@EntityId", obj.EntityId);
            p.AddWithValue("@PlantId", obj.PlantId);
            p.AddWithValue("@SeriesId", obj.SeriesId);
            p.AddWithValue("@OaSRNo", obj.OaSRNo);
            p.AddWithValue("@OrderDate", obj.OrderDate);
            p.AddWithValue("@CustomerId", obj.CustomerId);
            p.AddWithValue("@CustomerOrderNo", obj.CustomerOrderNo);
            p.AddWithValue("@CustomerOrderDate", obj.CustomerOrderDate);
            p.AddWithValue("@QuotationId", obj.QuotationId);
            p.AddWithValue("@CondOfSupply", obj.CondOfSupply);
            p.AddWithValue("@Remarks", obj.Remarks);
            p.AddWithValue("@UserId", obj.UserId);
            // Dates inside the items are written as yyyy-MM-dd HH:mm:ss, with no fraction or zone,
            // in place of Json.NET's default ISO format.
            p.AddWithValue("@OrderItems", JsonConvert.SerializeObject(obj.OrderItems ?? Enumerable.Empty<OrderItemDetail>(), new JsonSerializerSettings { DateFormatString = "yyyy-MM-dd HH:mm:ss" }));
        }
    }
}
