using System;

namespace synoNor.Common.Models.Response
{
    /// <summary>
    /// Machine idle-time row: a break reason and type with the time difference as a whole number.
    /// </summary>
    public class SetMachineIdealTimeReport
    {
        /// <summary>
        /// Properies for SetMachineIdealTimeReport of type string
        /// </summary>
        public string MachineName { get; set; }

        /// <summary>
        /// Properies for SetMachineIdealTimeReport of type number
        /// </summary>
        public long Type { get; set; }

        /// <summary>
        /// Properies for SetMachineIdealTimeReport of type string
        /// </summary>
        public string BreakReason { get; set; }

        /// <summary>
        /// Properies for SetMachineIdealTimeReport of type string
        /// </summary>
        public string TypeName { get; set; }

        /// <summary>
        /// Properies for SetMachineIdealTimeReport of type number
        /// </summary>
        public long TimeDifference { get; set; }
    }
}
