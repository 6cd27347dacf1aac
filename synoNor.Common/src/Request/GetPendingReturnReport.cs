/*
 * Holds the filters for a pending return report. isSandOrDie is a string, so this type does not
 * fix its accepted values.
 */
using System;

namespace synoNor.Common.Models.Request
{

    public class GetPendingReturnReport
    {
        #region Public Properties

        public Guid customerId { get; set; }
        public Guid issueId { get; set; }
        public DateTime dateFrom { get; set; }
        public DateTime dateTo { get; set; }
        public string isSandOrDie { get; set; }

        #endregion
    }
}
