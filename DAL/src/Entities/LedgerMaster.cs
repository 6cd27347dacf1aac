namespace DAL.Entities
{
    /// <summary>
    /// A ledger (charge) that invoices add to their value: freight, tax, round-off.
    /// </summary>
    public partial class LedgerMaster
    {
        public long ChargeId { get; set; }
        public string ChargeName { get; set; }
        public bool IsRoundOff { get; set; }
        public bool UnderTaxation { get; set; }
        public int SrNo { get; set; }
        public long LedgerGroupId { get; set; }
        public string TaxType { get; set; }
        public bool IsStockAffect { get; set; }
    }
}
