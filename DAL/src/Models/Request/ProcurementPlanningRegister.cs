/*
 * Carries paging, a date range, a procurement master key and text filters for the procurement
 * planning register. StartDate and EndDate are DateTime, while FromDate, ToDate and
 * ProcurementDate are strings.
 */
using System;

namespace DAL.Models.Request
{
    public partial class ProcurementPlanningRegister
    {
        public int EntityId { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public Guid ProcurementMstID { get; set; }
        public string Type { get; set; }
        /// <summary>
        /// Rate is a string rather than a number, so it is not checked as numeric here.
        /// </summary>
        public string Rate { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string ProcurementDate { get; set; }
        public string CastingName { get; set; }
        public string CastingCode { get; set; }
        public string CreatedBy { get; set; }
    }
}
