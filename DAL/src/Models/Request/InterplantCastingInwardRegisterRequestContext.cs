/*
 * Plain settable filter and paging values for an interplant casting inward register query, with no
 * checks. When unset, the dates read as DateTime.MinValue and the ints as 0. Heat is given twice,
 * as the heatid string and the HeatCode string.
 */
using System;

namespace DAL.Models.Request
{
    public partial class InterplantCastingInwardRegisterRequestContext
    {
        public int InwardNoId { get; set; }
        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }
        public Guid CastingID { get; set; }
        public string CastingName { get; set; }
        public string CheckedBy { get; set; }
        public int EntityID { get; set; }
        public string PlantIdString { get; set; }
        public int FromPlant { get; set; }
        public int ToPlant { get; set; }
        public string heatid { get; set; }
        public string HeatCode { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
    }
}
