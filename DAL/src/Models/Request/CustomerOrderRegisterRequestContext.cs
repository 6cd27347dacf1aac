/*
 * Carries the filters, paging and action values of the customer order register screens, including
 * the Active, All and Cancel flags and a free-text Reason, all as plain settable properties.
 */
using System;
using System.Collections.Generic;

namespace DAL.Models.Request
{
    public partial class CustomerOrderRegisterRequestContext
    {
        public bool Active { get; set; }
        public bool All { get; set; }
        public bool Cancel { get; set; }
        public Guid CastingId { get; set; }
        public string CastingName { get; set; }
        public int CondOfSupply { get; set; }
        public Guid CustomerID { get; set; }
        public string CustomerOrderNo { get; set; }
        public long CustomerOrderId { get; set; }
        /// <summary>
        /// DeletedOn, StartDate and EndDate are non-nullable, so an omitted date arrives as
        /// DateTime's default rather than null.
        /// </summary>
        public DateTime DeletedOn { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public int EntityId { get; set; }
        public int InitialLoad { get; set; }
        public int InvoiceSeriesId { get; set; }
        public int MetalId { get; set; }
        public string MetalName { get; set; }
        public string OaSRNo { get; set; }
        public long OrderID { get; set; }
        public long OrderItemId { get; set; }
        public int OrderStatus { get; set; }
        public string OtherName { get; set; }
        public string PageName { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
        /// <summary>
        /// PlantId and PlantIdString are two separate properties; setting one does not fill the
        /// other.
        /// </summary>
        public int PlantId { get; set; }
        public string PlantIdString { get; set; }
        public int SeriesId { get; set; }
        public int UserId { get; set; }
        public bool ViewBlock { get; set; }
        public string Reason { get; set; }
    }
}
