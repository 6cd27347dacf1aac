/*
 * Holds the filters and paging for a reminder detail query.
 */
using System;

namespace synoNor.Common.Models.Request
{
    #region Method : GetReminderDetail

    /// <summary>
    /// Get Reminder.
    /// </summary>
    public class GetReminderDetail
    {
        #region Public Properties
        public Guid ReminderId { get; set; }
        /// <summary>
        /// ReminderToUserId is an int while ReminderFromUserId is a long.
        /// </summary>
        public int ReminderToUserId { get; set; }
        /// <summary>
        /// ReadReminders and UnReadReminders are independent bools, so both may be true or both
        /// false at once.
        /// </summary>
        public bool ReadReminders { get; set; }
        public bool UnReadReminders { get; set; }
        public DateTime CreatedStartDate { get; set; }
        public DateTime CreatedEndDate { get; set; }
        public long ReminderFromUserId { get; set; }
        public string Title { get; set; }
        public int AllNotification { get; set; }
        /// <summary>
        /// The paging values are longs, 0 if unset.
        /// </summary>
        public long PageNumber { get; set; }
        public long PageSize { get; set; }
        #endregion //Public Properties
    }

    #endregion //Method : GetReminderDetail
}
