/*
 * Shift record keyed by ShiftId, holding its name, short code, start and end times as DateTime
 * values, and a numeric shift type.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace synoNor.Db.Entities
{
    public partial class ShiftMaster : EntityBase
    {
        [Key]
        public int ShiftId { get; set; }
        public string ShiftName { get; set; }
        public string ShortCode { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public int ShiftType { get; set; }
    }
}
