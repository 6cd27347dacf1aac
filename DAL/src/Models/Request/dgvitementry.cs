/*
 * Holds the casting, cavity, weight, quantity and reason values of one grid row.
 */
namespace DAL.Models.Request
{
    /// <summary>A casting row of the die production item grid.</summary>
    public partial class dgvitementry
    {
        public string CastingCode { get; set; }
        public string CastingName { get; set; }
        public int NoOfCavity { get; set; }
        /// <summary>
        /// CastingnetWeight and GrossWeight are double, so they carry binary floating-point
        /// rounding.
        /// </summary>
        public double CastingnetWeight { get; set; }
        public int OKQty { get; set; }
        public int RejectedQty { get; set; }
        public string Reason { get; set; }
        /// <summary>
        /// CastingId is a string here, not a Guid as in the request contexts.
        /// </summary>
        public string CastingId { get; set; }
        public int ProductionQty { get; set; }
        public double GrossWeight { get; set; }
        public string ReferanceId { get; set; }
        /// <summary>
        /// OKQtyTEMP and RejectedQtyTEMP are strings kept beside the int OKQty and RejectedQty and
        /// are set separately from them.
        /// </summary>
        public string OKQtyTEMP { get; set; }
        public string RejectedQtyTEMP { get; set; }
        public string ProductionID { get; set; }
        public string KnockoutID { get; set; }
        public string Stock { get; set; }
        public string rejqtyfettling { get; set; }
    }
}
