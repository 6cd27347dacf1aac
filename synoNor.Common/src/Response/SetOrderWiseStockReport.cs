/*
 * Wraps a list of order-wise stock rows; no constructor creates the list, so it stays null until
 * assigned. Each row ties a casting, metal, process and order line to a batch stock count.
 */
using System;
using System.Collections.Generic;

namespace synoNor.Common.Models.Response
{
    public class SetOrderWiseStockReport
    {
        public List<OrderWiseStock> OrderWiseStock { get; set; }
    }

    public class OrderWiseStock
    {
        /// <summary>
        /// IsDefault is an int, not a bool; TYPE, nameofprocess and Casting are extra text columns
        /// beside the name fields.
        /// </summary>
        public int IsDefault { get; set; }
        public string TYPE { get; set; }
        public long BatchStock { get; set; }
        public Guid CastingId { get; set; }
        public string CastingName { get; set; }
        public string CastingCode { get; set; }
        public long MetalId { get; set; }
        public string MetalName { get; set; }
        public Guid ProcessID { get; set; }
        public string ProcessName { get; set; }
        public string nameofprocess { get; set; }
        public Guid OrderTranseId { get; set; }
        public string OrderNo { get; set; }
        public string Casting { get; set; }
    }
}
