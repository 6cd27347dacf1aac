/*
 * Holds single values: a long stock count in one class and a double weight in the other.
 */
namespace synoNor.Common.Models.Response
{
    public class SetStock
    {
        public long Stock { get; set; }
    }

    public class SetWeight
    {
        public double Weight { get; set; }
    }
}
