/*
 * Carries filters and paging for a customer GRN register; DateFrom and DateTo are non-nullable, so
 * they always hold a date.
 */
using System;

namespace DAL.Models.Request
{
    public partial class CustomerGRNRegister
    {
        public int EntityId { get; set; }
        public string PlantId { get; set; }
        public Guid CustomerId { get; set; }
        public long GRNId { get; set; }
        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
    }
}
