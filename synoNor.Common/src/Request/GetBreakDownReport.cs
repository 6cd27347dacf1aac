/*
 * Holds breakdown report filters: an int parameter and page code, a month-wise switch, entity id
 * and a from and to date.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetBreakDownReport
    {
        public int parameter { get; set; }
        public int pageCode { get; set; }
        public bool IsMonthWise { get; set; }
        public int entityId { get; set; }
        public DateTime fromDate { get; set; }
        public DateTime toDate { get; set; }
    }
}
