/*
 * Carries the bill pass register's filters: bill pass and invoice Guids, a long inward id, a date
 * range and the user.
 */
using System;

namespace DAL.Models.Request
{
    public partial class BillPassRegisterRequestContext
    {
        public int entityId { get; set; }
        public Guid BillPassId { get; set; }
        public Guid PurchaseInvoiceId { get; set; }
        public long InwardId { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public long UserId { get; set; }
    }
}
