/*
 * Adds the PatternId Guid to the merged PouringRequestContext class.
 */
using System;

namespace DAL.Models.Request
{
    public partial class PouringRequestContext
    {
        public Guid PatternId { get; set; }
    }
}
