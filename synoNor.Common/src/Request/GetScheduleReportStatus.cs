/*
 * Collects customer, casting, order and delivery-date filters for a schedule report, with several
 * boolean switches. The class has no logic, so how those switches combine is decided wherever it
 * is consumed.
 */
using synoNor.Models;
using System;

namespace synoNor.Common.Models.Request
{
    public class GetScheduleReportStatus
    {
        public Guid customerId { get; set; }
        public int entityId { get; set; }
        public Guid castingId { get; set; }
        public string castingName { get; set; }
        public string plantId { get; set; }
        public bool isPending { get; set; }
        public bool scheduleOrder { get; set; }
        /// <summary>
        /// The delivery window is two independent DateTime values; nothing here requires
        /// deliveryDateFrom to come before deliveryDateTo.
        /// </summary>
        public DateTime deliveryDateFrom { get; set; }
        public DateTime deliveryDateTo { get; set; }
        public bool orderOrSchedule { get; set; }
        public Guid customerOrderID { get; set; }
        public bool OrderApprovalRequire { get; set; }
        public Guid CustomerGroupId { get; set; }
        /// <summary>
        /// Names and codes sit beside the Guid ids, so one request can carry both forms of the same
        /// customer, group or order.
        /// </summary>
        public string customerName { get; set; }
        public string castingCode { get; set; }
        public bool chkCustomerWise { get; set; }
        public bool chkGradewise { get; set; }
        public bool chkOrderDateWise { get; set; }
        public string CreatedBy { get; set; }
        public string CustomerGroupName { get; set; }
        public string customerOrderNo { get; set; }
        public bool IsScheduleDelOrOrderSchedule { get; set; }




    }
}
