/*
 * Holds tonnage filters: casting name and Guid, customer Guid, a date range, plant, entity, and
 * two int values, FYMonth and IsSummary.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetCustomerTonnage
    {
        public string CastName { get; set; }
        public Guid CustID { get; set; }
        public Guid CastingID { get; set; }
        public DateTime Datefrom { get; set; }
        public DateTime DateTo { get; set; }
        public string PlantID { get; set; }
        public int EntityID { get; set; }
        public int FYMonth{ get; set; }
        public int IsSummary{ get; set; }
    }
}
