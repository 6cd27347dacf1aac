/*
 * Carries one customer and a start/end date pair for a stock transfer break-up request.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetStockTransferBreakUp
    {
        public Guid customerId { get; set; }
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
    }
}
