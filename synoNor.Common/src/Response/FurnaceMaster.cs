namespace synoNor.Common.Models.Response
{
    /// <summary>
    /// A furnace, or one lining number of a furnace.
    /// </summary>
    public class FurnaceMaster
    {
        public long FurnaceId { get; set; }
        public string FurnaceName { get; set; }
        public int LiningNo { get; set; }
    }
}
