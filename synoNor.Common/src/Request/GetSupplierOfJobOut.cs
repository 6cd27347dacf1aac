/*
 * Filters job-out suppliers by a pending flag and an entity id.
 */
using synoNor.Models;
using System;

namespace synoNor.Common.Models.Request
{
    public class GetSupplierOfJobOut
    {
        public Boolean isPending { get; set; }
        public int entityId { get; set; }
    }
}
