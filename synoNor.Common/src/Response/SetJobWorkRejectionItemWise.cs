namespace synoNor.Common.Models.Response
{
    /// <summary>
    /// Job-work rejection row per casting and job order, with order and rejected quantities and
    /// weights.
    /// </summary>
    public class SetJobWorkRejectionItemWise
    {
        /// <summary>
        /// Properies for SetJobWorkRejectionItemWise of type string
        /// </summary>
        public string CastingCode { get; set; }
        public string CastingName { get; set; }
        public string MetalName { get; set; }
        public string jono { get; set; }

        /// <summary>
        /// Properies for SetJobWorkRejectionItemWise of type number
        /// </summary>
        public long JOQty { get; set; }

        /// <summary>
        /// Properies for SetJobWorkRejectionItemWise of type number
        /// </summary>
        public decimal JOWeight { get; set; }

        /// <summary>
        /// Properies for SetJobWorkRejectionItemWise of type number
        /// </summary>
        public long RejQty { get; set; }

        /// <summary>
        /// Properies for SetJobWorkRejectionItemWise of type number
        /// </summary>
        public decimal RejWeight { get; set; }

        /// <summary>
        /// Properies for SetJobWorkRejectionItemWise of type number
        /// </summary>
        public decimal RejPer { get; set; }

        /// <summary>
        /// Properies for SetJobWorkRejectionItemWise of type number
        /// </summary>
        public long JOID { get; set; }
        /// <summary>
        /// Job order number and date as received in one text field.
        /// </summary>
        public string JONO_DATE { get; set; }
    }
}
