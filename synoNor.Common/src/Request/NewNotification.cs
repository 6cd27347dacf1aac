/*
 * Carries a NotificationType value together with a title and a description for a new notification.
 */
using synoNor.Models;
using System;

namespace synoNor.Common.Models.Request
{
    public class NewNotification
    {
        public NotificationType Type { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
    }
}
