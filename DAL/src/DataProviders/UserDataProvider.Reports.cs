/*
 * Reads a user's name; Convert.ToString turns a null or DBNull scalar into an empty string.
 */
using System;

namespace DAL
{
    public partial class UserDataProvider
    {
        public string GetUserName(int userId) =>
            Convert.ToString(ExecuteScalar("GetUserName", p => { p.AddWithValue("@UserId", userId); }));
    }
}
