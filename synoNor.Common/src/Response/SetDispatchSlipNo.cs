/*
 * Pairs a dispatch slip number string with its Int64 dispatch id.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetDispatchSlipNo
    {
        public string dispatchSlipNo { get; set; }
        public Int64 dispatchID { get; set; }
    }
}
