/*
 * Pairs a die's Guid identifier with its code string.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetDieCode
    {
        public Guid DieID { get; set; }
        public string DieCode { get; set; }
    }
}
