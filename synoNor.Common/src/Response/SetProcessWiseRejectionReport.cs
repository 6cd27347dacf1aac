/*
 * Groups a process-wise rejection report as two lists: rejection rows per casting and process, and
 * production totals. Both lists are null until assigned, so readers should check them before
 * iterating.
 */
using System;
using System.Collections.Generic;

namespace synoNor.Common.Models.Response
{
    public class SetProcessWiseRejectionReport
    {
        public List<ProcessWiseRejectionReport> ProcessWiseRejectionReport { get; set; }
        public List<SetProduction> SetProduction { get; set; }
    }

    public class ProcessWiseRejectionReport
    {
        public bool IsDefault { get; set; }
        public string TYPE { get; set; }
        public long Qty { get; set; }
        /// <summary>
        /// Weight is float but TotalProductionWeight is decimal, and C# needs an explicit
        /// conversion to combine the two in arithmetic.
        /// </summary>
        public float Weight { get; set; }
        public Guid CastingId { get; set; }
        public string CastingName { get; set; }
        public string CastingCode { get; set; }
        public Guid ProcessID { get; set; }
        public string ProcessName { get; set; }
        public long MetalID { get; set; }
        public string MetalName { get; set; }
        public  long Productionqty { get; set; }
        public decimal TotalProductionWeight { get; set; }
    }
    public class SetProduction
    {
        public long ProductionQty { get; set; }
        public decimal TotalProductionWeight { get; set; }
    }
    
}
