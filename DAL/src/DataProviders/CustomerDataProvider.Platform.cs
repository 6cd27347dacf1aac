namespace DAL
{
    public partial class CustomerDataProvider
    {
        /// <summary>
        /// Stores whether the user prints customer codes; true when the user was found.
        /// </summary>
        public bool PrintCustomerCode(int userId, bool printCustomerCode) =>
            ExecuteNonQuery("PrintCustomerCode", p => { p.AddWithValue("@UserId", userId); p.AddWithValue("@PrintCustomerCode", printCustomerCode); }) > 0;
    }
}
