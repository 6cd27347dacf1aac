using System;

namespace synoNor.Common.Models.Request
{
    /// <summary>
    /// Identifies a user, their entity and plant, and carries profile fields and employee filters.
    /// </summary>
    public class GetUserDetail
    {
        public int UserId { get; set; }
        public int EntityId { get; set; }
        public string PlantId { get; set; }
        public int EmployeeId { get; set; }
        public string Fname { get; set; }
        public string MName { get; set; }
        public string LName { get; set; }
        public string EmailId { get; set; }
        public string MobileNo { get; set; }
        public byte[] ProfilePic { get; set; }
        public long MenuId { get; set; }
        public string DepartmentCode { get; set; }
        public int EmployeeType { get; set; }
        public Guid ProcessId { get; set; }
    }
}
