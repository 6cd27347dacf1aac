namespace synoNor.Common.Scheduler
{
    /// <summary>
    /// The next run a scheduler works out.
    /// </summary>
    public class NextInterval
    {
    }
}
