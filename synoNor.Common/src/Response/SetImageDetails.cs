/*
 * Pairs an image's GUID with its file path string.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetImageDetails
    {
        public Guid ImagePathId { get; set; }
        public string FilePath { get; set; }
    }
}
