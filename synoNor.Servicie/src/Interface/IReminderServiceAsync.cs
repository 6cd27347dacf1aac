/*
 * Declares asynchronous reminder and notification operations: an insert taking a Reminder entity,
 * paged sent and received lists, a single-reminder fetch, a notification log query and read-flag
 * updates that return int.
 */
using synoNor.Common.Models.Response;
using synoNor.Db.Entities;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IReminderServiceAsync
    {
        Task<Int32> InsertReminder(Reminder reminder);
        /// <summary>
        /// PageSize comes before PageNumber here and in GetReceivedReminders, the reverse of
        /// GetPurchaseOrderRegisterList, so callers must keep this order.
        /// </summary>
        Task<IEnumerable<SetReminderDetail>> GetSendReminders(long ReminderFromUserId, bool ReadReminders, bool UnReadReminders, DateTime CreatedStartDate, DateTime CreatedEndDate, string Title, long PageSize, long PageNumber);
        Task<IEnumerable<SetReminderDetail>> GetReceivedReminders(long ReminderToUserId, bool ReadReminders, bool UnReadReminders, DateTime CreatedStartDate, DateTime CreatedEndDate, int AllNotification, long PageSize, long PageNumber);
        Task<Reminder> GetReminderDetail(Guid ReminderId);
        Task<int> UpdateReminderIsRead(Guid ReminderId);
        /// <summary>
        /// Takes both the sending user id and the reminder id, unlike UpdateReminderIsRead, which
        /// takes only the reminder id.
        /// </summary>
        Task<int> UpdateNotificationIsRead(long ReminderFromUserId, Guid ReminderId);
        /// <summary>
        /// User ids are Int32 here, while the list queries above take long ids.
        /// </summary>
        Task<IEnumerable<SetReminderDetail>> GetNotificationLog(Int32 UserId, Int32 UserIdTo, DateTime StartDate, DateTime EndDate);
        Task<int> UpdateNotificationLogIsRead(Guid NotificationId);
    }
}
