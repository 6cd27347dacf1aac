/*
 * Holds a user record: id, name, password, int user type, creation and change fields, a deleted
 * switch and a MenuXml string.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class User
    {
        public int UserId { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public int UserType { get; set; }
        public int CreatedBy { get; set; }
        /// <summary>
        /// CreatedOn, ModifiedBy and ModifiedOn are nullable and may be null, while CreatedBy is a
        /// plain int that is 0 when unset.
        /// </summary>
        public DateTime? CreatedOn { get; set; }
        public int? ModifiedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public bool IsDeleted { get; set; }
        public string MenuXml { get; set; }
    }
}
