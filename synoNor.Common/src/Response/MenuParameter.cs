/*
 * A single string key and value pair, with no check on either.
 */
namespace synoNor.Common.Models.Response
{
    public class MenuParameter
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
