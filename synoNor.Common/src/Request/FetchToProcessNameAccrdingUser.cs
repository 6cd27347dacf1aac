/*
 * Holds user, cycle, user type and process values for a process-name lookup.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class FetchToProcessNameAccrdingUser
    {
        public int UserId { get; set; }
        public bool AutoProcess { get; set; }
        public int CycleID { get; set; }
        public string UserType { get; set; }
        public Guid ProcessId { get; set; }
        /// <summary>
        /// IsStockTransReq starts at 0, the same value an int gets by default.
        /// </summary>
        public int IsStockTransReq { get; set; } = 0;
    }
}
