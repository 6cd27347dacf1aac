/*
 * Request model for customer details by flag, plant, user and entity. The two ids are Int64.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetCustomerDetail
    {
        public String Customer_flag { get; set; }
        public string PlantId { get; set; }
        public Int64 UserId { get; set; }
        public Int64 EntityID { get; set; }
    }
}
