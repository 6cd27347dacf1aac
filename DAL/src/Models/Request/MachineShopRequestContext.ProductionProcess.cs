/*
 * Adds ProcessPerformID to MachineShopRequestContext, beside the MSProcessPerformID of its other
 * part.
 */
using System;

namespace DAL.Models.Request
{
    public partial class MachineShopRequestContext
    {
        public Guid ProcessPerformID { get; set; }
    }
}
