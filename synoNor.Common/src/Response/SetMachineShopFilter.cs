/*
 * Filter options for a machine-shop view, pairing each casting, machine, customer and contractor
 * id with its display name.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetMachineShopFilter
    {
        public Guid CastingId { get; set; }
        public string CastingName { get; set; }
        public string CastingCode { get; set; }
        public Guid MachineId { get; set; }
        public string MachineName { get; set; }
        public Guid CustomerId { get; set; }
        public string CustomerName { get; set; }
        /// <summary>
        /// ContractorId is a long while the other three ids are Guids.
        /// </summary>
        public long ContractorId { get; set; }
        public string ContractorName { get; set; }
    }
}
