using System.ComponentModel.DataAnnotations;

namespace synoNor.Db.Entities
{
    /// <summary>
    /// A row of the UserTypeMaster table.
    /// </summary>
    public class UserTypeMaster : EntityBase
    {
        [Key]
        public int UserTypeId { get; set; }
    }
}
