/*
 * Pairs a dispatch id with an int status.
 */
using System;

namespace DAL.Models
{
    public partial class InvoiceTransferDetails
    {
        public int DispatchID { get; set; }
        public int Status { get; set; }
    }
}
