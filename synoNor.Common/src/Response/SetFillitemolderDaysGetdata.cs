/*
 * Returns two int values, ItemDays and S_Evalution, together.
 */
namespace synoNor.Common.Models.Response
{
    public class SetFillitemolderDaysGetdata
    {
        public int ItemDays { get; set; }
        public int S_Evalution { get; set; }
    }
}
