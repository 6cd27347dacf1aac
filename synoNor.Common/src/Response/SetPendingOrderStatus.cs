/*
 * Describes one pending customer-order line: order and casting keys and names, dates as text,
 * order, dispatch and pending quantities, weight and value totals, and one dispatch slip with its
 * date and total quantity.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetPendingOrderStatus
    {
        public long SrNo { get; set; }
        public Guid CustomerOrderId { get; set; }
        public string CustomerOrderNo { get; set; }
        public string CustomerName { get; set; }
        public string OrderDate { get; set; }
        public string DeliveryDate { get; set; }
        public Guid CastingId { get; set; }
        public string CastingName { get; set; }
        public string CastingCode { get; set; }
        /// <summary>
        /// SerialNo is an int that sits beside the long SrNo. They are separate fields, and nothing
        /// here links them.
        /// </summary>
        public int SerialNo { get; set; }
        public string drawingNo { get; set; }
        public string MetalGrade { get; set; }
        public string OrderPriority { get; set; }
        public double Weight { get; set; }
        public double RequiredQty { get; set; }
        public double Dispatchqty { get; set; }
        public double PendingQty { get; set; }
        public double TotalOrderWeight { get; set; }
        public double TotalDispatchWeight { get; set; }
        public double TotalPendingWeight { get; set; }
        public double TotalOrderValue { get; set; }
        public double TotalDispatchValue { get; set; }
        public double value { get; set; }
        public string FilePath { get; set; }
        public string PODATE { get; set; }
        /// <summary>
        /// dispatchslipno and totaldispatchqty are int while the other quantities are double, so
        /// assigning a double to them needs an explicit cast that drops any fraction.
        /// </summary>
        public int dispatchslipno { get; set; }
        public string dispatchdate { get; set; }
        public int totaldispatchqty { get; set; }


    }
}
