/*
 * Maps one web login row to the table named WebuserMaster, since no [Table] attribute is set, and
 * is keyed by UserID through EntityBase.KeyProperty.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace synoNor.Db.Entities
{
    /// <summary>The web login of a customer.</summary>
    public class WebuserMaster : EntityBase
    {
        [Key]
        public long UserID { get; set; }
        public Guid CustomerId { get; set; }
        public string CustomerName { get; set; }
        public string WebUserName { get; set; }
        public string WebPassword { get; set; }
        public bool IsBlocked { get; set; }
    }
}
