/*
 * Pairs a quotation key with an int user id.
 */
using System;

namespace DAL.Models.Request
{
    public partial class QuotationRegister
    {
        public long QuotationId { get; set; }
        public int UserId { get; set; }
    }
}
