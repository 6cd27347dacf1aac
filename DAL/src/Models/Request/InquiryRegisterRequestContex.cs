/*
 * Carries the filters and paging of the inquiry register, including the Active and IsAll flags and
 * InitialLoad as an int; the dates are non-nullable, so an omitted one is DateTime's default.
 */
using System;

namespace DAL.Models.Request
{
    public partial class InquiryRegisterRequestContex
    {
        public bool Active { get; set; }
        public Guid CustomerId { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public int EntityId { get; set; }
        public int InitialLoad { get; set; }
        public long InquiryId { get; set; }
        public long InquiryTransId { get; set; }
        public bool IsAll { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
        public string PlantId { get; set; }
        public int SeriesId { get; set; }
    }
}
