/*
 * Returns a single entry number as a string.
 */
using synoNor.Common.Models.Request.CoreProduction;
using Newtonsoft.Json;

namespace synoNor.Common.Models.Response.CoreProduction
{
    public class EntryNumberResponse
    {
        public string EntryNumber { get; set; }
    }
}
