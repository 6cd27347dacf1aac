/*
 * Pairs a plant request of user, entity and plant text with a second class holding a plant name
 * and an int PlantId.
 */
namespace synoNor.Common.Models.Request
{
    public class FetchPlantDataForCastingWiseRejection
    {
        public int UserId { get; set; }
        public int EntityID { get; set; }
        public string PlantId { get; set; }
    }
    public class SetFetchPlantDataForCastingWiseRejection
    {
        public string PlantName { get; set; }

        public int PlantId { get; set; }
    }

}
