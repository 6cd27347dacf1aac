/*
 * Bundles three lists of ElementMaster, MechElementMaster and MicroStructureElementMaster rows,
 * each null until assigned.
 */
using System.Collections.Generic;

namespace synoNor.Common.Models.Response
{
    public class SetFetchElements
    {
        public List<ElementMaster> ElementMaster { get; set; }
        public List<MechElementMaster> MechElementMaster { get; set; }
        public List<MicroStructureElementMaster> MicroStructureElementMaster { get; set; }
    }

    public class ElementMaster
    {
        /// <summary>
        /// ElementMaster and MechElementMaster both carry an id, a name, a deleted flag and a
        /// sequence number, but only ElementMaster has IfActiveForSpectro.
        /// </summary>
        public long ElementId { get; set; }
        public string ElementName { get; set; }
        public bool IsDeleted { get; set; }
        public bool IfActiveForSpectro { get; set; }
        public long SequenceNo { get; set; }
    }
    public class MechElementMaster
    {
        public long ElementId { get; set; }
        public string ElementName { get; set; }
        public bool IsDeleted { get; set; }
        public long SequenceNo { get; set; }
    }
    public class MicroStructureElementMaster
    {
        /// <summary>
        /// Microstructure entries use MSId, MSName and SrNo instead and have no IsDeleted flag.
        /// </summary>
        public long MSId { get; set; }
        public string MSName { get; set; }
        public long SrNo { get; set; }
    }
}
