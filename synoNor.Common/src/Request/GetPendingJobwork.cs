/*
 * Holds the filters for a pending job work query: a JO date range, ids, a plant and two display
 * switches, with no logic of its own.
 */
using System;

namespace synoNor.Common.Models.Request
{

    public class GetPendingJobwork
    {
        #region Public Properties

        public int EntityId { get; set; }
        public Guid CastingId { get; set; }
        public Guid SupplierId { get; set; }
        /// <summary>
        /// Unset dates stay DateTime.MinValue.
        /// </summary>
        public DateTime JOFromDate { get; set; }
        public DateTime JOToDate { get; set; }
        public string PlantId { get; set; }
        public Guid ProcessId { get; set; }
        public bool showHeatWise { get; set; }
        public bool showInMatrix { get; set; }

        #endregion
    }
}
