/*
 * Holds one reason entry with IsDeleted as an int flag, not a bool, beside a Guid department key.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetReasonDetails
    {
        public int ReasonID { get; set; }
        public string Reason { get; set; }
        public int IsDeleted { get; set; }
        public Guid SysDepartmentId { get; set; }
    }
}
