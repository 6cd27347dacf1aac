/*
 * Holds user, user type, employee, plant, menu, dashboard, creator, token, company code and state
 * values.
 */
namespace DAL.Models
{
    /// <summary>
    /// User, user type and state master requests, sign-out and the company-code lookup.
    /// </summary>
    public partial class UserRequestContext
    {
        public int UserId { get; set; }
        public int EntityId { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public int UserTypeId { get; set; }
        public string UserType { get; set; }
        /// <summary>
        /// EmployeeId is a long while UserId is an int, so the two are not interchangeable.
        /// </summary>
        public long EmployeeId { get; set; }
        public string PlantId { get; set; }
        /// <summary>
        /// MenuXml holds XML as a plain string and is not parsed here.
        /// </summary>
        public string MenuXml { get; set; }
        public int DashboardId { get; set; }
        public int CreatedBy { get; set; }
        public string RefreshToken { get; set; }
        public string CompanyCode { get; set; }
        public int StateId { get; set; }
        public string StateName { get; set; }
    }
}
