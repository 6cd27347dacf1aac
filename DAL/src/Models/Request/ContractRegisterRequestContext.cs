/*
 * Carries the contract register's filters: a long contract id, customer, entity, a text plant id
 * and a date range.
 */
using System;

namespace DAL.Models.Request
{
    public partial class ContractRegisterRequestContext
    {
        public long ContractId { get; set; }
        public Guid CustomerId { get; set; }
        public int EntityId { get; set; }
        public string PlantId { get; set; }
        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }
    }
}
