/*
 * Contract for storing a NewNotification; the returned task yields a bool.
 */
using System.Threading.Tasks;
using synoNor.Common.Models.Request;

namespace synoNor.API.Repositories.Web
{
    public interface INotificationRepository
    {
        Task<bool> CreateNotification(NewNotification newNotification);
    }
}
