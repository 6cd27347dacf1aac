/*
 * Broad request model for casting detail lookups. It mixes Guid, int and Int64 identifiers, a date
 * range, and many integer and boolean switches.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetCastingDetail
    {
        public Guid CastingId { get; set; }
        public String CastingName { get; set; }
        public String CastingCode { get; set; }
        /// <summary>
        /// Defaults to 1 instead of 0, so a caller that omits it still sends 1.
        /// </summary>
        public int viewPartNo { get; set; } = 1;
        public Int64 MetalID { get; set; }
        public Int64 UserID { get; set; }
        public Int64 MenuId { get; set; }
        public Guid ProcessId { get; set; }
        public Guid PrevProcess { get; set; }
        public Int64 TransferQty { get; set; }
        public Guid MachineId { get; set; }
        public int EntityID { get; set; }
        public String PlantID { get; set; }
        public bool PrintOrderNo { get; set; }
        public int PST { get; set; }
        public int QC { get; set; }
        public int LockRouteCardProcess { get; set; }
        public int IsDisplayAllprocess { get; set; }
        public string ISOCode { get; set; }
        public string PrevProcessIDs { get; set; }
        public Guid CustomerOrderId { get; set; }
        public int IsCastingDim { get; set; }
        /// <summary>
        /// Also defaults to 1. Every other integer property here starts at 0.
        /// </summary>
        public int isallLoad { get; set; } = 1;
        public bool isTestBarNotRequired { get; set; }
        /// <summary>
        /// A separate property from PlantID above. Setting one leaves the other null.
        /// </summary>
        public string plantId { get; set; }
        public Guid CustomerId { get; set; }

        public int IsForging { get; set; }
        public int AssemblyNotFetch { get; set; }
        public Guid ContractMasterID { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        /// <summary>
        /// An int that sits beside the Int64 MetalID. The two hold their values independently.
        /// </summary>
        public int Metal_Id { get; set; }

        public bool ShowHistory { get; set; }
        public bool IsAssembly { get; set; }
    }
}
