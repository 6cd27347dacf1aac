/*
 * Holds the date range, pattern, operator, customer and plant filters for a molding report
 * request, plus the includeZero and availableStock switches, and has no behavior of its own.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetMoldingReport
    {
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        public Guid patternID { get; set; }
        public long operatorId { get; set; }
        public bool includeZero { get; set; }
        public bool availableStock { get; set; }
        public Guid customerID { get; set; }
        public int entityID { get; set; }
        public string plantId { get; set; }
    }
}
