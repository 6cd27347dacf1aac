/*
 * Two result sets for comparing dispatch and return: totals per month and totals per casting, each
 * giving DisWt and ReturnWeight as decimals. Both lists are null until assigned. The monthly rows
 * carry a numeric DispatchMonthInDigit next to the MonthField text.
 */
using System.Collections.Generic;

namespace synoNor.Common.Models.Response
{
    public class SetDispatchVsReturnData
    {
        public List<DispatchVsReturnData> DispatchVsReturnData { get; set; }
        public List<CastingData> CastingData { get; set; }
    }

    public class DispatchVsReturnData
    {
        public string DispatchYear { get; set; }
        public int DispatchMonthInDigit { get; set; }
        public string MonthField { get; set; }
        public decimal DisWt { get; set; }
        public decimal ReturnWeight { get; set; }
    }
    public class CastingData
    {
        public  string CastingCode{ get; set; }
        public  string CastingName { get; set; }
        public decimal DisWt { get; set; }
        public decimal ReturnWeight { get; set; }
    }


}
