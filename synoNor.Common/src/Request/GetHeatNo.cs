/*
 * Request model for heat numbers, scoped by entity and plant.
 */
namespace synoNor.Common.Models.Request
{
    public class GetHeatNo
    {
        public int entityId { get; set; }
        public string plantId { get; set; }
    }
}
