/*
 * Holds a long id, display text and an int IsDefault value.
 */
namespace synoNor.Common.Models.Request
{
    public class SetCondOfSupply
    {
        public long Id { get; set; }
        public string Displaytext { get; set; }
        public int IsDefault { get; set; }
    }
}
