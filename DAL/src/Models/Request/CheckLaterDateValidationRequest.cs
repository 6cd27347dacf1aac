/*
 * Carries a number, a date, a series and an int Parameter, with both a long IntId and a nullable
 * Guid Id.
 */
using System;

namespace DAL.Models.Request
{
    public partial class CheckLaterDateValidationRequest
    {
        public int Parameter { get; set; }
        public string No { get; set; }
        public DateTime Date { get; set; }
        public int SeriesId { get; set; }
        public long IntId { get; set; }
        public int EntityId { get; set; }
        public Guid? Id { get; set; }
    }
}
