/*
 * Defines the stored shape of a refresh token with its user, company, entity, role and menu
 * context. InsertRefreshToken subclasses it and adds no members, so an insert carries exactly the
 * master fields.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class RefreshTokenMaster
    {
        public Guid RefreshToken { get; set; }
        public string Token { get; set; }
        public int UserId { get; set; }
        public DateTime CreatedDate { get; set; }
        public DateTime ExpirationDate { get; set; }
        public string IpAddress { get; set; }
        public string UserName { get; set; }
        public int CompanyId { get; set; }
        public string UserType { get; set; }
        public int UserTypeId { get; set; }
        public int EntityId { get; set; }
        public int EmployeeId { get; set; }
        public int MenuId { get; set; }
        public string CustomerName { get; set; }
        public int Peritir { get; set; }
        /// <summary>
        /// isFromWeb starts at 0 unless set; that equals the int default, so the initializer only
        /// makes the value explicit.
        /// </summary>
        public int isFromWeb { get; set; } = 0;
    }

    public class InsertRefreshToken : RefreshTokenMaster
    {

    }
}
