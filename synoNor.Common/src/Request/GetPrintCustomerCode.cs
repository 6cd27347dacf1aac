/*
 * Defines two small flag carriers. GetPrintCustomerCode pairs a user id with a print-customer-code
 * switch, and SetPrintCustomerCode holds only an Active flag.
 */
namespace synoNor.Common.Models.Request
{
    #region Method : SetPrintCustomerCode

    /// <summary>
    /// Get SetPrintCustomerCode List.
    /// </summary>
    public class GetPrintCustomerCode
    {
        #region Public Properties

        public int userId { get; set; }
        public bool printCustomerCode { get; set; }

        #endregion //Public Properties
    }
    /// <summary>
    /// Shares no members or base type with GetPrintCustomerCode.
    /// </summary>
    public class SetPrintCustomerCode
    {
        #region Public Properties
        public bool Active { get; set; }
        #endregion //Public Properties
    }
    #endregion //Method : SetPrintCustomerCode
}
