/*
 * Holds paging, supplier, process, casting, BOM and page filters for the rate contract casting
 * lookup. Its property names are camelCase, so code reading them must use these exact spellings,
 * for example pageNumber, not PageNumber.
 */
using System;

namespace DAL.Models.Request
{
    public partial class RateContractCastingRequestContext
    {
        public int pageNumber { get; set; }
        public int pageSize { get; set; }
        public int initialLoad { get; set; }
        public Guid supplierId { get; set; }
        public Guid processId { get; set; }
        public string castingName { get; set; }
        public Guid castingId { get; set; }
        public bool isAll { get; set; }
        public bool block { get; set; }
        public int entityId { get; set; }
        public string plantId { get; set; }
        public string psPageName { get; set; }
        /// <summary>
        /// bomId is an int, while the supplier, process and casting keys are Guids.
        /// </summary>
        public int bomId { get; set; }
        public string pageName { get; set; }
    }
}
