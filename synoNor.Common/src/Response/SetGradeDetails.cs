/*
 * Pairs a long metal id with its name as a grade entry.
 */
namespace synoNor.Common.Models.Response
{
    public class SetGradeDetails
    {
        public long MetalId { get; set; }
        public string MetalName { get; set; }
    }
}
