namespace synoNor.Common.Models.Response
{
    /// <summary>
    /// Consumable items used per machine operation, with the processed quantity and the item
    /// quantity as whole numbers.
    /// </summary>
    public class SetMachiningConsumableReport
    {
        /// <summary>
        /// Properies for SetMachiningConsumableReport of type string
        /// </summary>
        public string MachineName { get; set; }

        /// <summary>
        /// Properies for SetMachiningConsumableReport of type string
        /// </summary>
        public string OperationName { get; set; }

        /// <summary>
        /// Properies for SetMachiningConsumableReport of type number
        /// </summary>
        public long ProcessQty { get; set; }

        /// <summary>
        /// Properies for SetMachiningConsumableReport of type string
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// Properies for SetMachiningConsumableReport of type number
        /// </summary>
        public long Qty { get; set; }

        /// <summary>
        /// Properies for SetMachiningConsumableReport of type string
        /// </summary>
        public string CastingCode { get; set; }

        /// <summary>
        /// Properies for SetMachiningConsumableReport of type string
        /// </summary>
        public string CastingName { get; set; }
    }
}
