/*
 * Holds entity, plant text and a start and end date as request filters.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetHighestRejectionAndNoRejection
    {
        public int EntityId { get; set; }
        public string PlantId { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
    }
}
