/*
 * Mold line entry as a Guid id with its display name.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetMoldTypePendingOrder
    {
        public Guid MoldLineID { get; set; }
        public string MoldLine { get; set; }
    }
}
