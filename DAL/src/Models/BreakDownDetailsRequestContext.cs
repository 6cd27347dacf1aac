/*
 * Carries a breakdown details query: entity, an int parameter and page code, a date range and a
 * month-wise switch.
 */
using System;

namespace DAL.Models
{
    public partial class BreakDownDetailsRequestContext
    {
        public int EntityId { get; set; }
        public int Parameter { get; set; }
        public int PageCode { get; set; }
        public bool IsMonthWise { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
    }
}
