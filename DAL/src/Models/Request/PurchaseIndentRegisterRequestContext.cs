/*
 * Holds entity, plant, paging, date range and key filters for the purchase indent register, along
 * with a status string and three status flags.
 */
using System;

namespace DAL.Models.Request
{
    public partial class PurchaseIndentRegisterRequestContext
    {
        public int EntityId { get; set; }
        public string PlantId { get; set; }
        public string Type { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public long IndentID { get; set; }
        public long EmployeeId { get; set; }
        public Guid DepartmentId { get; set; }
        public Guid PurchaseItemId { get; set; }
        public string indentstatus { get; set; }
        /// <summary>
        /// IsDelivered, IsShortClose and IsALL are separate bools and are all false unless set.
        /// Nothing here stops more than one of them from being true.
        /// </summary>
        public bool IsDelivered { get; set; }
        public bool IsShortClose { get; set; }
        public bool IsALL { get; set; }
    }
}
