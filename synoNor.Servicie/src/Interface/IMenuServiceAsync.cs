/*
 * Asynchronous menu lookup contract that returns Menu and MenuParameter lists for a user id and
 * user type, with separate web variants.
 */
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    /// <summary>
    /// ASYNC SIGNATURE
    /// </summary>
    public interface IMenuServiceAsync
    {
        Task<IEnumerable<Menu>> GetMenus(int userId, string userType);
        Task<IEnumerable<Menu>> GetSubMenus(long menuId, int userId, string userType);
        Task<IEnumerable<MenuParameter>> GetMenuParameters(int menuId);

        Task<IEnumerable<Menu>> GetWebMenus(int userId, string userType);
        /// <summary>
        /// Takes menuId last, while GetSubMenus takes it first, so positional calls must follow
        /// each signature.
        /// </summary>
        Task<IEnumerable<Menu>> GetWebSubMenus(int userId, string userType, long menuId);
    }
}
