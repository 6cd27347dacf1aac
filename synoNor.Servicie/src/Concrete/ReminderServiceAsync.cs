/*
 * Forwards reminder and notification operations to ReminderDataProvider, awaiting each call with
 * ConfigureAwait(false) so continuations do not return to a captured synchronization context. Only
 * inserting needs translation: the incoming Reminder is copied field by field into a
 * DAL.Models.Reminder. The read methods pass their filters and paging values straight through and
 * let the provider produce SetReminderDetail or Reminder results. The update methods return the
 * provider's integer result unchanged.
 */
using AutoMapper;
using DAL;
using synoNor.Common.Models.Response;
using synoNor.Db.Entities;
using synoNor.Servicie.Interface;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Concrete
{
    public class ReminderServiceAsync : ServiceBase, IReminderServiceAsync
    {
        private IGenericQueryServiceAsync _QueryService;
        private ReminderDataProvider _reminderDataProvider;
        public ReminderServiceAsync(IMapper mapper, IGenericQueryServiceAsync QueryService, ReminderDataProvider reminderDataProvider) : base(mapper)
        {
            _QueryService = QueryService;
            _reminderDataProvider = reminderDataProvider;
        }

        public async Task<int> InsertReminder(Reminder reminder)
        {
            // Copies eight fields, and every other property of the DAL model keeps its default. A
            // new column therefore has to be copied here as well to be stored on insert.
            DAL.Models.Reminder objReminder = new DAL.Models.Reminder();
            objReminder.ReminderDate = reminder.ReminderDate;
            objReminder.ReminderTime = reminder.ReminderTime;
            objReminder.Note = reminder.Note;
            objReminder.ReminderCreateForUser = reminder.ReminderCreateForUser;            
            objReminder.CreatedBy = reminder.CreatedBy;
            objReminder.ModifiedBy = reminder.ModifiedBy;
            objReminder.SenderConfirmReq = reminder.SenderConfirmReq;
            objReminder.IsSenderApproved = reminder.IsSenderApproved;

            return await _reminderDataProvider.InsertReminderAsync(objReminder).ConfigureAwait(false);
        }

        public async Task<IEnumerable<SetReminderDetail>> GetSendReminders(long fromUserId, 
            bool readReminders, bool unReadReminders, DateTime startDate, DateTime endDate, 
            string title, long pageSize, long pageNumber)
        {
            // pageSize and pageNumber are forwarded as given. Any paging arithmetic and any
            // handling of zero or negative values happens in the provider.
            return await _reminderDataProvider
                .GetSendRemindersAsync<SetReminderDetail>(
                fromUserId,
                readReminders,
                unReadReminders,
                startDate,
                endDate,title,
                pageSize, pageNumber)
                .ConfigureAwait(false);
        }

        public async Task<IEnumerable<SetReminderDetail>> GetReceivedReminders(long toUserId, 
            bool readReminders, bool unReadReminders, DateTime startDate, DateTime endDate, int allNotification, long pageSize, long pageNumber)
        {
            // allNotification is an int passed through untouched, next to the two read-state
            // flags. How these values combine is decided by the provider query.
            var reminders = await _reminderDataProvider
               .GetReceivedRemindersAsync<SetReminderDetail>(toUserId,
               readReminders,
               unReadReminders, startDate,
               endDate, allNotification, pageSize, pageNumber).ConfigureAwait(false);

            return reminders;
        }

        public async Task<Reminder> GetReminderDetail(Guid reminderId)
        {
            return await _reminderDataProvider.GetReminderDetailAsync<Reminder>(reminderId).ConfigureAwait(false);           
        }

        public async Task<int> UpdateReminderIsRead(Guid reminderId)
        {
            return await _reminderDataProvider.UpdateReminderIsReadAsync(reminderId).ConfigureAwait(false);
        }

        public async Task<int> UpdateNotificationIsRead(long reminderFromUserId, Guid reminderId)
        {
            // Needs both the sender id and the reminder id, unlike UpdateReminderIsRead, which
            // uses the reminder id alone.
            return await _reminderDataProvider.UpdateNotificationIsReadAsync(reminderFromUserId, reminderId).ConfigureAwait(false);
        }

        public async Task<IEnumerable<SetReminderDetail>> GetNotificationLog(int userId, int userIdTo, DateTime startDate, DateTime endDate)
        {
            return await _reminderDataProvider
                .GetNotificationLogAsync<SetReminderDetail>(userId, userIdTo, startDate, endDate)
                .ConfigureAwait(false);
        }

        public async Task<int> UpdateNotificationLogIsRead(Guid notificationId)
        {
            // Takes a notification id rather than a reminder id, so it targets entries returned by
            // GetNotificationLog.
            return await _reminderDataProvider.UpdateNotificationLogIsReadAsync(notificationId).ConfigureAwait(false);
        }
    }
}
