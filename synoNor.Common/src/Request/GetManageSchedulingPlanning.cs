/*
 * Holds an entity id and a plan start and end date.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetManageSchedulingPlanning
    {
        public int EntityId { get; set; }
        public DateTime PlanStartDate { get; set; }
        public DateTime PlanEndDate { get; set; }
    }
}
