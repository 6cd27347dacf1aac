/*
 * User account record keyed by UserId, with name, password, numeric user type, audit fields, an
 * IsDeleted flag and menu XML.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace synoNor.Db.Entities
{
    /// <summary>
    /// A user who signs in; table UserMaster.
    /// </summary>
    public partial class UserMaster : EntityBase
    {
        [Key]
        public int UserId { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public int UserType { get; set; }
        /// <summary>
        /// CreatedBy and CreatedOn can be set when the record is first made but are marked
        /// read-only for later edits.
        /// </summary>
        [Editable(false, AllowInitialValue = true)]
        public int CreatedBy { get; set; }
        [Editable(false, AllowInitialValue = true)]
        public DateTime? CreatedOn { get; set; }
        public int? ModifiedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public bool IsDeleted { get; set; }
        public string MenuXml { get; set; }
    }
}
