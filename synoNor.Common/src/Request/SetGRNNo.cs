/*
 * Pairs a GRN number string with an inward Guid.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class SetGRNNo
    {
        public String GrnNo { get; set; }
        public Guid Inward_Id { get; set; }
    }
}
