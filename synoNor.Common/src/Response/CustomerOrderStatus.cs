/*
 * Defines the filter for a delivery status query and the row it returns. GetDeliveryStatus carries
 * casting, customer, order number, company and plant keys, plus dispatch and order date ranges.
 * ResponseDeliveryStatus carries one dispatch of an order with its quantities, delay, value and
 * transport details.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class GetDeliveryStatus
    {   
        /// <summary>
        /// Guid and DateTime members are non-nullable, so an unset filter field is Guid.Empty or
        /// DateTime.MinValue rather than null. A consumer can tell them from real values only by
        /// those defaults.
        /// </summary>
        public Guid castingId { get; set; }
        public Guid customerId { get; set; }
        public string castingName { get; set; }
        public string customerOrderNumber { get; set; }
        public DateTime dispatchDateFrom { get; set; }
        public DateTime dispatchDateTo { get; set; }
        public DateTime orderDateFrom { get; set; }
        public DateTime orderDateTo { get; set; }
        public int entityId { get; set; }
        public string plantId { get; set; }
        public string castingCode { get; set; }
        public string customerName { get; set; }
        public string CreatedBy { get; set; }
    } 
   public class ResponseDeliveryStatus
    {
        /// <summary>
        /// Dates here are strings, and so is FreightValue, while the quantities, delaydays and
        /// TotalValue are numeric.
        /// </summary>
        public int SrNo { get; set; }
        public string CustomerOrderNo { get; set; }
        public string CustomerName { get; set; }
        public string OrderDate { get; set; }
        public string Dispatchslipno { get; set; }
        public string dispatchdate { get; set; }
        public string CastingCode { get; set; }
        public string CastingName { get; set; }
        public long RequiredQty { get; set; }
        public int dispatchqty { get; set; }
        public decimal TotalValue { get; set; }
        public int delaydays { get; set; }
        public string MetalName { get; set; }
        public string DeliveryDate { get; set; }
        public string SoldAgainstForm { get; set; }
        public string DocThrough { get; set; }
        public string Fright { get; set; }
        public string FreightValue { get; set; }
        public string DispatchFrom { get; set; }
        public string DispatchTo { get; set; }
        public string MotarRegno { get; set; }
        public string LrNo { get; set; }
        public string PackingDetails { get; set; }
        public string MannerOfTransport { get; set; }
        public Guid CustomerORderID { get; set; }
        public Guid CustomerId { get; set; }
        public string OANo { get; set; }
        public string OASrNo { get; set; }

    }
}
