/*
 * Looks up a web user by party Guid and numeric user id.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetWebUserDetail
    {
        public Guid partyid { get; set; }
        public long UserID { get; set; }
    }
}
