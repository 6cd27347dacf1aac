/*
 * Carries one break reason as a string and nothing else.
 */
namespace synoNor.Common.Models.Response
{
    public class SetBreakTimeDetails
    {
        public string BreakReason { get; set; }
    }
}
