/*
 * Describes one core box a production consumes, with its quantities, stock and consumption flag,
 * as plain settable properties with no checks or derived values.
 */
using System;

namespace DAL.Models.Request
{
    /// <summary>A core box a production consumes.</summary>
    public partial class CoreItem
    {
        public Guid CoreBoxID { get; set; }
        public string CoreBoxName { get; set; }
        public double Qty { get; set; }
        public double CoreperCasting { get; set; }
        public double ViewQty { get; set; }
        public double Stock { get; set; }
        public bool CoreConsumption { get; set; }
        public double CoreConsumedQty { get; set; }
    }
}
