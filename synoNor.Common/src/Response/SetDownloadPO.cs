/*
 * Holds a list of nested SetDownloadPO.Table rows, each made of three strings; the list starts out
 * null.
 */
using System.Collections.Generic;

namespace synoNor.Common.Models.Response
{
    public class SetDownloadPO
    {
        public class Table
        {
            public string PurchaseItemId { get; set; }
            public string CustomerID { get; set; }
            public string OAno { get; set; }
        }

        public List<Table> lstBatchDetails { get; set; }
    }
}
