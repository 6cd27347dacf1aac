/*
 * A row of GST charge details for a template, with rates, amounts and flags all held as strings.
 */
namespace synoNor.Common.Models.Response
{
    public class SetGSTDetails
    {
        public string SrNo { get; set; }
        public string ChargePer { get; set; }
        public string ChargeAmount { get; set; }
        public string ChargeName { get; set; }
        public string sgst { get; set; }
        public string cgst { get; set; }
        public string igst { get; set; }
        public string TariffCode { get; set; }
        public string TotalAmount { get; set; }
        public string TemplateName { get; set; }
        public string NO { get; set; }
        public string RoundOff { get; set; }
        /// <summary>
        /// IsRoundOff and IsIGST are strings rather than bools, so what counts as true depends on
        /// the text the filler uses; percentages and amounts likewise need parsing before any
        /// calculation.
        /// </summary>
        public string IsRoundOff { get; set; }
        public string IsIGST { get; set; }
    }
}
