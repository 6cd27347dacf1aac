/*
 * A row of an export summary that ties a dispatch slip to its export and ARE references, amounts,
 * duty percentages and shipping details.
 */
namespace synoNor.Common.Models.Response
{
    public class SetExportSummary
    {
        public long SrNo { get; set; }
        public string AgainstARENo { get; set; }
        /// <summary>
        /// AREDate, ExportDate and dispatchdate are strings with no date validation.
        /// </summary>
        public string AREDate { get; set; }
        public string DispatchSlipNo { get; set; }
        public string Year { get; set; }
        public string ExportDate { get; set; }
        /// <summary>
        /// CurrancyAmount is text, while Rate, TotalAmount and the duty fields are double, so only
        /// those can be used in arithmetic without parsing; double also cannot store most decimal
        /// fractions exactly.
        /// </summary>
        public string CurrancyAmount { get; set; }
        public double Rate { get; set; }
        public string ExportNo { get; set; }
        public string dispatchdate { get; set; }
        public double TotalAmount { get; set; }
        public double ExcisePer { get; set; }
        public double ExciseAmount { get; set; }
        public string SalesAgainstFormExport { get; set; }
        public string CountryofFinalDestination { get; set; }
        public string ContainerNo { get; set; }
        public string ShippingLineSealNo { get; set; }
        public double NetWeight { get; set; }
        public double GrossWeight { get; set; }
        public string PortofDelivery { get; set; }
        public double DrawbackDutyPer { get; set; }
        public double DrawbackDutyAmount { get; set; }
    }
}
