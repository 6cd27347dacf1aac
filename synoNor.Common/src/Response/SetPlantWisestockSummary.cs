/*
 * Holds one stock summary row for a casting, metal and plant, with the stock as a long count.
 */
namespace synoNor.Common.Models.Response
{
  public  class SetPlantWiseStockSummary
    {
        public string CastingName { get; set; }
        /// <summary>
        /// Unlike the other members, castingCode starts in lower case, and case-sensitive binding
        /// must match it.
        /// </summary>
        public string castingCode { get; set; }
        public string MetalName { get; set; }
        public string PlantName { get; set; }
        public string PlantCode { get; set; }
        public long Stock { get; set; }
    }
}
