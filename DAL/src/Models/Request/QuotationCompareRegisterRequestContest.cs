/*
 * Holds the keys, numbers and names of a quotation comparison request. The RFQ appears both as a
 * long key and as a string number, and the purchase item both as a Guid and as a name.
 */
using System;

namespace DAL.Models.Request
{
    public partial class QuotationCompareRegisterRequestContest
    {
        public int EntityId { get; set; }
        public long RFQId { get; set; }
        public string RFQNo { get; set; }
        public Guid PurchaseItemId { get; set; }
        public string ItemName { get; set; }
        public Guid QuotationCompareId { get; set; }
        public long UserId { get; set; }
        public string CreatedBy { get; set; }
    }
}
