/*
 * Adds the production filters to CastingRequestContext: a date range, a casting name, machine and
 * process Guids, and several switches.
 */
using System;

namespace DAL.Models
{
    public partial class CastingRequestContext
    {
        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }
        public string CastingName { get; set; }
        /// <summary>
        /// These switches are ints rather than bools, so they default to 0 and can carry more than
        /// two values.
        /// </summary>
        public int AssemblyNotFetch { get; set; }
        public int ViewPartNo { get; set; }
        public int IsForging { get; set; }
        public int isallLoad { get; set; }
        public bool isTestBarNotRequired { get; set; }
        public int Parameter { get; set; }
        public bool IsAssembly { get; set; }
        public bool IsOnlyRouteCasting { get; set; }
        public Guid MachineId { get; set; }
        public Guid ProcessId { get; set; }
    }
}
