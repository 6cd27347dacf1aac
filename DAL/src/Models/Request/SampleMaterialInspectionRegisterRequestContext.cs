/*
 * Carries plant, date range, purchase item, GRN number and image path filters for the sample
 * inspection register.
 */
using System;

namespace DAL.Models.Request
{
    /// <summary>
    /// Filters of the sample material inspection register.
    /// </summary>
    public partial class SampleMaterialInspectionRegisterRequestContext
    {
        public int EntityId { get; set; }
        public string PlantId { get; set; }
        /// <summary>
        /// FromDate and ToDate are nullable, so unlike the plain DateTime ranges in other requests
        /// they can hold no value.
        /// </summary>
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        public Guid PurchaseItemId { get; set; }
        public string GRNNo { get; set; }
        public long ImagePathId { get; set; }
    }
}
