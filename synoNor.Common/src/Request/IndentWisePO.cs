/*
 * Paged filter for indent-wise purchase orders. It has item, indent code, PO number, reference
 * document and customer filters, and two date ranges: a start/end pair and an order date pair.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class IndentWisePO
    {
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
        public int InitialLoad { get; set; }
        public Guid PurchaseItemId { get; set; }
        public string IndentCode { get; set; }
        public string PoNumber { get; set; }
        public string ReferenceDocNo { get; set; }
        public Guid CustomerId { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        /// <summary>
        /// OrderDateFrom and OrderDateTo are independent of StartDate and EndDate, and any of them
        /// left unset stays DateTime.MinValue.
        /// </summary>
        public DateTime OrderDateFrom { get; set; }
        public DateTime OrderDateTo { get; set; }
        public int EntityId { get; set; }
        public string PlantId { get; set; }
        public string CreatedBy { get; set; }
        public string PageName { get; set; }
        public string ItemCode { get; set; }
        public string ItemName { get; set; }
        public string CustomerName { get; set; }
    }
}
