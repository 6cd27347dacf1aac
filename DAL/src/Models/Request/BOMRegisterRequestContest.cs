/*
 * Carries the BOM register's filters, paging and switches: casting, item, metal, BOM name and
 * code, plant and page type, other names, and the delete marker.
 */
using System;

namespace DAL.Models.Request
{
    public partial class BOMRegisterRequestContest
    {
        public int EntityId { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
        public int InitialLoad { get; set; }
        /// <summary>
        /// BOQId is a string, while the other ids here are Guids or ints.
        /// </summary>
        public string BOQId { get; set; }
        public Guid Casting_Id { get; set; }
        public string CastingName { get; set; }
        public string BOMForName { get; set; }
        public Guid PurchaseItemId { get; set; }
        public string ItemName { get; set; }
        public int MetalId { get; set; }
        public string MetalName { get; set; }
        public int IsForPouring { get; set; }
        public string BomName { get; set; }
        public string BomCode { get; set; }
        /// <summary>
        /// BomNameText and BomCodeText are separate strings beside BomName and BomCode, as
        /// LabelOtherName is beside OtherName.
        /// </summary>
        public string BomNameText { get; set; }
        public string BomCodeText { get; set; }
        public bool All { get; set; }
        public bool Block { get; set; }
        public string PlantString { get; set; }
        public string PageType { get; set; }
        public string OtherName { get; set; }
        public string LabelOtherName { get; set; }
        /// <summary>
        /// IsDeleted is an int flag, while All, Block and IsAssembly are bools.
        /// </summary>
        public int IsDeleted { get; set; }
        public int DeletedBy { get; set; }
        public bool IsAssembly { get; set; }
        public string CreatedBy { get; set; }
    }
}
