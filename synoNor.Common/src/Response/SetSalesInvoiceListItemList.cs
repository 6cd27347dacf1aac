/*
 * Holds sales invoice list rows and their item lines. A list row carries a long DispatchID, a slip
 * number and a date as strings, approval state as int fields, and TotalAmount as a string. Item
 * lines hold DispatchQty as an int while Rate and TotalAmount are strings, so totals across lines
 * must be parsed first.
 */
namespace synoNor.Common.Models.Response
{
    public class SetSalesInvoiceList
    {
        public long DispatchID { get; set; }
        public string PlantName { get; set; }
        public string CustomerName { get; set; }
        public string DispatchSlipNo { get; set; }
        public string DispatchDate { get; set; }
        /// <summary>
        /// These are the same approval fields as in SetPurchaseOrderList, also ints rather than
        /// bools, so unset ones read 0.
        /// </summary>
        public int IsApprove { get; set; }
        public int IsDisapprove { get; set; }
        public int IsApproveFinal { get; set; }
        public int DisapproveUserId { get; set; }
        public string reason { get; set; }
        public string TotalAmount { get; set; }
        public int AccessRight { get; set; }
        public int AppCon_IsApprove { get; set; }
        public int pageCon_ApproveLevel { get; set; }
        public int IsAccessRights { get; set; }
    }

    public class SetSalesInvoiceItemList
    {
        public string CastingName { get; set; }
        public string CastingCode { get; set; }
        public int DispatchQty { get; set; }
        public string Rate { get; set; }
        public string TotalAmount { get; set; }
    }
}
