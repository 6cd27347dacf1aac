/*
 * Holds a broad casting lookup request: casting, die and plan identifiers, plant as both text and
 * long, metal, casting name, several int switches, an item analysis flag and a mold plan date.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetCastingCodeCastingNameTypeWise
    {
        public Guid castingId { get; set; }
        public int entityId { get; set; }
        public string plantIdString { get; set; }
        public long PlantId { get; set; }
        public int metalId { get; set; }
        public string castingName { get; set; }
        public Guid dieId { get; set; }
        public long planMasterId { get; set; }
        public int isAllLoad { get; set; }
        public int isForging { get; set; }
        public int isAllCastings { get; set; }
        public string isType { get; set; }
        public DateTime MoldPlanDate { get; set; }
        public bool IsItemAnalysis { get; set; }
        /// <summary>
        /// AssemblyOrCasting starts at -1 rather than an int's default 0, so an object built
        /// without setting it carries -1.
        /// </summary>
        public int AssemblyOrCasting { get; set; } = -1;
        public int IsAssembly { get; set; }
    }
}
