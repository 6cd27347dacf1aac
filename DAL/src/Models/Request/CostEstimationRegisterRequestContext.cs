/*
 * Carries the filters and paging of the cost estimation register; entityId and plantId are spelled
 * in lower case, so code naming them must match that casing.
 */
using System;

namespace DAL.Models.Request
{
    public partial class CostEstimationRegisterRequestContext
    {
        public int entityId { get; set; }
        public string plantId { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
        public int InitialLoad { get; set; }
        public string CustomerName { get; set; }
        public long EvaluationSheetId { get; set; }
        public string ItemName { get; set; }
        public long InquiryId { get; set; }
    }
}
