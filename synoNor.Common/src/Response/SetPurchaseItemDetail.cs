/*
 * Defines purchase item shapes at three levels of detail: name, code and key; name and key only;
 * and a full item with grouping, units, stock levels, ordering, storage and supplier data.
 * RequestPurchaseDetail pairs a company name with a list of full items. These classes share no
 * base type, so converting between them means copying each property.
 */
using System;
using System.Collections.Generic;

namespace synoNor.Common.Models.Response
{
    public class SetPurchaseItemDetail
    {
        public string ItemName { get; set; }
        public string ItemCode { get; set; }
        public Guid PurchaseItemId { get; set; }
    }

    public class RequestPurchaseDetail
    {
        public string CompanyName { get; set; }
        public List<SetPurchaseItem> PurchaseItems { get; set; }
    }

    public class SetPurchaseItemName
    {
        public Guid PurchaseItemId { get; set; }

        public string ItemName { get; set; }
    }

    public class SetPurchaseItem
    {
        public Guid PurchaseItemId { get; set; }
        public string ItemName { get; set; }
        public string ItemCode { get; set; }
        public string GroupName { get; set; }
        public string SubGroupName { get; set; }
        public string ItemType { get; set; }
        public string ShortCode { get; set; }

        public string UOM { get; set; }

        public string SecondaryUOM { get; set; }
        /// <summary>
        /// ConversionRatio defaults to 0 when not set, like the other numeric fields here.
        /// </summary>
        public double ConversionRatio { get; set; }
        public string MaterialType { get; set; }
        public double MinStockLevel { get; set; }
        public double MaxStockLevel { get; set; }
        public int OrderLeadTime { get; set; }
        public double MinOrderQty { get; set; }
        public string StoreName { get; set; }
        public string StoreLocation { get; set; }
        public int PackingSize { get; set; }
        public string Remarks { get; set; }
        /// <summary>
        /// IsNonConsumable is an int, not a bool, so its value is not limited to two states.
        /// </summary>
        public int IsNonConsumable { get; set; }
        public string TariffCode { get; set; }
        public int ShelfLife { get; set; }
        /// <summary>
        /// Both lists are null until assigned, and ItemParameters holds plain strings.
        /// </summary>
        public List<String> ItemParameters { get; set; }
        public List<SupplierDetail> SupplierDetails { get; set; }
    }
}
