/*
 * Carries plant, series type, page name, entity and a block flag.
 */
using System;

namespace DAL.Models
{
    public partial class SeriesTypes
    {
        public string PlantId { get; set; }
        public int SeriesType { get; set; }
        public string PageName { get; set; }
        public int EntityId { get; set; }
        public bool IsBlock { get; set; }
    }
}
