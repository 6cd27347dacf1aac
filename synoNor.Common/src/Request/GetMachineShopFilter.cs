/*
 * Request model for machine shop filters by entity and an integer parameter.
 */
namespace synoNor.Common.Models.Request
{
    public class GetMachineShopFilter
    {
        public int entityID { get; set; }
        public int parameter { get; set; }
    }
}
