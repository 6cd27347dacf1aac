/*
 * Bundles the date range, casting, customer, process and display switches for a pending job work
 * status request as plain properties.
 */
using System;

namespace synoNor.Common.Models.Request
{

    public class GetPendingJobWorkStatus
    {
        #region Public Properties

        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        public Guid castingId { get; set; }
        public Guid customerId { get; set; }
        public Guid processId { get; set; }
        /// <summary>
        /// The three show flags are independent bools, each false unless set.
        /// </summary>
        public bool showHeatWise { get; set; }
        public bool showHeatCode { get; set; }
        public int entityId { get; set; }
        public string plantId { get; set; }
        public bool showInMatrix { get; set; }

        #endregion
    }
}
