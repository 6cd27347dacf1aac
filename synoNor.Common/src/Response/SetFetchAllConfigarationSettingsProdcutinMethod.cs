/*
 * Flags for one MethodId that mark which casting methods apply; each flag is false when not set.
 */
namespace synoNor.Common.Models.Response
{
    public class SetFetchAllConfigarationSettingsProdcutinMethod
    {
        public long MethodId { get; set; }
        public bool IsSandCasting { get; set; }
        public bool IsDieCasting { get; set; }
        public bool IsInvestmentCasting { get; set; }
        public bool IsLostForm { get; set; }
    }
}
