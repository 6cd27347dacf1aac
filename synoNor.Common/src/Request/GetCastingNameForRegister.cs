/*
 * Holds an export switch with entity and plant as request filters.
 */
namespace synoNor.Common.Models.Request
{
    public class GetCastingNameForRegister
    {
        public bool isExport { get; set; }
        public int entityId { get; set; }
        public string plantId { get; set; }
    }

}
