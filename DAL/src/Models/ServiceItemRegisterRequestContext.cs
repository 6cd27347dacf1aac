/*
 * Carries paging, service item key, code and item type for the service item register. It is
 * declared in namespace DAL rather than DAL.Models.
 */
using System;

namespace DAL
{
    public partial class ServiceItemRegisterRequestContext
    {
        public int EntityId { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
        public Guid ServiceItemId { get; set; }
        public string ServiceCode { get; set; }
        public Guid PurchaseItemTypeId { get; set; }
    }
}
