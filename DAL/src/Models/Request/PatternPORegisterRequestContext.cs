/*
 * Query values for the pattern PO register: paging, an initial-load marker, status and display
 * switches, item, customer and order filters by id, code or name, a date window, a series, scope
 * and creator.
 */
using System;

namespace DAL.Models.Request
{
    public partial class PatternPORegisterRequestContext
    {
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
        /// <summary>
        /// An int, while the status switches beside it are bools.
        /// </summary>
        public int InitialLoad { get; set; }
        public bool OrderStatus { get; set; }
        public bool ShowAll { get; set; }
        public bool CancelStatus { get; set; }
        public Guid ItemId { get; set; }
        public string ItemCode { get; set; }
        public Guid CustomerId { get; set; }
        public string CustomerName { get; set; }
        public string CustomerOrderNo { get; set; }
        public Guid CustomerOrderId { get; set; }
        public Guid PurchaseOrderId { get; set; }
        public string ItemName { get; set; }
        /// <summary>
        /// These are not nullable, so an end left unset is DateTime.MinValue.
        /// </summary>
        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }
        public int SeriesId { get; set; }
        public int EntityId { get; set; }
        public string PlantId { get; set; }
        public string CreatedBy { get; set; }
        public bool ChkWithBasicDetails { get; set; }
        public bool PODownload { get; set; }
    }
}
