/*
 * Holds a single group name as a request value.
 */
namespace synoNor.Common.Models.Request
{
    public class CondOfSupply
    {
        public string GroupName { get; set; }
    }
}
