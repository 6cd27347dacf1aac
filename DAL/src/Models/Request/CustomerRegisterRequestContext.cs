/*
 * Carries the filters, paging and user of a customer register request; CustomerName, CustomerCode
 * and Active sit beside CustomerId and ImagePathId as plain settable values.
 */
using System;

namespace DAL.Models.Request
{
    public partial class CustomerRegisterRequestContext
    {
        public Guid CustomerId { get; set; }
        public int ImagePathId { get; set; }
        public int EntityId { get; set; }
        public string PlantId { get; set; }
        public string CustomerName { get; set; }
        public string CustomerCode { get; set; }
        public bool Active { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
        public int UserId { get; set; }
    }
}
