namespace DAL.Entities
{
    /// <summary>
    /// A currency row, as GetCurrency reads it.
    /// </summary>
    public partial class CurrencyMaster
    {
        public int CurrencyID { get; set; }
        public string Currency { get; set; }
        public string Symbol { get; set; }
        public bool IsDefault { get; set; }
    }
}
