/*
 * Holds one casting detail row: casting, cavities, quantities and their weights, rejection reason,
 * die, batch, heat and reference ids.
 */
namespace DAL.Models.Request
{
    public partial class dt_casting_detail
    {
        /// <summary>
        /// Its names use underscores, for example Casting_Code, unlike CastingCode in dgvitementry,
        /// so code must use these exact spellings.
        /// </summary>
        public string Casting_Code { get; set; }
        public string Casting_Name { get; set; }
        public int No_of_cavity { get; set; }
        public int OK_Qty { get; set; }
        public int Rejected_qty { get; set; }
        /// <summary>
        /// OKQtyWeight and RejectedQtyWeight are double, kept separately from the int quantities.
        /// </summary>
        public double OKQtyWeight { get; set; }
        public double RejectedQtyWeight { get; set; }
        public string Reason_rejection { get; set; }
        public string Die_ID { get; set; }
        public string Batch_No { get; set; }
        public int SerialNo { get; set; }
        public string ReasonID { get; set; }
        public string HeatCode { get; set; }
        public string OrderDetails { get; set; }
        public string ReferanceId { get; set; }
        public string UniqueId { get; set; }
        /// <summary>
        /// TargetQty is a string, unlike the int OK_Qty and Rejected_qty.
        /// </summary>
        public string TargetQty { get; set; }
        public string HeatCodeId { get; set; }
        public string OKQtyTEMP { get; set; }
        public string RejectedQtyTEMP { get; set; }
        public string ProductionID { get; set; }
        public string KnockoutID { get; set; }
        public string Stock { get; set; }
        public string rejqtyfettling { get; set; }
    }
}
