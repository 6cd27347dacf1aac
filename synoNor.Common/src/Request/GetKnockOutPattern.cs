/*
 * Holds only an entity id and plant text.
 */
namespace synoNor.Common.Models.Request
{
    public class GetKnockOutPattern
    {
        public int EntityId { get; set; }
        public string PlantId { get; set; }
    }
}
