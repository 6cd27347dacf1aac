/*
 * Carries the filters and paging of the customer return register, with PageCode as a free string;
 * DateFrom and DateTo are non-nullable, so an omitted date is DateTime's default, not null.
 */
using System;

namespace DAL.Models.Request
{
    public partial class CustomerReturnRegisterRequestContext
    {
        public int EntityId { get; set; }
        public string PlantId { get; set; }
        public Guid CastingID { get; set; }
        public Guid CustomerId { get; set; }
        public long CustomerReturnId { get; set; }
        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
        public string PageCode { get; set; }
    }
}
