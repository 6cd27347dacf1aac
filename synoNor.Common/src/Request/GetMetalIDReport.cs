/*
 * Wraps a single batch number as the request for the metal id report.
 */
namespace synoNor.Common.Models.Request
{
    public class GetMetalIDReport
    {
        public int batchID { get; set; }
    }
}
