namespace DAL.Models
{
    /// <summary>
    /// One item consumed by a melting entry.
    /// </summary>
    public partial class Transactions
    {
        public string itemname { get; set; }
        public double consumptionQTY { get; set; }
    }
}
