/*
 * User update payload: id, name, password, user type, menu XML and a deleted flag, plus who
 * changed the record and when.
 */
using synoNor.Common.Models.Response;
using System;

namespace synoNor.Common.Models.Request
{
    public class UpdateUser 
    {
        public int UserId { get; set; }

        public string UserName { get; set; }
        public string Password { get; set; }
        public int UserType { get; set; }
        public int ModifiedBy { get; set; }
        public DateTime ModifiedOn { get; set; }
        public bool IsDeleted { get; set; }
        public string MenuXml { get; set; }
    }
}
