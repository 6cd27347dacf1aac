/*
 * Provides three request shapes around set rates: a history filter by set, customer, entity and
 * plant, a customer-and-entity rate query, and a lone set name.
 */
using synoNor.Models;
using System;

namespace synoNor.Common.Models.Request
{
    public class GetSetRateHistoryData
    {
        public Guid SetId { get; set; }
        public Guid customerId { get; set; }
        public string SetName { get; set; }
        public int EntityId { get; set; }
        public string PlantId { get; set; }
    }
    public class GetSetRate
    {
        public Guid customerId { get; set; }
        public int EntityId { get; set; }
    }
    public class GetSetName
    {
        public string SetName { get; set; }
    }
}
