/*
 * Holds the query values for the material issue register: entity and plant scope, an optional date
 * window, item, department and employee filters, and paging.
 */
using System;

namespace DAL.Models.Request
{
    /// <summary>
    /// Filters and paging of the material issue register and its reports; IssueId picks one issue.
    /// </summary>
    public partial class MaterialTransferIssueRegisterRequestContext
    {
        public int EntityId { get; set; }
        public string PlantId { get; set; }
        /// <summary>
        /// Nullable, so either end of the date window can be left unset, while the Guid and numeric
        /// filters below cannot be null.
        /// </summary>
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        public long SeriesId { get; set; }
        public Guid PurchaseItemGroupId { get; set; }
        public Guid PurchaseItemCategoryId { get; set; }
        public Guid PurchaseItemTypeId { get; set; }
        public Guid PurchaseItemId { get; set; }
        public long DepartmentId { get; set; }
        public long EmployeeId { get; set; }
        public long IssueId { get; set; }
        public string IssueNo { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
    }
}
