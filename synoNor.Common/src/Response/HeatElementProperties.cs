/*
 * Holds one element's minimum, maximum and two achieved values for a batch and grade, all as
 * strings, so a range check against ElementsMin and ElementsMax must parse them first.
 */
namespace synoNor.Common.Models.Response
{
    public class HeatElementProperties
    {
        public long BatchId { get; set; }
        public int GradePrimeId { get; set; }
        public int GradeSubId { get; set; }
        public string ElementsName { get; set; }
        public string ElementsMin { get; set; }
        public string ElementsMax { get; set; }
        public string ElementsAchieved1 { get; set; }
        public string ElementsAchieved2 { get; set; }
        public string GradeName { get; set; }
        public string HeatId1 { get; set; }
        public string HeatId2 { get; set; }
    }
}
