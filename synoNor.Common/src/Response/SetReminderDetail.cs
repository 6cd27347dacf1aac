/*
 * Holds one reminder or notification entry: a Guid ID, sender and recipient, note, title and a
 * profile picture as a byte array. Every time value is a string, so the times compare only as text
 * unless parsed.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetReminderDetail
    {
        public Guid ID { get; set; }
        public string UserFrom { get; set; }
        public string UserTo { get; set; }
        public string ReminderDateTime { get; set; }
        public string CreatedDateTime { get; set; }
        public string Note { get; set; }
        /// <summary>
        /// Isread is the only bool, and ReadOrNot carries read state again as a string; nothing
        /// here keeps the two in step.
        /// </summary>
        public bool Isread { get; set; }
        public string ReadOnDateTime { get; set; }
        public string Difference { get; set; }
        public byte[] ProfilePic { get; set; }
        public string Title { get; set; }
        public string NotificationType { get; set; }
        public string ReadOrNot { get; set; }
        public string ReadOn { get; set; }
        public string CreatedOn { get; set; }
        public string IsNotificationOrReminder { get; set; }
        public string Diff { get; set; }
    }
}
