/*
 * Request model for customer codes, with user, entity, plant and a customer flag string.
 */
using synoNor.Common.Models;

namespace synoNor.Common.Models.Request
{
    public class GetCustomerCodeActive
    {
        public int userId { get; set; }
        public int entityId { get; set; }
        public string plantId { get; set; }
        public string customerFlag { get; set; }
        public bool isPrintCustomerCode { get; set; }
        /// <summary>
        /// An int rather than a bool; it is 0 when unset.
        /// </summary>
        public int ifActive { get; set; }
    }
}
