/*
 * Plain settable values with no checks. The yes/no-named fields isFromRegister, isPending,
 * IsAllCustomers and ifActive are ints, while codeOrName is a bool. DateFrom and DateTo are not
 * nullable and read as DateTime.MinValue when unset.
 */
using System;

namespace DAL.Models.Request
{
    /// <summary>
    /// Filters of the job-work loss register and its lookups.
    /// </summary>
    public partial class JobLossCastingRRequestContext
    {
        public int entityId { get; set; }
        public string plantId { get; set; }
        public int isFromRegister { get; set; }
        public int isPending { get; set; }
        public int pageType { get; set; }
        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }
        public string customerFlag { get; set; }
        public bool codeOrName { get; set; }
        public int IsAllCustomers { get; set; }
        public int ifActive { get; set; }
        public Guid castingId { get; set; }
        public long metalId { get; set; }
        public long joId { get; set; }
        public Guid supplierId { get; set; }
    }
}
