/*
 * Notification kinds, each carrying display text in a Description attribute.
 */
using System.ComponentModel;

namespace synoNor.Common.Models.Request
{
    public enum NotificationType
    {
        [Description("Per Day Production")]
        PerDayProduction = 0,

        [Description("Todays Load")]
        TodaysInward = 1
    }
}
