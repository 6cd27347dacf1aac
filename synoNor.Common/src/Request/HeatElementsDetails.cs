/*
 * Sends element readings for one batch: HeatElementsDetails names the batch and tab and holds a
 * list of HeatElementsAchievedData rows, each keyed by prime and sub grade ids.
 */
using synoNor.Models;
using System.Collections.Generic;

namespace synoNor.Common.Models.Request
{
    public class HeatElementsDetails
    {
        public int BatchId { get; set; }
        public int TabName { get; set; }

        public List<HeatElementsAchievedData> lstHeatElementsAchievedData { get; set; }
    }

    public class HeatElementsAchievedData
    {
        public int GradePrimeId { get; set; }
        public int GradeSubId { get; set; }
        public string ElementsAchieved1 { get; set; }
        public string ElementsAchieved2 { get; set; }
        public string HeatId1 { get; set; }
        public string HeatId2 { get; set; }
    }
}
