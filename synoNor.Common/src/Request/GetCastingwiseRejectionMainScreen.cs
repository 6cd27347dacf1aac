/*
 * Paged request model for the casting-wise rejection list, with a date range, casting, customer
 * and metal fields, plus a page number and page size.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetCastingwiseRejectionMainScreen
    {
        public int EntityId { get; set; }
        public Guid CastingId { get; set; }
        public Guid CustomerId { get; set; }
        public int MetalId { get; set; }
        public string CastingName { get; set; }
        public DateTime RejectionDateFrom { get; set; }
        public DateTime RejectionDateTo { get; set; }
        /// <summary>
        /// Both paging values default to 0 when unset, and nothing here enforces a minimum.
        /// </summary>
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
        public bool isRequestFromApp { get; set; }
        public int userId { get; set; }
        /// <summary>
        /// An int here, unlike the bool isPrintCustomerCode in GetCustomerCodeActive.
        /// </summary>
        public int printCustomerCode { get; set; }
    }
}
