/*
 * Mold type option tied to a pattern and a job card, with sand type and core consumption;
 * SandTypeId and AvailableMold are strings, while the other ids are Guids.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetMoldType
    {
        public string Combi { get; set; }
        public string AvailableMold { get; set; }
        public string SandTypeId { get; set; }
        public string SandType { get; set; }
        public Guid MoldTypeId { get; set; }
        public Guid PatternId { get; set; }
        public Guid JobCardID { get; set; }
        public string CoreConsume { get; set; }
        public Guid Column1 { get; set; }
    }
}
