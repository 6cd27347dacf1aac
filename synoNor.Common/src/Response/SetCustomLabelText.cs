/*
 * Holds a flat set of string properties whose names point at document captions, statements, titles
 * and footer text. The class has no behaviour, constructor or defaults, so any property the filler
 * leaves unset stays null, and a consumer has to cope with that. All values are text, so even
 * amount-like entries such as RoundOff or TotalDutyPayableinDigits carry no numeric type and must
 * be parsed before any calculation.
 */
namespace synoNor.Common.Models.Response
{
    public class SetCustomLabelText
    {
        /// <summary>
        /// TaxNo1 to TaxNo5 and CompanyTaxNo1 to CompanyTaxNo8 are separate properties, not a
        /// collection, so another slot needs a new property; there is no indexer or list to extend.
        /// </summary>
        public string TaxNo1 { get; set; }
        public string TaxNo2 { get; set; }
        public string TaxNo3 { get; set; }
        public string TaxNo4 { get; set; }
        public string TaxNo5 { get; set; }
        public string CompanyTaxNo1 { get; set; }
        public string CompanyTaxNo2 { get; set; }
        public string CompanyTaxNo3 { get; set; }
        public string CompanyTaxNo4 { get; set; }
        public string CompanyTaxNo5 { get; set; }
        public string CompanyTaxNo6 { get; set; }
        public string CompanyTaxNo7 { get; set; }
        public string CompanyTaxNo8 { get; set; }
        public string PFCharge { get; set; }
        public string Excise { get; set; }
        public string ExciseOnAPC { get; set; }
        public string EduClass { get; set; }
        public string HighEduClass { get; set; }
        public string LoadingorCarting { get; set; }
        public string VATorCST { get; set; }
        public string AdditionalVAT { get; set; }
        public string RoundOff { get; set; }
        public string TotalDutyPayableinDigits { get; set; }
        /// <summary>
        /// TotalDutyPayableinWord and TotalAmountinWord hold wording exactly as given; nothing here
        /// turns numbers into words or checks that the words agree with TotalDutyPayableinDigits.
        /// </summary>
        public string TotalDutyPayableinWord { get; set; }
        public string TotalAmountinWord { get; set; }
        public string QuotationTaxAndDuty { get; set; }
        public string RulesText { get; set; }
        public string Place { get; set; }
        public string DeclarationMessage { get; set; }
        public string Excisestatment { get; set; }
        /// <summary>
        /// Jurisdiction text comes in separate variants for challan, quotation and order.
        /// JurisdictionstatmentForQuotation and JurisdictionstatementForQuotation differ by one
        /// letter but are distinct members, so setting one leaves the other unchanged.
        /// </summary>
        public string Jurisdictionstatment { get; set; }
        public string DeclarationMessageForChallan { get; set; }
        public string ExcisestatmentForChallan { get;  set; }
        public string SubTotalText { get; set; }
        public string GrandTotalText { get; set; }
        public string JurisdictionstatmentForChallan { get; set; }
        public string ASPerMachiningText { get; set; }
        public string TaxesAndDuty { get; set; }
        public string POTaxesAndDuty { get; set; }
        /// <summary>
        /// LineNo1 to LineNo3 and LineNoText1 to LineNoText3 are six independent strings; nothing
        /// in the class ties a LineNo to a LineNoText.
        /// </summary>
        public string LineNo1 { get; set; }
        public string LineNo2 { get; set; }
        public string LineNo3 { get; set; }
        public string LineNoText1 { get; set; }
        public string LineNoText2 { get; set; }
        public string LineNoText3 { get; set; }
        public string ARIRemarks { get; set; }
        public string Custom { get; set; }
        public string Commercial { get; set; }
        public string ExportInvoice { get; set; }
        public string BankForwardingSubWithDocument { get; set; }
        public string BankForwardingSub { get; set; }
        public string BankForwardingAgainstSub { get; set; }
        public string JurisdictionstatmentForQuotation { get; set; }
        public string InvoiceDiscount { get; set; }
        public string GSTStatment { get; set; }
        public string POReportTitle { get; set; }
        public string COReportTitle { get; set; }
        public string WorkOrderReportTitle { get; set; }
        /// <summary>
        /// INSPECTEDBY, APPROVEDBY, QCI and REVIEWEDBY keep their upper-case names, and C# member
        /// names are case-sensitive, so code that refers to them must use this exact casing.
        /// </summary>
        public string INSPECTEDBY { get; set; }
        public string APPROVEDBY { get; set; }
        public string QCI { get; set; }
        public string REVIEWEDBY { get; set; }
        public string UT1Statment { get; set; }
        public string RebateStatment { get; set; }
        public string CT1Statment { get; set; }
        public string PredefinedText { get; set; }
        public string PredefinedTextInvertGatePass { get; set; }
        public string RickshawFreightPaymentSlip { get; set; }
        public string TransportFreightPaymentSlip { get; set; }
        public string UnLoadingFreightPaymentSlip { get; set; }
        public string Subject { get;  set; }
        public string Detail { get; set; }
        public string AmendText { get; set; }
        public string Declaration { get; set; }
        public string Notes { get; set; }
        public string NatureOfBusiness { get; set; }
        public string NatureOfGoods { get; set; }
        public string DeliveryChalan1 { get; set; }
        public string DeliveryChalan2 { get; set; }
        public string FooterTextSubjectTo { get; set; }
        public string FooterTerms { get; set; }
        public string ItemParameter { get; set; }
        public string OrderAcceptNote { get; set; }
        public string Orders { get; set; }
        public string SubTitle { get; set; }
        public string JurisdictionstatmentForOrder { get; set; }
        public string MicroStructure { get; set; }
        public string MechanicalStructure { get; set; }
        public string ChemicalStructure { get; set; }
        public string TestCertificateNote { get; set; }
        public string ChallanNote { get; set; }
        public string BillTo { get; set; }
        public string InvoiceNo { get; set; }
        public string DeliveryAt { get; set; }
        /// <summary>
        /// ChillDetails, DownSprue, Runner, InGate, Riser and OtherConsumable are strings like
        /// every other member here, so they carry text rather than quantities.
        /// </summary>
        public string ChillDetails { get; set; }
        public string DownSprue { get; set; }
        public string Runner { get; set; }
        public string InGate { get; set; }
        public string Riser { get; set; }
        public string OtherConsumable { get; set; }
        public string JurisdictionstatementForQuotation { get; set; }
        /// <summary>
        /// QuotationPreDefineFormat is also one plain string, so any structure inside it is left to
        /// the code that reads it.
        /// </summary>
        public string QuotationPreDefineFormat { get; set; }
    }
}
