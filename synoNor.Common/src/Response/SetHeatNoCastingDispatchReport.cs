/*
 * Pairs a batch number string with its Int64 batch id.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetHeatNoCastingDispatchReport
    {
        public string batchno { get; set; }
        public Int64 batchID { get; set; }
    }
}
