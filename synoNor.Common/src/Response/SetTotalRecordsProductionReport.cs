/*
 * Holds one integer total record count for a production report.
 */
namespace synoNor.Common.Models.Response
{
    public class SetTotalRecordsProductionReport
    {
        public int TotalRecords { get; set; }
    }
}
