/*
 * Carries the entity, series, date and export flag of an entry-number request.
 */
using System;

namespace DAL.Models.Request
{
    public partial class EntryNumberRequest
    {
        public int EntityId { get; set; }
        public int SeriesId { get; set; }
        public DateTime Date { get; set; }
        public bool IsExport { get; set; }
    }
}
