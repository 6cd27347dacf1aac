/*
 * Describes one reason row by key, name, short code and type, together with a ShowDeleted flag and
 * the entity and user ids.
 */
using System;

namespace DAL.Models.Request
{
    public partial class ReasonMasterRequestContext
    {
        public long ReasonId { get; set; }
        public string ReasonName { get; set; }
        public string ShortCode { get; set; }
        public string ReasonType { get; set; }
        public bool ShowDeleted { get; set; }
        public int EntityId { get; set; }
        public int UserId { get; set; }
    }
}
