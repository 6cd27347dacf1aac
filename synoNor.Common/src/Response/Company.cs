/*
 * Pairs a numeric entity id with an organization name.
 */
namespace synoNor.Common.Models.Response
{
    public class Company
    {
        public int EntityId { get; set; }
        public string NameOfOrganization { get; set; }
    }
}
