/*
 * Holds entity, page type, an edit switch and plant text for a pattern request.
 */
namespace synoNor.Common.Models.Request
{
    public class clsPattern
    {
        public int EntityId { get; set; }
        public int PageType { get; set; }
        public bool IsEdit { get; set; }

        public string PlantIdString { get; set; }
    }
}
