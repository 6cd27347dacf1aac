/*
 * Stores and reads reminders and notification logs. Inserts and read-flag updates run
 * ExecuteNonQuery synchronously inside Task.FromResult. The list reads map rows to the caller's
 * type T through GetListAsync, and the detail read keeps only the first mapped row. Reminder and
 * notification ids travel as Guid strings in the default hyphenated 8-4-4-4-12 form, so the
 * routines receive text, not binary ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DAL.Models;

namespace DAL
{
    public partial class ReminderDataProvider
    {
        public Task<int> InsertReminderAsync(Reminder reminder) =>
            Task.FromResult(ExecuteNonQuery("InsertReminder", p =>
            {
                // A new Guid is made on every call, so each call sends a different ReminderId. The
                // new id is not handed back; only the int from ExecuteNonQuery is returned.
                p.AddWithValue("@ReminderId", Guid.NewGuid().ToString());
                p.AddWithValue("@ReminderDate", reminder.ReminderDate);
                p.AddWithValue("@ReminderTime", reminder.ReminderTime);
                p.AddWithValue("@Note", reminder.Note);
                p.AddWithValue("@ReminderCreateForUser", reminder.ReminderCreateForUser);
                p.AddWithValue("@CreatedBy", reminder.CreatedBy);
                p.AddWithValue("@ModifiedBy", reminder.ModifiedBy);
                p.AddWithValue("@SenderConfirmReq", reminder.SenderConfirmReq);
                p.AddWithValue("@IsSenderApproved", reminder.IsSenderApproved);
            }));

        /// <summary>
        /// Reminders sent by fromUserId: the read and unread flags, the creation date range and the
        /// title filter go in beside PageSize and PageNumber.
        /// </summary>
        public Task<IEnumerable<T>> GetSendRemindersAsync<T>(long fromUserId, bool readReminders, bool unReadReminders, DateTime startDate, DateTime endDate, string title, long pageSize, long pageNumber) =>
            GetListAsync<T>("GetSendReminders", p =>
            {
                p.AddWithValue("@ReminderFromUserId", fromUserId);
                p.AddWithValue("@ReadReminders", readReminders);
                p.AddWithValue("@UnReadReminders", unReadReminders);
                p.AddWithValue("@CreatedStartDate", startDate);
                p.AddWithValue("@CreatedEndDate", endDate);
                p.AddWithValue("@Title", title);
                p.AddWithValue("@PageSize", pageSize);
                p.AddWithValue("@PageNumber", pageNumber);
            });

        /// <summary>
        /// Same shape as the sent list but keyed on the receiving user, with allNotification in
        /// place of the title filter.
        /// </summary>
        public Task<IEnumerable<T>> GetReceivedRemindersAsync<T>(long toUserId, bool readReminders, bool unReadReminders, DateTime startDate, DateTime endDate, int allNotification, long pageSize, long pageNumber) =>
            GetListAsync<T>("GetReceivedReminders", p =>
            {
                p.AddWithValue("@ReminderToUserId", toUserId);
                p.AddWithValue("@ReadReminders", readReminders);
                p.AddWithValue("@UnReadReminders", unReadReminders);
                p.AddWithValue("@CreatedStartDate", startDate);
                p.AddWithValue("@CreatedEndDate", endDate);
                p.AddWithValue("@AllNotification", allNotification);
                p.AddWithValue("@PageSize", pageSize);
                p.AddWithValue("@PageNumber", pageNumber);
            });

        /// <summary>
        /// FirstOrDefault gives default(T), which is null for reference types, when the routine
        /// returns no row; ConfigureAwait(false) lets the continuation run off the caller's
        /// context.
        /// </summary>
        public async Task<T> GetReminderDetailAsync<T>(Guid reminderId) =>
            (await GetListAsync<T>("GetReminderDetail", p => p.AddWithValue("@ReminderId", reminderId.ToString())).ConfigureAwait(false)).FirstOrDefault();

        public Task<int> UpdateReminderIsReadAsync(Guid reminderId) =>
            Task.FromResult(ExecuteNonQuery("UpdateReminderIsRead", p => p.AddWithValue("@ReminderId", reminderId.ToString())));

        /// <summary>
        /// Unlike UpdateReminderIsReadAsync, this also sends the sender's user id along with the
        /// reminder id.
        /// </summary>
        public Task<int> UpdateNotificationIsReadAsync(long reminderFromUserId, Guid reminderId) =>
            Task.FromResult(ExecuteNonQuery("UpdateNotificationIsRead", p => { p.AddWithValue("@ReminderFromUserId", reminderFromUserId); p.AddWithValue("@ReminderId", reminderId.ToString()); }));

        /// <summary>
        /// userId and userIdTo are passed as separate parameters together with the date range; this
        /// list takes no paging values.
        /// </summary>
        public Task<IEnumerable<T>> GetNotificationLogAsync<T>(int userId, int userIdTo, DateTime startDate, DateTime endDate) =>
            GetListAsync<T>("GetNotificationLog", p =>
            {
                p.AddWithValue("@UserId", userId);
                p.AddWithValue("@UserIdTo", userIdTo);
                p.AddWithValue("@StartDate", startDate);
                p.AddWithValue("@EndDate", endDate);
            });

        /// <summary>
        /// NotificationId goes as a hyphenated Guid string, the same format as the reminder ids.
        /// </summary>
        public Task<int> UpdateNotificationLogIsReadAsync(Guid notificationId) =>
            Task.FromResult(ExecuteNonQuery("UpdateNotificationLogIsRead", p => p.AddWithValue("@NotificationId", notificationId.ToString())));
    }
}
