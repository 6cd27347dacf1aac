/*
 * Holds one row of raw material rate history for download.
 */
using System;
namespace synoNor.Common.Models.Request
{
    #region Method : SetRawMaterialRateHistoryDownload

    /// <summary>
    /// Set Raw Material Rate History Download.
    /// </summary>
    public class SetRawMaterialRateHistoryDownload
    {
        #region Public Properties
        public string CustomerName { get; set; }
        public string ItemName { get; set; }
        public string ItemCode { get; set; }
        /// <summary>
        /// ItemRate, BasicPrice and Discount are doubles, unlike the decimal Rate and Discount in
        /// SetRawMaterialRateHistory.
        /// </summary>
        public double ItemRate { get; set; }
        /// <summary>
        /// ApplyDate is a DateTime while EffectiveDate is a string.
        /// </summary>
        public DateTime ApplyDate { get; set; }
        public string Unit { get; set; }
        /// <summary>
        /// UOM_History is an int that sits beside the text Unit.
        /// </summary>
        public int UOM_History { get; set; }
        public long Rowno { get; set; }
        public double BasicPrice { get; set; }
        public double Discount { get; set; }
        public string EffectiveDate { get; set; }
        #endregion //Public Properties
    }
    #endregion //Method : SetRawMaterialRateHistoryDownload
}
