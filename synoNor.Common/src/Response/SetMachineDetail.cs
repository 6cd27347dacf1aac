/*
 * Identifies a machine by Guid together with its equipment code and type.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetMachineDetail
    {
        public Guid MachineId { get; set; }
        public string EquipmentCode { get; set; }
        public string EquipmentType { get; set; }
    }
}
