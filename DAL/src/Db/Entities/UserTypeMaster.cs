using System.ComponentModel.DataAnnotations;

namespace synoNor.Db.Entities
{
    /// <summary>
    /// A kind of user (Admin, ...); table UserTypeMaster.
    /// </summary>
    public partial class UserTypeMaster : EntityBase
    {
        [Key]
        public int UserTypeId { get; set; }
        public string UserType { get; set; }
    }
}
