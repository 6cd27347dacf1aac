/*
 * Carries a reminder's date with its time as a separate string, its note, target, creator and
 * modifier user ids, and two sender-confirmation flags.
 */
using System;

namespace synoNor.Common.Models.Response
{
    /// <summary>
    /// A reminder one user sets for another.
    /// </summary>
    public class Reminder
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
