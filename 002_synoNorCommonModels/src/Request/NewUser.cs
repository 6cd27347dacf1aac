using System;

namespace synoNor.Common.Models.Request
{
    /// <summary>
    /// New user payload; AutoMapperProfile maps it to the UserMaster row that CreateUser adds.
    /// </summary>
    public class NewUser
    {
        public string UserName { get; set; }
        public string Password { get; set; }
        public int UserType { get; set; }
        public int CreatedBy { get; set; }
        public DateTime CreatedOn { get; set; }
        public string MenuXml { get; set; }
    }
}
