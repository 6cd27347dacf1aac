/*
 * Describes a process for the route card master together with a list of RouteCardDetail pairs.
 * Each pair gives a process key and a sequence number.
 */
using System;
using System.Collections.Generic;

namespace DAL.Models.Request
{
    public partial class RouteCardMasterRequestContext
    {
        public Guid ProcessId { get; set; }
        public string ProcessName { get; set; }
        public string Title { get; set; }
        public int Sequence { get; set; }
        public bool IsDefault { get; set; }
        public bool IsInspection { get; set; }
        /// <summary>
        /// RouteCardDetailsList has no initializer, so it stays null until a caller assigns a list.
        /// </summary>
        public List<RouteCardDetail> RouteCardDetailsList { get; set; }
        public int EntityId { get; set; }
        public int UserId { get; set; }
    }

    public partial class RouteCardDetail
    {
        public Guid ProcessId { get; set; }
        public int Sequence { get; set; }
    }
}
