/*
 * Request data for a new user: sign-in name and password, user type, creator id and creation time,
 * deletion flag and menu XML.
 */
using System;

namespace synoNor.Common.Models.Request
{
    /// <summary>
    /// A user to create.
    /// </summary>
    public class NewUser
    {
        public string UserName { get; set; }
        public string Password { get; set; }
        public int UserType { get; set; }
        public int CreatedBy { get; set; }
        public DateTime CreatedOn { get; set; }
        public bool IsDeleted { get; set; }
        public string MenuXml { get; set; }
    }
}
