/*
 * Pairs a furnace name with its int id for furnace lookups.
 */
namespace synoNor.Common.Models.Response
{
    public class SetFurnace
    {
        public string Furnace { get; set; }
        public int FurnaceId { get; set; }
    }
}
