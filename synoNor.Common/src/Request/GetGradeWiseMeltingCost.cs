/*
 * Holds melting cost filters: a date range, inward batch-wise switch, metal id and name, entity,
 * CreatedBy and PageName text, an int IsApp and a batch id.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetGradeWiseMeltingCost
    {
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public bool IsInwardBatchWise { get; set; }
        public int MetalId { get; set; }
        public string MetalName { get; set; }
        public int EntityId { get; set; }
        public string CreatedBy { get; set; }
        public string PageName { get; set; }
        public int IsApp { get; set; }
        public int BatchId { get; set; }
    }
}
