/*
 * Holds one customer name and its Guid key for a pending-report selection.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetPendingReportSupplier
    {
        public string CustomerName { get; set; }
        public Guid CustomerId { get; set; }
    }
}
