/*
 * Holds one row of a customer order delivery schedule: order, casting and metal details,
 * quantities, weights, value and short-close data.
 */
namespace synoNor.Common.Models.Response
{
   public class CustomerOrderSchedule
    {
        public  long SrNo { get; set; }
        /// <summary>
        /// Dates are kept as preformatted strings, so no date arithmetic happens on this type.
        /// </summary>
        public  string  DeliveryDate { get; set; }
        public  string  CustomerName { get; set; }
        public  string  CastingName { get; set; }
        public  string  CastingCode { get; set; }
        public  string  CustomerOrderNo { get; set; }
        public  string  OrderDate { get; set; }
        public  string  Metal { get; set; }
        public  long  RequiredQty { get; set; }
        public  double  OrderQty { get; set; }
        public  int  Pendingqty { get; set; }
        public  int  Stock { get; set; }
        public decimal ApproxWeight { get; set; }
        public decimal TotalNetWeight { get; set; }
        public decimal TotalGrossWeight { get; set; }
        public decimal TotalValue { get; set; }
        public string OASrNo { get; set; }

        public int DispatchQty { get; set; }
        /// <summary>
        /// IsShortclose is an int flag rather than a bool, and it sits next to the short-closed
        /// quantity.
        /// </summary>
        public int IsShortclose { get; set; }
        public long ShortCloseQty { get; set; }

    }
}
