/*
 * Holds a job order number and its Int64 id, with both of its dates kept as strings.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class SetJONo
    {
        public string JONO { get; set; }
        public Int64 JOID { get; set; }
        public string Jodate { get; set; }
        public string JONO_DATE { get; set; }
    }
}
