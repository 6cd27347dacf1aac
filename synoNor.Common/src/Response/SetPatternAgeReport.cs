/*
 * Pattern age row: code, two inward-date texts, an int age and the casting text.
 */
namespace synoNor.Common.Models.Response
{
    public class SetPatternAgeReport
    {
        public string PatternCode { get; set; }
        public string PatternInwardDate { get; set; }
        public string PInwardDate { get; set; }
        public int PatternAge { get; set; }
        public string Casting { get; set; }
    }
}
