/*
 * Request model for casting transactions, carrying a casting Guid, metal id, a date range, entity
 * id and switches.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetCastingTransection
    {
        public Guid castingId { get; set; }
        public int metalId { get; set; }
        /// <summary>
        /// These dates are non-nullable, so an omitted bound arrives as DateTime.MinValue.
        /// </summary>
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        public bool isTransection { get; set; }
        public bool withoutProductionGrade { get; set; }
        public int block { get; set; }
        public int entityID { get; set; }
    }
}
