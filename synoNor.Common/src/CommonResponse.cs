/*
 * Carries a response payload as a string alongside untyped error details.
 */
namespace synoNor.Common.Models
{
    public class CommonResponse
    {
        public string Data { get; set; }
        public object ErrorDetails { get; set; }
    }
}
