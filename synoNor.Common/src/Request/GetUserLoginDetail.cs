/*
 * Describes one user login by user, entity, machine address and machine name, along with a login
 * history id.
 */
using synoNor.Models;

namespace synoNor.Common.Models.Request
{
    public class GetUserLoginDetail
    {
        public long UserId { get; set; }
        public long EntityId { get; set; }
        public string MACAddress { get; set; }
        public string MachineName { get; set; }
        public long UserLoginHistoryId { get; set; }
    }
}
