/*
 * Pairs an integer plant id with its name.
 */
namespace synoNor.Common.Models.Response
{
   public class SetPlantDetail
    {
        public int PlantId { get; set; }
        public string PlantName { get; set; }
    }
}
