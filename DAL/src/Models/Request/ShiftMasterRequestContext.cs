/*
 * Describes one shift: name, times, short code, type, capacity and the ids of its processes.
 */
using System;
using System.Collections.Generic;

namespace DAL.Models.Request
{
    public partial class ShiftMasterRequestContext
    {
        public int ShiftId { get; set; }
        public string ShiftName { get; set; }
        /// <summary>
        /// StartTime and EndTime are full DateTime values, so a date part travels along with the
        /// time.
        /// </summary>
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public string ShortCode { get; set; }
        public int ShiftType { get; set; }
        public int Capacity { get; set; }
        /// <summary>
        /// ProcessIds holds string ids rather than Guids and stays null until assigned.
        /// </summary>
        public List<string> ProcessIds { get; set; }
        public int EntityId { get; set; }
        public int UserId { get; set; }
    }
}
