/*
 * Values for the pattern register: a pattern by id or code, its casting, customer and drawing, an
 * image path key, a page code, active and print switches, paging, scope and the acting user.
 */
using System;

namespace DAL.Models.Request
{
    public partial class PatternRegisterRequestContex
    {
        public Guid PatternId { get; set; }
        public string PatternCode { get; set; }
        public Guid CastingId { get; set; }
        public Guid CustomerId { get; set; }
        public string DrawingNo { get; set; }
        public int ImagePathId { get; set; }
        public string PageCode { get; set; }
        /// <summary>
        /// An int, not a bool, so it can carry more than two states.
        /// </summary>
        public int IfActive { get; set; }
        public bool PrintCustomerCode { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
        public int EntityId { get; set; }
        public string PlantId { get; set; }
        public int UserId { get; set; }
    }
}
