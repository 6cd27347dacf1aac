/*
 * Identifies the page and entity whose signature details are requested.
 */
using synoNor.Models;

namespace synoNor.Common.Models.Request
{
    public class GetSignatureDetails
    {
        public int pageId { get; set; }
        public int entityId { get; set; }

    }
}
