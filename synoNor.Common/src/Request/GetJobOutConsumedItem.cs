/*
 * Request model for job-out consumed items, scoped by entity alone.
 */
namespace synoNor.Common.Models.Request
{
    public class GetJobOutConsumedItem
    {
        public int entityId { get; set; }
    }
}
