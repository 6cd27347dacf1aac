/*
 * Pairs an Int64 batch id with its batch number.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetHeatNumber
    {
        public Int64 BatchId { get; set; }
        public string BatchNo { get; set; }
    }
}
