/*
 * Carries the castings-on-hold register's filters and paging: rejection id, casting, heat, a date
 * range, plant ids as one string, and the user.
 */
using System;

namespace DAL.Models.Request
{
    public partial class CastingOnHoldRegisterRequestContext
    {
        public long RejectionId { get; set; }
        public Guid CastingId { get; set; }
        public string CastingName { get; set; }
        public string CastingCode { get; set; }
        public string HeatNo { get; set; }
        public int PageType { get; set; }
        /// <summary>
        /// PageType and IsPending are ints rather than bools.
        /// </summary>
        public int IsPending { get; set; }
        public string FileName { get; set; }
        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }
        public int EntityId { get; set; }
        public string PlantIdString { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
        public int UserId { get; set; }
    }
}
