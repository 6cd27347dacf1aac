/*
 * Request model for casting work-in-progress data, with customer, casting, metal, order, mold line
 * and other coded fields.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetCastingWIP
    {
        public Guid CustomerId { get; set; }
        public int entityId { get; set; }
        public Guid CastingId { get; set; }
        public int metalId { get; set; }
        public string CastingName { get; set; }
        public string plantId { get; set; }
        public string customerOrderNo { get; set; }
        public Guid moldLineId { get; set; }
        public int priority { get; set; }
        public int sandTypeId { get; set; }
        public int core { get; set; }
        public int seriesId { get; set; }
        /// <summary>
        /// isDelivered and isAuth are strings rather than bools, so values other than true or false
        /// can be carried.
        /// </summary>
        public string isDelivered { get; set; }
        public string pageType { get; set; }
        /// <summary>
        /// The dates are held as strings, not DateTime, so whatever format the caller sends is kept
        /// here unparsed.
        /// </summary>
        public string fromDate { get; set; }
        public string toDate { get; set; }
        public string metalType { get; set; }
        public string isAuth { get; set; }   
    }
}
