/*
 * Holds a customer group's Guid with its code, name and short code strings.
 */
namespace synoNor.Common.Models.Request
{
    public class SetCustomerGroupDetails
    {
        public System.Guid CustomerGroupId { get; set; }
        public string GroupCode { get; set; }
        public string GroupName { get; set; }
        public string GroupShortCode { get; set; }
    }
}
