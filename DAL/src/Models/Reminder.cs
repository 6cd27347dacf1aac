/*
 * Holds a reminder date with its time as a separate string, the note, the user it is for, who
 * created and changed it, and two approval switches.
 */
using System;

namespace DAL.Models
{
    /// <summary>
    /// A reminder as the data layer stores it.
    /// </summary>
    public partial class Reminder
    {
        public DateTime ReminderDate { get; set; }
        public string ReminderTime { get; set; }
        public string Note { get; set; }
        public long ReminderCreateForUser { get; set; }
        public long CreatedBy { get; set; }
        public long ModifiedBy { get; set; }
        public bool SenderConfirmReq { get; set; }
        public bool IsSenderApproved { get; set; }
    }
}
