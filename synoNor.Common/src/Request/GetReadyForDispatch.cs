/*
 * Holds the filters for a ready-for-dispatch request, including the user and a print setting.
 */
using System;

namespace synoNor.Common.Models.Request
{
    #region Class : GetReadyForDispatch

    public class GetReadyForDispatch
    {
        #region Public Properties
       

        public Guid castingId { get; set; }
        public Guid customerId { get; set; }
        public int entityId { get; set; }
        public string plantId { get; set; }
        public int userId { get; set; }
        /// <summary>
        /// printCustomerCode is an int here, while GetPrintCustomerCode stores a member of the same
        /// name as a bool.
        /// </summary>
        public int printCustomerCode { get; set; }
        public string castingName { get; set; }
        public string castingCode { get; set; }
        public string customerName { get; set; }
        public string CreatedBy { get; set; }
        #endregion //Public Properties
    }

    #endregion //Class : GetReadyForDispatch
}
