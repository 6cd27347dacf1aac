/*
 * Holds a customer flag string, an entity id and a page type.
 */
namespace synoNor.Common.Models.Request
{
    public class GetCustomerNameForRateContract
    {
        public string customerFlag { get; set; }
        public int entityId { get; set; }
        public int pageType { get; set; }
    }
}
