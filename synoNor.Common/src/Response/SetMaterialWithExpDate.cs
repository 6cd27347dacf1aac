/*
 * Batch stock row with GRN reference, manufacture and expiry dates as text, a float quantity and
 * an int shelf life; NoOfDays is also text, so it must be parsed before any numeric comparison.
 */
namespace synoNor.Common.Models.Response
{
    public class SetMaterialWithExpDate
    {
        public long SrNo { get; set; }

        public string BatchNo { get; set; }

        public string ItemName { get; set; }

        public string ItemCode { get; set; }

        public string GrnNo { get; set; }

        public string GrnDate { get; set; }

        public string MfgDate { get; set; }

        public float Qty { get; set; }

        public int ShelfLife { get; set; }

        public string ExpDate { get; set; }

        public string NoOfDays { get; set; }
    }
}
