/*
 * Defines two lookup shapes for series data: GetSeries with entity, plant and several flags, and
 * SeriesTypes keyed by plant, series type, page name and entity.
 */
using synoNor.Models;
using System;

namespace synoNor.Common.Models.Request
{
    public class GetSeries
    {
        public long EntityID { get; set; }
        public string PlantId { get; set; }

        /// <summary>
        /// SeriesType here is long while SeriesTypes.SeriesType is int, so copying from this class
        /// to that one needs a narrowing cast.
        /// </summary>
        public long SeriesType { get; set; }

        public long IsRejection { get; set; }

        public long IsCasting { get; set; }
        public int IsMatInwForJobWork { get; set; }

        public Boolean IsSRNDetailWiseSeries { get; set; }
        public Boolean IsInwardForPlant { get; set; }
    }
    public class SeriesTypes
    {
        public string PlantId { get; set; }
        public int SeriesType { get; set; }
        public String PageName { get; set; }
        public int EntityId { get; set; }
        public bool IsBlock { get; set; }
    }
}
