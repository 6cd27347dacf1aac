namespace synoNor.Common.Models.Response
{
    /// <summary>
    /// Daily machining target against actual output for one process, machine and operator.
    /// </summary>
    public class SetMachiningTargetVSActual
    {
        /// <summary>
        /// Properies for SetMachiningTargetVSActual of type string
        /// </summary>
        public string ProcessDate { get; set; }

        /// <summary>
        /// Properies for SetMachiningTargetVSActual of type string
        /// </summary>
        public string CastingName { get; set; }

        /// <summary>
        /// Properies for SetMachiningTargetVSActual of type string
        /// </summary>
        public string CastingCode { get; set; }

        /// <summary>
        /// Properies for SetMachiningTargetVSActual of type string
        /// </summary>
        public string ProcessName { get; set; }

        /// <summary>
        /// Properies for SetMachiningTargetVSActual of type string
        /// </summary>
        public string NoOfHours { get; set; }

        /// <summary>
        /// Properies for SetMachiningTargetVSActual of type number
        /// </summary>
        public long TargetQty { get; set; }

        /// <summary>
        /// Properies for SetMachiningTargetVSActual of type number
        /// </summary>
        public long ActualProdQty { get; set; }

        /// <summary>
        /// Properies for SetMachiningTargetVSActual of type string
        /// </summary>
        public string Remarks { get; set; }

        /// <summary>
        /// Properies for SetMachiningTargetVSActual of type string
        /// </summary>
        public string MachineName { get; set; }

        /// <summary>
        /// Properies for SetMachiningTargetVSActual of type string
        /// </summary>
        public string Operator { get; set; }
    }
}
