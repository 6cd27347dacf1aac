/*
 * Holds tool data: Guid and name, long item type, life and used count, a history date kept as a
 * string and a long history value.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetToolData
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public long ItemType { get; set; }
        public long Life { get; set; }
        public long UsedCount { get; set; }
        public string HistoryDate { get; set; }
        public long history { get; set; }
    }

}
