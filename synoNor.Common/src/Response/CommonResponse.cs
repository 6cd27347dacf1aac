/*
 * Wraps any payload and any error details as untyped objects.
 */
namespace synoNor.Common.Models.Response
{
    public class CommonResponse
    {
        public object Data { get; set; }
        public  object ErrorDetails { get; set; }
    }
}
