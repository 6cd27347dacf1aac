/*
 * Result carrying only a single file path string.
 */
namespace synoNor.Common.Models.Response
{
    public class InhouseCostingReport12
    {
        public string FilePath { get; set; }
    }
}
