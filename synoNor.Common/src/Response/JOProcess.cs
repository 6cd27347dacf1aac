/*
 * Describes a job order process by name, id and short code, and holds a heat-wise flag as a
 * string.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class JOProcess
    {
        public string ProcessName { get; set; }
        public Guid ProcessID { get; set; }
        public string ShortCode { get; set; }
    }
    public class ProcessHeatWise
    {
        public string ProcessHeatWiseOrNot { get; set; }
    }
}
