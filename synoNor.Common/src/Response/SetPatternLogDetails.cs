/*
 * Holds one pattern log entry that links a log id to a pattern id and code, with the apply date,
 * status and reason all kept as text.
 */
using System;

namespace synoNor.Common.Models.Response
{
   public class SetPatternLogDetails
    {
        public Guid PatternLogId { get; set; }
        public Guid PatternId { get; set; }
        public string PatternCode { get; set; }
        public string ApplyDate { get; set; }
        public string Status { get; set; }
        public string Reason { get; set; }



    }
}
