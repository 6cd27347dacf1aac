/*
 * Holds a single active flag for a pending report supplier request.
 */
namespace synoNor.Common.Models.Request
{
    public class GetPendingReportSupplier
    {
        #region Public Properties

        public bool active { get; set; }

        #endregion
    }
}
