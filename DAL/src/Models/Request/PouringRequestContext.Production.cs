/*
 * Adds die production members to the PouringRequestContext class. It also defines DieTimeDetail,
 * the delay row that the DieDtTimeDetail list holds.
 */
using System;
using System.Collections.Generic;

namespace DAL.Models.Request
{
    public partial class PouringRequestContext
    {
        public int RowId { get; set; }
        /// <summary>
        /// btnDelayReason is a bool despite its button-style name, and so is lnkBOQStock below.
        /// </summary>
        public bool btnDelayReason { get; set; }
        public Guid MachineId { get; set; }
        public Guid DieID { get; set; }
        public string DieName { get; set; }
        public string MachineName { get; set; }
        public string MetalName { get; set; }
        public int NoOfShots { get; set; }
        public int SelectedOperatorId { get; set; }
        public string OurEntryNo { get; set; }
        public Guid UniqueId { get; set; }
        public long HeatCodeID { get; set; }
        public bool lnkBOQStock { get; set; }
        public string BatchTable { get; set; }
        /// <summary>
        /// Its element type is dgvitementry, while the member named dgvitementry in the melting
        /// part is a List&lt;dgvbatch&gt;. The member name and the type name coincide but refer to
        /// different things.
        /// </summary>
        public List<dgvitementry> Diedgvitementry { get; set; }
        /// <summary>Time rows of the production: delay reasons with their start and end.</summary>
        public List<DieTimeDetail> DieDtTimeDetail { get; set; }
    }

    /// <summary>A delay entered against a production: the reason and the time lost.</summary>
    public partial class DieTimeDetail
    {
        public long ReasonId { get; set; }
        public string Reason { get; set; }
        /// <summary>
        /// The time lost comes from subtracting StartTime from EndTime. For example, a start of
        /// 10:15 and an end of 10:45 give a TimeSpan of 30 minutes.
        /// </summary>
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public string Remark { get; set; }
    }
}
