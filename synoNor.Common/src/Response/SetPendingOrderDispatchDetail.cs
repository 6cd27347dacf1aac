/*
 * Holds one dispatch line for a pending order: the slip number, invoice date and dispatched
 * quantity, all as text.
 */
namespace synoNor.Common.Models.Response
{
  public  class SetPendingOrderDispatchDetail
    {

        public string DispatchSlipNo { get; set; }
        public string InvoiceDate { get; set; }
        public string DispatchQty { get; set; }

    }
}
