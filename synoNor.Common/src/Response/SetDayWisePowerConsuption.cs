/*
 * Two shapes for day-wise power use: one keys TotalUnit by a DayNo string, the other by a DateTime
 * DayNo.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetDayWisePowerConsuption
    {
        public string DayNo { get; set; }
        public decimal TotalUnit { get; set; }
    }
    public class SetDayWisePowerConsuption_isDayWise
    {
        public DateTime DayNo { get; set; }
        public decimal TotalUnit { get; set; }
    }
}
