using System.ComponentModel.DataAnnotations;

namespace synoNor.Db.Entities
{
    /// <summary>
    /// A row of the MenuParameter table: a key and value set for a menu.
    /// </summary>
    public partial class MenuParameter : EntityBase
    {
        [Key]
        public int MenuParameterId { get; set; }
        public int MenuId { get; set; }
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
