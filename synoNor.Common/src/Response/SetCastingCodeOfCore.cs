/*
 * Links a core box to a casting by the casting's name, code and Guid id.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetCastingCodeOfCore
    {
        public Guid CoreBoxID { get; set; }
        public string CoreBoxName { get; set; }
        /// <summary>
        /// UsedFor is a bool, so it has only two states.
        /// </summary>
        public bool UsedFor { get; set; }
        public string CastingName { get; set; }
        public string CastingCode { get; set; }
        public Guid CastingId { get; set; }
    }
}
