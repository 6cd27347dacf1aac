/*
 * Menu and form-rights calls of AccessMenuDataProvider: each method maps its arguments to named
 * parameters of one stored procedure and returns what the base helper gives back.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models;

namespace DAL
{
    public partial class AccessMenuDataProvider
    {
        public DataTable Fetch_Access_Menu(long userId) => GetDataTable("Fetch_Access_Menu", p => p.AddWithValue("@UserId", userId));

        /// <summary>
        /// Whether the user holds the right named by type (View, Add, Edit, Delete or Print) on the form.
        /// </summary>
        public bool GetFormRight(string type, string formName, string userType, long userId, string id) =>
            Convert.ToInt32(ExecuteScalar("GetFormRight", p =>
            {
                // Convert.ToInt32 turns a null scalar into 0, so no result means false; any
                // positive value, such as 1, means the right is held.
                p.AddWithValue("@RightType", type);
                p.AddWithValue("@FormName", formName);
                p.AddWithValue("@UserType", userType);
                p.AddWithValue("@UserId", userId);
                p.AddWithValue("@Id", id);
            })) > 0;

        /// <summary>
        /// The query runs synchronously; the task is already complete when it is returned.
        /// </summary>
        public Task<DataTable> GetFormAllRight(string formName, string userType, long userId, string id) =>
            Task.FromResult(GetDataTable("GetFormAllRight", p =>
            {
                p.AddWithValue("@FormName", formName);
                p.AddWithValue("@UserType", userType);
                p.AddWithValue("@UserId", userId);
                p.AddWithValue("@Id", id);
            }));

        /// <summary>
        /// Returns ExecuteNonQuery's affected-row count for the insert; the five Can flags go
        /// through as given.
        /// </summary>
        public Task<int> Insert_Access_Page_MenuAsync(AccessMenuRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("Insert_Access_Page_Menu", p =>
            {
                p.AddWithValue("@UserId", obj.UserId);
                p.AddWithValue("@MenuId", obj.MenuId);
                p.AddWithValue("@CanView", obj.CanView);
                p.AddWithValue("@CanAdd", obj.CanAdd);
                p.AddWithValue("@CanEdit", obj.CanEdit);
                p.AddWithValue("@CanDelete", obj.CanDelete);
                p.AddWithValue("@CanPrint", obj.CanPrint);
            }));

        /// <summary>
        /// plantId is a string, unlike the numeric entity and user ids, and is passed through
        /// unchanged.
        /// </summary>
        public DataTable GetPlantData(int entityId, int userId, string plantId) =>
            GetDataTable("GetPlantData", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@UserId", userId); p.AddWithValue("@PlantId", plantId); });
    }
}
