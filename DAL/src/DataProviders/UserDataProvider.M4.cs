using System.Data;

namespace DAL
{
    public partial class UserDataProvider
    {
        public DataTable FetchUserName(int userId) =>
            GetDataTable("FetchUserName", p => p.AddWithValue("@UserId", userId));
    }
}
