/*
 * Loads menus and web menus, with their submenus, for a user and user type. Rows are mapped to the
 * caller's type through GetListAsync, except in GetSubMenus, which returns a DataTable
 * synchronously.
 */
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

namespace DAL
{
    public partial class MenuDataProvider
    {
        public Task<IEnumerable<T>> GetMenusAsync<T>(int userId, string userType) =>
            GetListAsync<T>("GetMenus", p => { p.AddWithValue("@UserId", userId); p.AddWithValue("@UserType", userType); });

        public DataTable GetSubMenus(long menuId, int userId, string userType) =>
            GetDataTable("GetSubMenus", p => { p.AddWithValue("@MenuId", menuId); p.AddWithValue("@UserId", userId); p.AddWithValue("@UserType", userType); });

        public Task<IEnumerable<T>> GetWebMenusAsync<T>(int userId, string userType) =>
            GetListAsync<T>("GetWebMenus", p => { p.AddWithValue("@UserId", userId); p.AddWithValue("@UserType", userType); });

        /// <summary>
        /// Takes the menu id last, unlike GetSubMenus, where it comes first, so positional callers
        /// must keep this order.
        /// </summary>
        public Task<IEnumerable<T>> GetWebSubMenusAsync<T>(int userId, string userType, long menuId) =>
            GetListAsync<T>("GetWebSubMenus", p => { p.AddWithValue("@UserId", userId); p.AddWithValue("@UserType", userType); p.AddWithValue("@MenuId", menuId); });
    }
}
