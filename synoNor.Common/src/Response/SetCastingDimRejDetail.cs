/*
 * Holds one dimensional-rejection row: quantities, a rejection date kept as text, and the
 * parameter detail id and header text.
 */
namespace synoNor.Common.Models.Response
{
    public class SetCastingDimRejDetail    {
        /// <summary>
        /// Qty is Int64, while the inspection counts are plain int.
        /// </summary>
        public System.Int64 Qty { get; set; }
        public string RejectionDate { get; set; }
        public int InspQty { get; set; }
        public int TotalInspQty { get; set; }
        public int ParameterdetailId { get; set; }
        public string HeaderText { get; set; }
    }
}
