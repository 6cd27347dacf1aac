using System;
using System.ComponentModel.DataAnnotations;

namespace synoNor.Db.Entities
{
    /// <summary>A customer (CustomerFlag "C") or supplier ("S") of an entity.</summary>
    public class CustomerMaster : EntityBase
    {
        [Key]
        public Guid CustomerId { get; set; }
        public string CustomerName { get; set; }
        public string CustomerCode { get; set; }
        public string CustomerFlag { get; set; }
        public int EntityId { get; set; }
        public int PlantId { get; set; }
    }
}
