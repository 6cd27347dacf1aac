/*
 * Request model for pattern log details, keyed by one pattern Guid.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetPatternLogDetails
    {
        public Guid patternId { get; set; }
    }
}
