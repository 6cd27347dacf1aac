/*
 * Request model for a dispatch slip report, keyed by dispatch id and entity, with page name, heat
 * code and display switches.
 */
namespace synoNor.Common.Models.Request
{
    public class GetDispatchSlipReport
    {
        public int DispatchId { get; set; }
        public int EntityId { get; set; }
        public string PageName { get; set; }
        public string HeatCodeName { get; set; }
        public bool IsShowSummary { get; set; }
        /// <summary>
        /// IsApprove, ApproveValue and ApproveFinalValue are three separate bools, and nothing here
        /// keeps them consistent.
        /// </summary>
        public bool IsApprove { get; set; }
        public bool ApproveValue { get; set; }
        public int AccessRight { get; set; }
        public bool ApproveFinalValue { get; set; }
    }
}
