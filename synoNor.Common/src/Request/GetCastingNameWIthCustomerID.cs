/*
 * Pairs a request of entity, plant and customer Guid with a class holding one casting name.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetCastingNameWIthCustomerID
    {
        public int entityId { get; set; }
        public string plantId { get; set; }
        public Guid customerId { get; set; }
    }

    public class SetCastingNameWIthCustomerID
    {
        public string CastingName { get; set; }
    }
}
