/*
 * Request model for month-wise production over a date range. isProductionDate is a bool switch.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetMonthWiseProduction
    {
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        public bool isProductionDate { get; set; }
        public int entityId { get; set; }
        public string plantId { get; set; }
    }
}
