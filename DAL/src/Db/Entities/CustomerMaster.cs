using System;
using System.ComponentModel.DataAnnotations;

namespace synoNor.Db.Entities
{
    public partial class CustomerMaster : EntityBase
    {
        [Key]
        public Guid CustomerId { get; set; }
        public string CustomerName { get; set; }
        public string CustomerCode { get; set; }
    }
}
