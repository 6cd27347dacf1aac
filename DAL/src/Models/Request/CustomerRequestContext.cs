using System;

namespace DAL.Models.Request
{
    /// <summary>
    /// Party lookup filter.
    /// </summary>
    public partial class CustomerRequestContext
    {
        public int EntityId { get; set; }
    }
}
