/*
 * Holds the date range, entity and plant for a production daily report request.
 */
using System;
namespace synoNor.Common.Models.Request
{
    #region Method : GetProductionDailyReport

    /// <summary>
    /// Get Production Daily Report List.
    /// </summary>
    public class GetProductionDailyReport
    {
        #region Public Properties

        /// <summary>
        /// Both dates are non-nullable, so an omitted bound reads as DateTime.MinValue.
        /// </summary>
        public DateTime dateFrom { get; set; }
        public DateTime dateTo { get; set; }
        public int entityId { get; set; }
        public string plantId { get; set; }

        #endregion //Public Properties
    }

    #endregion //Method : GetProductionDailyReport
}
