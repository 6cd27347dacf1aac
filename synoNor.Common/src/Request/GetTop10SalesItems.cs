/*
 * Names the entity and plant for a top-ten sales items request.
 */
namespace synoNor.Common.Models.Request
{
    public class GetTop10SalesItems
    {
        public int entityId { get; set; }
        public string plantId { get; set; }
    }
}
