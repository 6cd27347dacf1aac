/*
 * Holds the filters, paging values and flags of an interplant casting transfer register query as
 * plain settable values with no checks. IsExport, IsCustomerCode and IsCancel are bools, while
 * InitialLoad and IsProforma are ints.
 */
using System;

namespace DAL.Models.Request
{
    public partial class InterplantCastingTransferRegisterRequestContext
    {
        public int InitialLoad { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
        public Guid CustomerId { get; set; }
        public Guid CastingId { get; set; }
        public int DispatchId { get; set; }
        public string ChallanNo { get; set; }
        public string CastingName { get; set; }
        public int SeriesId { get; set; }
        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }
        public bool IsExport { get; set; }
        public bool IsCustomerCode { get; set; }
        public int EntityId { get; set; }
        public string PlantIdString { get; set; }
        public string PageName { get; set; }
        public bool IsCancel { get; set; }
        public int CondOfSupply { get; set; }
        public Guid PurchaseItemId { get; set; }
        public string ItemName { get; set; }
        public int IsProforma { get; set; }
        public int FromPlant { get; set; }
        public int ToPlant { get; set; }
        public string heatid { get; set; }
        public string HeatCode { get; set; }
        /// <summary>
        /// This is nullable, so an unset process is null. The other Guid filters, such as
        /// CastingId, read as Guid.Empty when left unset.
        /// </summary>
        public Guid? ProcesId { get; set; }
        public string Type { get; set; }
    }
}
