/*
 * Serves shared lookups and calculations to the rest of the service layer. It turns single-row
 * configuration tables from CommonDataProvider into ApplicationConfiguration and PageConfiguration
 * objects, builds small DataTables for report signatures, ISO numbers, error messages and
 * key/value pairs, and serves reference documents from a local folder or an FTP server. Its larger
 * methods compute pouring figures and BOQ consumption: BOQConsumptionItem derives per-item
 * consumption from produced castings and, when batch-wise inward is on, calls AssignBatchQty for
 * each row, which relies on AssignBatchQtyNew to spread a quantity over batches from first to
 * last. State across those calls lives on the PouringRequestContext passed in (DTBATCHSTOCKCACHE,
 * DTBATCHWISESTOCK, RowIndex, IsFirstFifo), while the static path field holds the server path read
 * last. Most methods re-read page configuration through GetPageConfiguration, which queries the
 * data provider on every call.
 */
using DAL;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Data;
using synoNor.Servicie.Interface;
using synoNor.Common.Models;
using synoNor.Common.Models.Request;
using DAL.Entities;
using synoNor.Common;
using synoNor.Common.Helper;
using DAL.Models.Request;
using System.Linq;
using BAL;
using System.Net.Http;
using System.Threading.Tasks;
using System.Net.Http.Headers;
using System.Web;
using System.Data.Common;
using CommonUtilities;

namespace synoNor.Servicie.Concrete
{
    /// <summary>
    /// Holds only the injected providers plus the static path field. No configuration is cached on
    /// the instance, so every lookup goes back to the data providers.
    /// </summary>
    public class CommonService : ICommonServiceAsync
    {
        /// <summary>
        /// Supplies the app-wide and per-entity configuration tables, the server configuration row,
        /// back-date limits, currencies and UQC data.
        /// </summary>
        private CommonDataProvider _commonDataProvider;
        /// <summary>
        /// Read only by GetCompanyImageByType.
        /// </summary>
        private ImageDataProvider _ImageDataProvider;
        /// <summary>
        /// Used by SetCalculatedData for charging, RR and yield records, and by AssignBatchQty in
        /// edit mode to reload the saved per-batch consumption split.
        /// </summary>
        private DAL.DataProviders.ProductionModule.PouringDataProvider _PouringDataProvider;
        /// <summary>
        /// Supplies item-wise, batch-wise stock to AssignBatchQtyNew and AssignBatchQtyMold when no
        /// existing batch table is handed in.
        /// </summary>
        private ProductionDataProvider _productionDataProvider;
        /// <summary>
        /// Used only to read the server path in GetServerPath.
        /// </summary>
        private WhatsappAPIDataProvider _WhatsappAPIDataProvider;
        /// <summary>
        /// Static, so one value is shared by every CommonService instance and it holds whatever
        /// GetServerPath read most recently; each call overwrites it.
        /// </summary>
        private static string path;
        /// <summary>
        /// All five providers are injected and stored as given. None is checked for null here, so a
        /// missing provider only fails when a method that uses it runs.
        /// </summary>
        public CommonService(CommonDataProvider commonDataProvider,
            ImageDataProvider ImageDataProvider,
            DAL.DataProviders.ProductionModule.PouringDataProvider PouringDataProvider,
            ProductionDataProvider productionDataProvider,
            WhatsappAPIDataProvider whatsappAPIDataProvider)
        {
            this._commonDataProvider = commonDataProvider;
            this._ImageDataProvider = ImageDataProvider;
            this._PouringDataProvider = PouringDataProvider;
            this._productionDataProvider = productionDataProvider;
            this._WhatsappAPIDataProvider = whatsappAPIDataProvider;
        }

        #region [Getting Config, Common methods for printing]
        /// <summary>
        /// Reads only the first row of the app configuration table and maps each short column code
        /// to one boolean property, using the codes exactly as the database names them. The result
        /// is built fresh on each call.
        /// </summary>
        public ApplicationConfiguration GetAppConfiguration()
        {
            DataTable appconfig = _commonDataProvider.GetAppConfigurations();

            // A null or empty table yields a default ApplicationConfiguration instead of an
            // exception, so callers such as BOQConsumptionItem see the object's default flag
            // values.
            if (appconfig == null || appconfig.Rows.Count == 0) return new ApplicationConfiguration();

            // Each listed column must exist and hold a value Convert.ToBoolean accepts (a bit, a
            // number, or "True"/"False" text). A missing column throws from the row indexer and a
            // DBNull value throws InvalidCastException, so one bad column fails the whole lookup.
            ApplicationConfiguration appConfig = new ApplicationConfiguration()
            {
                IsFoundryReturnEnable = Convert.ToBoolean(appconfig.Rows[0]["FR"]),
                IsEvaluationSheetEnable = Convert.ToBoolean(appconfig.Rows[0]["ES"]),
                IsInqQuoteEnable = Convert.ToBoolean(appconfig.Rows[0]["IN"]),
                IsInqQuoteDetailEnable = Convert.ToBoolean(appconfig.Rows[0]["IND"]),
                IsServiceItemEnable = Convert.ToBoolean(appconfig.Rows[0]["SIM"]),
                IsPOEnable = Convert.ToBoolean(appconfig.Rows[0]["PO"]),
                IsIndentEnable = Convert.ToBoolean(appconfig.Rows[0]["IM"]),
                IsJobworkEnable = Convert.ToBoolean(appconfig.Rows[0]["JW"]),
                IsSalesInvoiceEnable = Convert.ToBoolean(appconfig.Rows[0]["SI"]),
                IsTCEnable = Convert.ToBoolean(appconfig.Rows[0]["TC"]),
                IsInHouseStockTransferEnable = Convert.ToBoolean(appconfig.Rows[0]["INP"]),
                IsExportEnable = Convert.ToBoolean(appconfig.Rows[0]["EXP"]),
                IsCastingPurchaseEnable = Convert.ToBoolean(appconfig.Rows[0]["CP"]),
                IsHeatwise = Convert.ToBoolean(appconfig.Rows[0]["HT"]),
                IsHeatNoManualAuto = Convert.ToBoolean(appconfig.Rows[0]["HMA"]),
                IsCastCodeEnable = Convert.ToBoolean(appconfig.Rows[0]["CCE"]),
                IsConsumptionMethod = Convert.ToBoolean(appconfig.Rows[0]["CM"]),
                IsSetItemEnable = Convert.ToBoolean(appconfig.Rows[0]["SET"]),
                IsContractorEnable = Convert.ToBoolean(appconfig.Rows[0]["CNTR"]),
                IsAccesibleValueEnableOnAPC = Convert.ToBoolean(appconfig.Rows[0]["APCON"]),
                IsItemWiseTC = Convert.ToBoolean(appconfig.Rows[0]["TCITM"]),
                IsAutoGradeSelection = Convert.ToBoolean(appconfig.Rows[0]["AUTO"]),
                IsMolding = Convert.ToBoolean(appconfig.Rows[0]["MLD"]),
                IsMoldingAndProduction = Convert.ToBoolean(appconfig.Rows[0]["MP"]),
                IsCoreProduction = Convert.ToBoolean(appconfig.Rows[0]["CORE"]),
                IsChargeCalculation = Convert.ToBoolean(appconfig.Rows[0]["CC"]),
                IsItemAndPackingInvoice = Convert.ToBoolean(appconfig.Rows[0]["IPSI"]),
                IsApprove = Convert.ToBoolean(appconfig.Rows[0]["APP"]),
                IsBackDateLock = Convert.ToBoolean(appconfig.Rows[0]["BDL"]),
                IsInwardBatchWise = Convert.ToBoolean(appconfig.Rows[0]["IBW"]),
                IsInwardBatchWiseManual = Convert.ToBoolean(appconfig.Rows[0]["IBWMA"]),
                IsProcessInspection = Convert.ToBoolean(appconfig.Rows[0]["QC"]),
                IsPouring = Convert.ToBoolean(appconfig.Rows[0]["ISP"]),
                IsHeatCodeDuplicate = Convert.ToBoolean(appconfig.Rows[0]["HCUD"]),
                IsProcessPerform = Convert.ToBoolean(appconfig.Rows[0]["PP"]),
                IsJoborderEnable = Convert.ToBoolean(appconfig.Rows[0]["JOE"]),
                IsAutoPOofJobOrder = Convert.ToBoolean(appconfig.Rows[0]["APJ"]),
                IsPatternPurchaseOrderEnable = Convert.ToBoolean(appconfig.Rows[0]["PPO"]),
                IsMoldBoxDetailInPatternEnable = Convert.ToBoolean(appconfig.Rows[0]["MOBOX"]),
                IsDepartmentwiseDataEnable = Convert.ToBoolean(appconfig.Rows[0]["SYSDE"]),
                SpecialRequirement = Convert.ToBoolean(appconfig.Rows[0]["SR"]),
                TDCDetail = Convert.ToBoolean(appconfig.Rows[0]["TD"]),
                JOBWORKFromPO = Convert.ToBoolean(appconfig.Rows[0]["JFPO"]),
                SampleDevelopment = Convert.ToBoolean(appconfig.Rows[0]["SADEV"]),
                PatternRevisionEnabled = Convert.ToBoolean(appconfig.Rows[0]["PRE"]),
                ToleranceEnable = Convert.ToBoolean(appconfig.Rows[0]["TOLER"]),
                PatternInDetail = Convert.ToBoolean(appconfig.Rows[0]["PID"]),
                Priority = Convert.ToBoolean(appconfig.Rows[0]["PRIOR"]),
                RAWMATERIALSALE = Convert.ToBoolean(appconfig.Rows[0]["RS"]),
                IsDispatchAdviceApproval = Convert.ToBoolean(appconfig.Rows[0]["DAPP"]),
                IsAmendment = Convert.ToBoolean(appconfig.Rows[0]["AMD"]),
                IsVolumeBasedORWeight = Convert.ToBoolean(appconfig.Rows[0]["SC"]),
                IsMetalMapping = Convert.ToBoolean(appconfig.Rows[0]["MM"]),
                ShowAllItemInIndent = Convert.ToBoolean(appconfig.Rows[0]["SAI"]),
                RawMaterialIspection = Convert.ToBoolean(appconfig.Rows[0]["RMI"]),
                Planning = Convert.ToBoolean(appconfig.Rows[0]["PLAN"]),
                SafetyStockWisePlanning = Convert.ToBoolean(appconfig.Rows[0]["SSWP"]),
                IsProcessTransferModule = Convert.ToBoolean(appconfig.Rows[0]["PST"]),
                IsHR = Convert.ToBoolean(appconfig.Rows[0]["HR"]),
                IsGatePassEnable = Convert.ToBoolean(appconfig.Rows[0]["GPE"]),
                IsTopBottomDetail = Convert.ToBoolean(appconfig.Rows[0]["TBD"]),
                IsPurchaseIndentApprove = Convert.ToBoolean(appconfig.Rows[0]["PIA"]),
                IsMaterialRequisitionApprove = Convert.ToBoolean(appconfig.Rows[0]["MRA"]),
                IsMachineShop = Convert.ToBoolean(appconfig.Rows[0]["MS"]),
                IsiCastLyt = Convert.ToBoolean(appconfig.Rows[0]["LYT"]),
                IsItemCodeManually = Convert.ToBoolean(appconfig.Rows[0]["ICM"]),
                IsSupplierApproval = Convert.ToBoolean(appconfig.Rows[0]["SUPAP"]),
                IsSampleIdentificationAuto = Convert.ToBoolean(appconfig.Rows[0]["SIATO"]),
                ProcessWiseSeparatePage = Convert.ToBoolean(appconfig.Rows[0]["SPPE"]),
                IsRework = Convert.ToBoolean(appconfig.Rows[0]["PRW"]),
                IsReworkInspection = Convert.ToBoolean(appconfig.Rows[0]["PRWI"]),
                IsFoundryReturnCostAuto = Convert.ToBoolean(appconfig.Rows[0]["FRC"]),
                IsStockDeductWhenIssueForInspection = Convert.ToBoolean(appconfig.Rows[0]["SDII"]),
                IsMoldInspection = Convert.ToBoolean(appconfig.Rows[0]["MIE"]),
                MAINTENANCE = Convert.ToBoolean(appconfig.Rows[0]["MNT"]),
                PATTERNDIMN = Convert.ToBoolean(appconfig.Rows[0]["PDIMN"]),
                HEATTREATMENT = Convert.ToBoolean(appconfig.Rows[0]["HTE"]),
                IsPurchaseInvoice = Convert.ToBoolean(appconfig.Rows[0]["PI"]),
                SinglePieceCastingTraceability = Convert.ToBoolean(appconfig.Rows[0]["SPCT"]),
                AUTOPLANNING = Convert.ToBoolean(appconfig.Rows[0]["ATPL"]),
                PLANV2 = Convert.ToBoolean(appconfig.Rows[0]["PLNV2"]),
                IsSRN = Convert.ToBoolean(appconfig.Rows[0]["IFSG"]),
                IsTallySync = Convert.ToBoolean(appconfig.Rows[0]["TASY"]),
                IsOrderPopUp = Convert.ToBoolean(appconfig.Rows[0]["POP"]),
                OrderWisePouring = Convert.ToBoolean(appconfig.Rows[0]["OWP"]),
                ACCPR = Convert.ToBoolean(appconfig.Rows[0]["ACCPR"]),
                CastingInwardReturn = Convert.ToBoolean(appconfig.Rows[0]["CIR"]),
                IsCastingRouteCard = Convert.ToBoolean(appconfig.Rows[0]["CRM"]),
                IsOrderStatus = Convert.ToBoolean(appconfig.Rows[0]["OSIH"]),
                IsMaterialTransfer = Convert.ToBoolean(appconfig.Rows[0]["MT"]),
                IsRFQ = Convert.ToBoolean(appconfig.Rows[0]["RFQ"]),
                MaterialProduction = Convert.ToBoolean(appconfig.Rows[0]["SPM"]),
                IsForgingModule = Convert.ToBoolean(appconfig.Rows[0]["FM"]),
                MultiCompanySupport = Convert.ToBoolean(appconfig.Rows[0]["MCS"]),
                CastingInspectionWithRej = Convert.ToBoolean(appconfig.Rows[0]["CIRej"]),
                IsBomAutoIssue = Convert.ToBoolean(appconfig.Rows[0]["BMAI"]),
                IsRRAutoIssue = Convert.ToBoolean(appconfig.Rows[0]["RRAI"]),
                IsSandAutoIssue = Convert.ToBoolean(appconfig.Rows[0]["SDAI"]),
                CuttingHeatNoManualAuto = Convert.ToBoolean(appconfig.Rows[0]["CHMA"]),
                EInvoice = Convert.ToBoolean(appconfig.Rows[0]["EInv"]),
                EWay = Convert.ToBoolean(appconfig.Rows[0]["EWay"]),
                HeatCodeSepartionWithOneQty = Convert.ToBoolean(appconfig.Rows[0]["HCS"]),
                JobIn = Convert.ToBoolean(appconfig.Rows[0]["JIn"]),
                POImport = Convert.ToBoolean(appconfig.Rows[0]["POM"]),
                MachineShopInward = Convert.ToBoolean(appconfig.Rows[0]["MSI"]),
                PouringWithoutConsumption = Convert.ToBoolean(appconfig.Rows[0]["PEWOC"]),
                CostingItemAnalysis = Convert.ToBoolean(appconfig.Rows[0]["COANA"]),
                FromMoldPlan = Convert.ToBoolean(appconfig.Rows[0]["FMP"]),
                ProcessEntryStartFromMolding = Convert.ToBoolean(appconfig.Rows[0]["PESFM"]),
                IsForwardDateLock = Convert.ToBoolean(appconfig.Rows[0]["FDL"]),
                DispatchAdvice = Convert.ToBoolean(appconfig.Rows[0]["DISAD"]),
                AssemblyProduction = Convert.ToBoolean(appconfig.Rows[0]["Assem"]),
                HeatCodeAutoGeneratedPlantShortCode = Convert.ToBoolean(appconfig.Rows[0]["AHCPC"])
            };
            return appConfig;
        }

        /// <summary>
        /// Combines two reads: the per-entity page configuration row and the server configuration
        /// row, which is not entity-specific. Both are queried on every call, and
        /// SetCalculatedData, AssignBatchQtyNew, AssignBatchQty, the file endpoints and
        /// BOQConsumptionItem all call it, some of them once per batch or BOQ row.
        /// </summary>
        public PageConfiguration GetPageConfiguration(int entityId)
        {
            DataTable pageconfig = _commonDataProvider.GetPageConfigurations(entityId);

            // An entity with no page configuration gets a default object and the server settings
            // are not read at all, so StaticIP, the FTP credentials and the upload and auto-logout
            // flags also stay at their defaults.
            if (pageconfig == null || pageconfig.Rows.Count == 0) return new PageConfiguration();

            // Defaults used when the server configuration table has no rows: no static IP, no FTP
            // credentials, local file storage and no auto-logout.
            string StaticIP = null;
            bool PrimIsFileUploadOnline = false;
            string FtpUserName = null;
            string FTPPassword = null;
            bool IsAutologout = false;

            // Read before the page object is built so the server values can be copied into it
            // within the same object initializer.
            DataTable dt = _commonDataProvider.GetServerConfigurations();
            if (dt.Rows.Count > 0)
            {
                StaticIP = dt.Rows[0]["StaticIP"].ToString();
                // These flags go through ToString first, so the stored value must print as "True"
                // or "False"; Convert.ToBoolean(string) throws FormatException on text such as "1"
                // or "0".
                PrimIsFileUploadOnline = Convert.ToBoolean(dt.Rows[0]["PrimIsFileUploadOnline"].ToString());
                FtpUserName = dt.Rows[0]["FtpUserName"].ToString();
                FTPPassword = dt.Rows[0]["FTPPassword"].ToString();
                IsAutologout = Convert.ToBoolean(dt.Rows[0]["IsAutoLogout"].ToString());
            }

            PageConfiguration pageConfig = new PageConfiguration()
            {
                LossActorFix = Convert.ToBoolean(pageconfig.Rows[0]["LossActualorFix"]),
                HeatNoPrintInInvoice = Convert.ToBoolean(pageconfig.Rows[0]["HeatNoPrintInInvoice"]),
                CastNoPrintInInvoice = Convert.ToBoolean(pageconfig.Rows[0]["CastNoPrintInInvoice"]),
                VatRoundoff = Convert.ToBoolean(pageconfig.Rows[0]["VatRoundoff"]),
                PrintServiceItemInChallan = Convert.ToBoolean(pageconfig.Rows[0]["PrintServiceItemInChallan"]),
                ISONoPrinted = Convert.ToBoolean(pageconfig.Rows[0]["ISONoPrinted"]),
                PerPcWeightPrinted = Convert.ToBoolean(pageconfig.Rows[0]["PerPcWeightPrinted"]),
                DisplayTransaction = Convert.ToBoolean(pageconfig.Rows[0]["DisplayTransaction"]),
                DisplayHeatCode = Convert.ToBoolean(pageconfig.Rows[0]["DisplayHeatCode"]),
                DisplayDrawingNoInInvoice = Convert.ToBoolean(pageconfig.Rows[0]["DisplayDrawingNoInInvoice"]),
                DisplayGradeInInvoice = Convert.ToBoolean(pageconfig.Rows[0]["DisplayGradeInInvoice"]),
                DisplayLineNoInInvoice = Convert.ToBoolean(pageconfig.Rows[0]["DisplayLineNoInInvoice"]),
                DisplayWeightInPackingList = Convert.ToBoolean(pageconfig.Rows[0]["DisplayWeightInPackingList"]),
                DisplayItemDescription = Convert.ToBoolean(pageconfig.Rows[0]["DisplayItemDescription"]),
                DisplayCustomerCode = Convert.ToBoolean(pageconfig.Rows[0]["DisplayCustomerCode"]),
                DisplayTotalWeightInInvoice = Convert.ToBoolean(pageconfig.Rows[0]["DisplayTotalWeightInInvoice"]),
                DisplayCurrencyRoundOff = Convert.ToBoolean(pageconfig.Rows[0]["DisplayCurrencyRoundOff"]),
                PrintManualItemname = Convert.ToBoolean(pageconfig.Rows[0]["PrintManualItemname"]),
                DummyAttendanceSheet = Convert.ToBoolean(pageconfig.Rows[0]["DummyAttendanceSheet"]),
                DisplayAllProcess = Convert.ToBoolean(pageconfig.Rows[0]["DisplayAllProcess"]),
                DisplayHeatCodeInInvoice = Convert.ToBoolean(pageconfig.Rows[0]["DisplayHeatCodeInInvoice"]),
                MoldPlan = Convert.ToBoolean(pageconfig.Rows[0]["MoldPlan"]),
                CorePlan = Convert.ToBoolean(pageconfig.Rows[0]["CorePlan"]),
                LossFixValue = Convert.ToDouble(pageconfig.Rows[0]["LossFixValue"]),
                invMethod = Convert.ToInt32(pageconfig.Rows[0]["invMethod"]),
                SuperAdminPassword = Convert.ToString(pageconfig.Rows[0]["SuperAdminPassword"]),
                InvoiceSerieis = Convert.ToInt32(pageconfig.Rows[0]["InvoiceSeries"]),
                WeekOffDay = Convert.ToInt32(pageconfig.Rows[0]["WeekOffDay"]),
                ExtraProductionPer = Convert.ToInt32(pageconfig.Rows[0]["ExtraProductionPer"]),
                FoundryMethod = Convert.ToInt32(pageconfig.Rows[0]["FoundryMethod"]),
                LockRouteCardProcess = Convert.ToBoolean(pageconfig.Rows[0]["LockRouteCardProcess"]),
                ApproveLevel = Convert.ToBoolean(pageconfig.Rows[0]["ApproveLevel"]),
                PrefixLevel = Convert.ToBoolean(pageconfig.Rows[0]["PrefixLevel"]),
                DispatchFromProcess = Convert.ToBoolean(pageconfig.Rows[0]["DIspatchFromProcess"]),
                DisplayCastingCodeInInvoice = Convert.ToBoolean(pageconfig.Rows[0]["DisplayCastingCodeInInvoice"]),
                MetalToSandRatio = Convert.ToInt32(pageconfig.Rows[0]["MetalToSandRatio"]),
                IsConsumptionEditable = Convert.ToBoolean(pageconfig.Rows[0]["IsConsumptionEditable"]),
                DefaultMoldingProcess = Convert.ToInt32(pageconfig.Rows[0]["DefaultMoldingProcess"]),
                DisplayDrawingNoInOrder = Convert.ToBoolean(pageconfig.Rows[0]["DisplayDrawingNoInOrder"]),
                DisplayMoldTypeInOrder = Convert.ToBoolean(pageconfig.Rows[0]["DisplayMoldTypeInOrder"]),
                DisplaySandTypeInOrder = Convert.ToBoolean(pageconfig.Rows[0]["DisplaySandTypeInOrder"]),
                DisplayCastingCodeInOrder = Convert.ToBoolean(pageconfig.Rows[0]["DisplayCastingCodeInOrder"]),
                NoOfHeatinaDay = Convert.ToInt32(pageconfig.Rows[0]["NoOfHeatinaDay"]),
                IsExciseRoundOff = Convert.ToBoolean(pageconfig.Rows[0]["IsExciseRoundOff"]),
                isSalesInvoiceRateEditable = Convert.ToBoolean(pageconfig.Rows[0]["isSalesInvoiceRateEditable"]),
                InvoiceTaxable = Convert.ToInt32(pageconfig.Rows[0]["InvoiceTaxable"]),
                GSTEffectiveDate = Convert.ToDateTime(pageconfig.Rows[0]["GSTEffectiveDate"]),
                InvoiceTaxableRate = Convert.ToDouble(pageconfig.Rows[0]["InvoiceTaxableRate"]),
                DisplayHSNCodeInExportInvoice = Convert.ToBoolean(pageconfig.Rows[0]["DisplayHSNCodeInExportInvoice"]),
                AllowAdditionalInward = Convert.ToBoolean(pageconfig.Rows[0]["AllowAdditionalInward"]),
                EnableTaxesCalculationInCO = Convert.ToBoolean(pageconfig.Rows[0]["EnableTaxesCalculationInCO"]),
                EnableTaxesCalculationInPO = Convert.ToBoolean(pageconfig.Rows[0]["EnableTaxesCalculationInPO"]),
                ReminderTimeMinute = Convert.ToInt32(pageconfig.Rows[0]["ReminderTimeMinute"]),
                DisplayRequirementInOrder = Convert.ToBoolean(pageconfig.Rows[0]["DisplayRequirementInOrder"]),
                DisplayRequirementDescriptionInOrder = Convert.ToBoolean(pageconfig.Rows[0]["DisplayRequirementDescriptionInOrder"]),
                printToleranceInPO = Convert.ToBoolean(pageconfig.Rows[0]["PrintToleranceInPO"]),
                PrintToleranceInOA = Convert.ToBoolean(pageconfig.Rows[0]["PrintToleranceInOA"]),
                IsSandMixEnable = Convert.ToBoolean(pageconfig.Rows[0]["IsSandMixEnable"]),
                IsPerCavityMoldEnable = Convert.ToBoolean(pageconfig.Rows[0]["IsPerCavityMoldEnable"]),
                GeneratePatternAccordingTo = Convert.ToBoolean(pageconfig.Rows[0]["GeneratePatternAccordingTo"]),
                BatchNoWhenShelLife = Convert.ToBoolean(pageconfig.Rows[0]["BatchNoforItemwithShelfLifeOnly"]),
                FinancialYear = Convert.ToInt32(pageconfig.Rows[0]["FinancialYear"]),
                UOM = pageconfig.Rows[0]["UOM"].ToString(),
                PrintCustNameInWO = Convert.ToBoolean(pageconfig.Rows[0]["PrintCustNameInWO"]),
                AllowLadelDetail = Convert.ToBoolean(pageconfig.Rows[0]["AllowLadelDetail"]),
                AllowOrderDetail = Convert.ToBoolean(pageconfig.Rows[0]["AllowOrderDetail"]),
                DisplayOnFloorStockInReport = Convert.ToBoolean(pageconfig.Rows[0]["DisplayOnFloorStockInReport"]),
                ShowLineItemWiseTaxInvoice = Convert.ToBoolean(pageconfig.Rows[0]["DisplayItemWiseTaxInvoice"]),
                ShowLineItemWiseTaxPO = Convert.ToBoolean(pageconfig.Rows[0]["DisplayItemWiseTaxPO"]),
                PrintItemParameetrInPO = Convert.ToBoolean(pageconfig.Rows[0]["PrintItemParameterInPO"]),
                PrintCustomerCode = Convert.ToBoolean(pageconfig.Rows[0]["PrintCustomerCode"]),
                DefaultTemp = pageconfig.Rows[0]["DefaultTemp"].ToString(),
                DisplayOAInTc = Convert.ToBoolean(pageconfig.Rows[0]["OAInTC"]),
                SeparateFoundry = Convert.ToBoolean(pageconfig.Rows[0]["SeparateFoundry"]),
                DisplayCastingAlternativeName = Convert.ToBoolean(pageconfig.Rows[0]["DisplayCastingAlternativeName"]),
                SeparateFoundryMenu = Convert.ToBoolean(pageconfig.Rows[0]["SeparateFoundryMenu"]),
                PrintOrderNo = Convert.ToBoolean(pageconfig.Rows[0]["PrintOrderNo"]),
                DisplayGradeStandardInOrder = Convert.ToBoolean(pageconfig.Rows[0]["DisplayGradeStandardInOrder"]),
                DisplayLineInOrder = Convert.ToBoolean(pageconfig.Rows[0]["DisplayLineNoInOrder"]),
                DisplayCastingName = Convert.ToInt32(pageconfig.Rows[0]["ShowCastingName"]),
                HeatWiseSelectionForProductionEntry = Convert.ToBoolean(pageconfig.Rows[0]["HeatWiseSelectionForProductionEntry"]),
                ShowSPReqForPlanning = Convert.ToBoolean(pageconfig.Rows[0]["ShowSPReqForPlanning"]),
                MetalGroupWisePrintingRequired = Convert.ToBoolean(pageconfig.Rows[0]["MetalGroupWisePrintingRequired"]),
                LossConfigInPlanning = Convert.ToDouble(pageconfig.Rows[0]["LossConfigInPlanning"]),
                MeltPouring = Convert.ToBoolean(pageconfig.Rows[0]["MeltPouring"]),
                Molding = Convert.ToBoolean(pageconfig.Rows[0]["Molding"]),
                CoreMaking = Convert.ToBoolean(pageconfig.Rows[0]["CoreMaking"]),
                MetalToSandRatioBasedOn = Convert.ToBoolean(pageconfig.Rows[0]["MetalToSandRatioBasedOn"]),
                IncludeCoreSandInMetalToSandRatio = Convert.ToBoolean(pageconfig.Rows[0]["IncludeCoreSandInMetalToSandRatio"]),
                PwdReqOtherPlan = Convert.ToBoolean(pageconfig.Rows[0]["PwdReqOtherPlan"]),
                CoreConsumption = Convert.ToBoolean(pageconfig.Rows[0]["CoreConsumption"]),
                IndentMandatoryForPO = Convert.ToBoolean(pageconfig.Rows[0]["IndentMandatoryForPO"]),
                MultipleCastingRejection = Convert.ToBoolean(pageconfig.Rows[0]["MultipleCastingRejection"]),
                ProcessesHeatEntry = Convert.ToBoolean(pageconfig.Rows[0]["ProcessesHeatEntry"]),
                ItemDescrPrintInInvoice = Convert.ToBoolean(pageconfig.Rows[0]["ItemDescrPrintInInvoice"]),
                HideSpReqInDispatch = Convert.ToBoolean(pageconfig.Rows[0]["HideSpReqInDispatch"]),
                POSTPOSALESRETURN = Convert.ToBoolean(pageconfig.Rows[0]["POSTPOSALESRETURN"]),
                ReturnQtyToOrder = Convert.ToBoolean(pageconfig.Rows[0]["ReturnQtyToOrder"]),
                PrintCastingTotalinLogSheet = Convert.ToBoolean(pageconfig.Rows[0]["PrintCastingTotalinLogSheet"]),
                ShowBankDetail = Convert.ToBoolean(pageconfig.Rows[0]["ShowBankDetailInInvoice"]),
                QCWOSpReq = Convert.ToBoolean(pageconfig.Rows[0]["QcWOSpReq"]),
                DisplayGradeInExportInvoice = Convert.ToBoolean(pageconfig.Rows[0]["DisplayGradeInExportInvoice"]),
                DisplayCastingAlternativeNameinExportInvoice = Convert.ToBoolean(pageconfig.Rows[0]["DisplayCastingAlternativeNameinExportInvoice"]),
                DisplayDrawingNoinExportInvoice = Convert.ToBoolean(pageconfig.Rows[0]["DisplayDrawingNoinExportInvoice"]),
                DisplayLineNoinExportInvoice = Convert.ToBoolean(pageconfig.Rows[0]["DisplayLineNoinExportInvoice"]),
                DisplayCastingCodeinExportInvoice = Convert.ToBoolean(pageconfig.Rows[0]["DisplayCastingCodeinExportInvoice"]),
                DisplayGradeInPO = Convert.ToBoolean(pageconfig.Rows[0]["DisplayGradeInPO"]),
                DisplayCastingAlternativeNameInPO = Convert.ToBoolean(pageconfig.Rows[0]["DisplayCastingAlternativeNameInPO"]),
                DisplayDrawingNoInPO = Convert.ToBoolean(pageconfig.Rows[0]["DisplayDrawingNoInPO"]),
                DisplayCastingCodeInPO = Convert.ToBoolean(pageconfig.Rows[0]["DisplayCastingCodeInPO"]),
                PrintMeasuringTechinReport = Convert.ToBoolean(pageconfig.Rows[0]["PrintMeasuringTechinReport"]),
                HideSpReqInCustom = Convert.ToBoolean(pageconfig.Rows[0]["HideSpReqInCustom"]),
                HideSpReqInCommertial = Convert.ToBoolean(pageconfig.Rows[0]["HideSpReqInCommertial"]),
                RejProductionDateWise = Convert.ToBoolean(pageconfig.Rows[0]["RejProductionDateWise"]),
                MoldPlanAuto = Convert.ToBoolean(pageconfig.Rows[0]["MoldPlanAuto"]),
                HeatTreatmentTimeInterval = pageconfig.Rows[0]["HeatTreatmentTimeInterval"].ToString(),
                NoofTempratureRequireforHeatTreatment = pageconfig.Rows[0]["NoofTempretureforHeatTreatment"].ToString(),
                CostCenterRequiredForTally = Convert.ToBoolean(pageconfig.Rows[0]["CostCenterRequiredFortally"].ToString()),
                SeparatePageforShellEntry = Convert.ToBoolean(pageconfig.Rows[0]["SeparatePageforShellEntry"]),
                SandProductionModule = Convert.ToBoolean(pageconfig.Rows[0]["SandProductionModule"]),
                ReasonWiseCastingRejection = Convert.ToBoolean(pageconfig.Rows[0]["ReasonWiseCastingRejection"]),
                PostCastingName = Convert.ToInt32(pageconfig.Rows[0]["TallyShowCastingName"]),
                PostItemName = Convert.ToInt32(pageconfig.Rows[0]["TallyShowItemName"]),
                LastFewEntryForAvgWt = Convert.ToInt32(pageconfig.Rows[0]["LastFewEntryForWt"]),
                InspAgainstFinalRej = Convert.ToBoolean(pageconfig.Rows[0]["InspAgainstFinalRej"]),
                ReasonOptionInFinalRej = Convert.ToBoolean(pageconfig.Rows[0]["ReasonOptionInFinalRej"]),
                InspRejTotalReasonWise = Convert.ToBoolean(pageconfig.Rows[0]["InspRejTotalReasonWise"]),
                TdsSyncInTally = Convert.ToBoolean(pageconfig.Rows[0]["TdsSyncInTally"]),
                FixedSupplierAtIndentApproval = Convert.ToBoolean(pageconfig.Rows[0]["FixedSupplierAtIndent"]),
                PouringDisplayHeatCode = Convert.ToBoolean(pageconfig.Rows[0]["PouringDisplayHeatCode"]),
                CastingByMachine = Convert.ToBoolean(pageconfig.Rows[0]["CastingByMachine"]),
                HeatCodeName = pageconfig.Rows[0]["HeatCodeName"].ToString(),
                InvoiceDisplayCondOfSupply = Convert.ToBoolean(pageconfig.Rows[0]["InvoiceDisplayCondOfSupply"]),
                InvoiceDisplayComponent = Convert.ToBoolean(pageconfig.Rows[0]["InvoiceDisplayComponent"]),
                ItemDescPrintInExportInvoice = Convert.ToBoolean(pageconfig.Rows[0]["ItemDescPrintInExportInvoice"]),
                AllowCommonLedgerForPurchase = Convert.ToBoolean(pageconfig.Rows[0]["AllowCommonLedgerForPurchase"]),
                AllowCommonLedgerForSales = Convert.ToBoolean(pageconfig.Rows[0]["AllowCommonLedgerForSales"]),
                CommonTaxation = Convert.ToBoolean(pageconfig.Rows[0]["CommonTaxation"]),
                StaticIP = StaticIP,
                ApprovedMachineShopInward = Convert.ToBoolean(pageconfig.Rows[0]["ApprovedMachineShopInward"]),
                InvoiceWeightMandatory = Convert.ToBoolean(pageconfig.Rows[0]["InvoiceWeightMandatory"]),
                RemindMeBeforeDays = Convert.ToInt32(pageconfig.Rows[0]["RemindMeBeforeDays"].ToString()),
                BlockUnBlock = Convert.ToBoolean(pageconfig.Rows[0]["BlockUnBlock"]),
                ItemInvMethod = Convert.ToInt32(pageconfig.Rows[0]["InvMethodItem"]),
                ItemBlockUnBlock = Convert.ToBoolean(pageconfig.Rows[0]["ItemBlockUnBlock"]),
                PrimIsFileUploadOnline = PrimIsFileUploadOnline,
                FtpUserName = FtpUserName,
                FTPPassword = FTPPassword,
                IsIntimationSlip = Convert.ToBoolean(pageconfig.Rows[0]["IsIntimationSlip"]),
                IsAutoLogout = IsAutologout,
                MachineShopEntry = Convert.ToBoolean(pageconfig.Rows[0]["MachineShopEntry"]),
                JobOutEntry = Convert.ToBoolean(pageconfig.Rows[0]["JobOutEntry"]),
                TallyVersion = Convert.ToBoolean(pageconfig.Rows[0]["TallyVersion"]),
                IsCastingGrossWtFromBunchWt = Convert.ToBoolean(pageconfig.Rows[0]["IsCastingGrossWtFromBunchWt"]),
                MaterialInwardApproval = Convert.ToBoolean(pageconfig.Rows[0]["MaterialInwardApproval"]),
                AdditionForStockAfterQC = Convert.ToBoolean(pageconfig.Rows[0]["AdditionOfStockAfterQC"]),
                SalesInvoiceFromDispatchAdvice = Convert.ToBoolean(pageconfig.Rows[0]["SalesInvFromDispAdvice"]),
                AdditionalSuppForRFQ = Convert.ToBoolean(pageconfig.Rows[0]["AdditionalSuppForRFQ"]),
                IsOtherChargesLedger = Convert.ToBoolean(pageconfig.Rows[0]["IsOtherChargesLedger"]),
                WightDifference = Convert.ToDouble(pageconfig.Rows[0]["AllowDiffPercentag"].ToString()),
                IsPOEdit = Convert.ToBoolean(pageconfig.Rows[0]["POEdit"])
            };

            return pageConfig;
        }

        /// <summary>
        /// Builds the logo path under the common application data directory. companyName is joined
        /// directly in front of "synonor" with no separator, so a name "Demo" yields
        /// "&lt;dir&gt;\Demosynonor\synonor-files\companyimages\Logo.jpeg". The fixed backslashes
        /// make this a Windows-style path.
        /// </summary>
        public static string GetClientCompanyLogoImagePath(string companyName)
        {
            return Path.Combine(ApplicationPathHelper.GetCommonApplicationDataDirectoryPath(), companyName + "synonor\\synonor-files\\companyimages\\Logo.jpeg");
        }

        /// <summary>
        /// Appends exactly eight entries to the given list, always in the order Text1 to Text4 then
        /// Name1 to Name4, and returns that same list instance, so report parameters line up
        /// whether or not a signature row exists. Only the first row of dt is read. Values come
        /// from ToString, so a DBNull column gives an empty string.
        /// </summary>
        public static List<KeyValuePair<string, string>> SetSignaturePara(List<KeyValuePair<string, string>> list, DataTable dt, string UserName, string EmployeeName = "")
        {
            // With no signature row the else branch below still adds all eight keys with empty
            // values, keeping the parameter list complete for the report.
            if (dt.Rows.Count > 0)
            {
                // Text1 to Text4 are copied as stored; no placeholder substitution applies to
                // them.
                if (dt.Rows[0]["Text1"].ToString() != null)
                {
                    list.Add(new KeyValuePair<string, string>("Text1", dt.Rows[0]["Text1"].ToString()));
                }
                else
                {
                    list.Add(new KeyValuePair<string, string>("Text1", ""));
                }
                if (dt.Rows[0]["Text2"].ToString() != null)
                {
                    list.Add(new KeyValuePair<string, string>("Text2", dt.Rows[0]["Text2"].ToString()));
                }
                else
                {
                    list.Add(new KeyValuePair<string, string>("Text2", ""));
                }
                if (dt.Rows[0]["Text3"].ToString() != null)
                {
                    list.Add(new KeyValuePair<string, string>("Text3", dt.Rows[0]["Text3"].ToString()));
                }
                else
                {
                    list.Add(new KeyValuePair<string, string>("Text3", ""));
                }
                if (dt.Rows[0]["Text4"].ToString() != null)
                {
                    list.Add(new KeyValuePair<string, string>("Text4", dt.Rows[0]["Text4"].ToString()));
                }
                else
                {
                    list.Add(new KeyValuePair<string, string>("Text4", ""));
                }
                // Name fields accept two placeholders: "@username@" is replaced by the UserName
                // argument and "@userselection@" by EmployeeName, which is empty unless the caller
                // passes one. Any other text is printed as stored. The match is exact and
                // case-sensitive, so "@UserName@" is printed literally. Name2 to Name4 follow the
                // same rule.
                if (dt.Rows[0]["Name1"].ToString() != null)
                {
                    if (dt.Rows[0]["Name1"].ToString() == "@username@")
                    {
                        list.Add(new KeyValuePair<string, string>("Name1", UserName));
                    }
                    else if (dt.Rows[0]["Name1"].ToString() == "@userselection@")
                    {
                        list.Add(new KeyValuePair<string, string>("Name1", EmployeeName));
                    }
                    else
                    {
                        list.Add(new KeyValuePair<string, string>("Name1", dt.Rows[0]["Name1"].ToString()));
                    }
                }
                else
                {
                    list.Add(new KeyValuePair<string, string>("Name1", ""));
                }
                if (dt.Rows[0]["Name2"].ToString() != null)
                {
                    if (dt.Rows[0]["Name2"].ToString() == "@username@")
                    {
                        list.Add(new KeyValuePair<string, string>("Name2", UserName));
                    }
                    else if (dt.Rows[0]["Name2"].ToString() == "@userselection@")
                    {
                        list.Add(new KeyValuePair<string, string>("Name2", EmployeeName));
                    }
                    else
                    {
                        list.Add(new KeyValuePair<string, string>("Name2", dt.Rows[0]["Name2"].ToString()));
                    }
                }
                else
                {
                    list.Add(new KeyValuePair<string, string>("Name2", ""));
                }
                if (dt.Rows[0]["Name3"].ToString() != null)
                {
                    if (dt.Rows[0]["Name3"].ToString() == "@username@")
                    {
                        list.Add(new KeyValuePair<string, string>("Name3", UserName));
                    }
                    else if (dt.Rows[0]["Name3"].ToString() == "@userselection@")
                    {
                        list.Add(new KeyValuePair<string, string>("Name3", EmployeeName));
                    }
                    else
                    {
                        list.Add(new KeyValuePair<string, string>("Name3", dt.Rows[0]["Name3"].ToString()));
                    }
                }
                else
                {
                    list.Add(new KeyValuePair<string, string>("Name3", ""));
                }
                if (dt.Rows[0]["Name4"].ToString() != null)
                {
                    if (dt.Rows[0]["Name4"].ToString() == "@username@")
                    {
                        list.Add(new KeyValuePair<string, string>("Name4", UserName));
                    }
                    else if (dt.Rows[0]["Name4"].ToString() == "@userselection@")
                    {
                        list.Add(new KeyValuePair<string, string>("Name4", EmployeeName));
                    }
                    else
                    {
                        list.Add(new KeyValuePair<string, string>("Name4", dt.Rows[0]["Name4"].ToString()));
                    }
                }
                else
                {
                    list.Add(new KeyValuePair<string, string>("Name4", ""));
                }
            }
            else
            {
                list.Add(new KeyValuePair<string, string>("Text1", ""));
                list.Add(new KeyValuePair<string, string>("Text2", ""));
                list.Add(new KeyValuePair<string, string>("Text3", ""));
                list.Add(new KeyValuePair<string, string>("Text4", ""));
                list.Add(new KeyValuePair<string, string>("Name1", ""));
                list.Add(new KeyValuePair<string, string>("Name2", ""));
                list.Add(new KeyValuePair<string, string>("Name3", ""));
                list.Add(new KeyValuePair<string, string>("Name4", ""));
            }
            return list;
        }

        /// <summary>
        /// Builds "DocNo:RevisionNo:RevisionDate" from whichever parts are non-empty, but only when
        /// ISONoPrinted is set; otherwise the result is an empty string. Each later part is
        /// prefixed with ":" whether or not earlier parts were present, so DocNo "QF-01" with
        /// RevisionNo "2" gives "QF-01:2", while an empty DocNo with RevisionNo "2" gives ":2".
        /// </summary>
        public static string FormatISONumber(PageConfiguration pageConfiguration, string DocNo, string RevisionNo, string RevisionDate)
        {
            string strISONumber = string.Empty;
            if (pageConfiguration.ISONoPrinted)
            {
                if (DocNo != null && DocNo != string.Empty)
                {
                    strISONumber = DocNo;
                }
                if (RevisionNo != null && RevisionNo != string.Empty)
                {
                    strISONumber = strISONumber + ":" + RevisionNo;
                }
                if (RevisionDate != null && !string.IsNullOrEmpty(RevisionDate))
                {
                    // RevisionDate is parsed with Convert.ToDateTime under the current culture and
                    // printed as two-digit day, abbreviated month name and four-digit year. Text
                    // that does not parse throws FormatException.
                    strISONumber = strISONumber + ":" + Convert.ToDateTime(RevisionDate).ToString("dd MMM yyyy");
                }
            }
            return strISONumber;
        }
        #endregion


        /// <summary>
        /// Passes imageType and entityId straight to the image provider and returns its bytes
        /// unchanged, including a null if the provider returns one.
        /// </summary>
        public byte[] GetCompanyImageByType(string imageType, int entityId)
        {
            var result = _ImageDataProvider.GetHeaderFooterImage(imageType, entityId);
            return result;
        }


        /// <summary>
        /// Filters a table of file paths in place, dropping rows whose path in column
        /// FilePathIndexColumn does not end in .jpeg, .jpg or .png. The same table object is
        /// returned, so the caller's table is changed as well.
        /// </summary>
        public static DataTable AcceptImageFileFromDT(DataTable ImagePathTbl, int FilePathIndexColumn)
        {
            try
            {
                // Skipped when the table is null, empty, or its first row's first column is blank;
                // the table then comes back untouched, non-image rows included.
                if (ImagePathTbl != null && ImagePathTbl.Rows.Count > 0 && Convert.ToString(ImagePathTbl.Rows[0][0]) != "")
                {
                    int IsImageEntryFlag = 0;
                    for (int i = 0; i < ImagePathTbl.Rows.Count; i++)
                    {
                        string imgName = Convert.ToString(ImagePathTbl.Rows[i][FilePathIndexColumn]);
                        // Path.GetExtension returns the last dot part, and lowering it makes the
                        // test case-insensitive: "photo.JPG" gives ".jpg" and stays, "scan.PDF"
                        // gives ".pdf" and is dropped, and a blank or extension-less path gives ""
                        // and is dropped.
                        string filepath = Path.GetExtension(imgName);
                        filepath = filepath.ToLower();
                        if (filepath != ".jpeg" && filepath != ".jpg" && filepath != ".png")
                        {
                            IsImageEntryFlag = 1;
                            // Delete only marks rows that were loaded or already accepted; they
                            // leave the Rows collection when AcceptChanges runs below.
                            ImagePathTbl.Rows[i].Delete();
                        }
                    }
                    // AcceptChanges runs only if something was deleted. Besides removing the
                    // marked rows it commits every other pending change in the table, resetting
                    // their RowState.
                    if (IsImageEntryFlag == 1)
                        ImagePathTbl.AcceptChanges();
                }
                return ImagePathTbl;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Packs the page's backward and forward date limits for pageCode into a one-row table with
        /// integer columns TotalMinDays and TotalDays. Both values come straight from the provider
        /// with no range check here.
        /// </summary>
        public DataTable GetBackDateSetting(string pageCode)
        {
            try
            {
                int minDays = _commonDataProvider.GetDateBefore(pageCode);
                int TotalDays = _commonDataProvider.GetDateForward(pageCode);

                DataTable dt = new DataTable();
                dt.Columns.Add("TotalMinDays", typeof(int));
                dt.Columns.Add("TotalDays", typeof(int));
                DataRow dr = dt.NewRow();
                dr["TotalMinDays"] = minDays;
                dr["TotalDays"] = TotalDays;
                dt.Rows.Add(dr);

                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Recomputes the pouring summary for one batch: gross and net weight, total poured, loss,
        /// loss percent and the RR quantity. Each is written back onto obj as a formatted string
        /// and returned as a one-row table, together with the RR table the method worked on. RR
        /// rows come from the caller's dt_RR when given, otherwise from stored RR edit data or from
        /// charging entries of type 'R'. When obj.IsFirstFifo is set, the RR quantity is spread
        /// over those rows by their ratio column and the flag is then cleared on obj.
        /// </summary>
        public async Task<DataSet> SetCalculatedData(PouringRequestContext obj, DataTable dt_RR, DataTable dgvbatch, DataTable dgvcasting, string p_Form = "")
        {
            try
            {
                // Only LossFixValue from this configuration is used below, in the fixed-loss
                // branch.
                var pageConfiguration = GetPageConfiguration(obj.EntityId);
                bool PassOut = false;
                double ValueRR = 0;
                int isEditLoad = 0;
                // Local copies, so PassOut and ValueRR can change during the calculation without
                // altering obj.
                PassOut = obj.PassOut;
                ValueRR = obj.ValueRR;
                // Gross weight comes from the casting grid on the PRODUCTION form and from the
                // batch grid otherwise. If neither grid has rows, obj.lnkGrossWt keeps the value
                // the caller sent. "f3" gives three decimals, e.g. 42.5 becomes "42.500".
                if (p_Form == "PRODUCTION" && dgvcasting != null && dgvcasting.Rows.Count > 0)
                {
                    BAL.Production.PouringEntry pouringEntry = new BAL.Production.PouringEntry();
                    var lnkGrossWt = await pouringEntry.CalculateCastingTotalGrossWt(dgvcasting);
                    obj.lnkGrossWt = lnkGrossWt.ToString("f3");
                }
                else if (dgvbatch != null && dgvbatch.Rows.Count > 0)
                {
                    BAL.Production.PouringEntry pouringEntry = new BAL.Production.PouringEntry();
                    var lnkGrossWt = await pouringEntry.CalculateTotalGrossWt(dgvbatch);
                    obj.lnkGrossWt = lnkGrossWt.ToString("f3");
                }
                // All RR, loss and net-weight work happens only for a positive BatchId. Otherwise
                // the returned summary echoes obj's incoming strings, with lnkGrossWt possibly
                // refreshed above, and dt_RR is returned as passed.
                if (Convert.ToInt32(obj.BatchId) > 0)
                {
                    DataTable dtNew = await _PouringDataProvider.GetDataForConsumptionEditqty(obj);

                    DataTable dt_consumption_edit = new DataTable();

                    string CcName = "";

                    // ChargeName of the first consumption row. It is put on obj.Chargename only
                    // when charging entries have to be loaded as the RR source below.
                    if (dtNew != null && dtNew.Rows.Count > 0)
                        CcName = dtNew.Rows[0]["ChargeName"].ToString();
                    else CcName = "";
                    decimal CntRRValue = 0;

                    dt_consumption_edit = await _PouringDataProvider.GetChargingEntry(obj);
                    DataTable dt_RR1;
                    decimal rrvalues = 0;
                    // Caller-supplied RR rows: their RRQty values are summed with blanks counted
                    // as 0, so "1.5", "" and "2" give 3.5. This sum becomes RRtotalQty, which the
                    // SeparateFoundry loss formula subtracts.
                    if (dt_RR != null && dt_RR.Rows.Count > 0)
                    {
                        for (int row = 0; row < dt_RR.Rows.Count; row++)
                        {
                            string tmpRrval = dt_RR.Rows[row]["RRQty"].ToString();
                            tmpRrval = tmpRrval.Trim();
                            if (tmpRrval == "")
                                tmpRrval = "0";
                            rrvalues = rrvalues + Convert.ToDecimal(tmpRrval);
                        }
                    }
                    else
                    {
                        // With no RR rows from the caller, stored RR edit data is tried first,
                        // then the charging entries for the charge found above. On this path the
                        // summed rrvalues stays 0.
                        dt_RR = await _PouringDataProvider.GetDataForRREditQtyMeltingPouring(obj);
                        if (dt_RR == null || dt_RR.Rows.Count == 0)
                        {
                            obj.Chargename = CcName;
                            dt_RR = await _PouringDataProvider.GetChargingEntry(obj);
                            DataRow[] dr_RR = null;
                            if (dt_RR.Rows.Count > 0)
                            {
                                if (dt_RR != null)
                                {
                                    if (dt_RR.Columns.Count > 0)
                                    {
                                        // RRQty is added when absent so the FIFO distribution
                                        // later has a column to write into.
                                        if (dt_RR.Columns.Contains("RRQty") == false)
                                        {
                                            dt_RR.Columns.Add("RRQty");
                                        }
                                    }
                                }
                                // Only charging rows with Type 'R' are kept. CopyToDataTable
                                // builds a new table; when nothing matches, a column-less empty
                                // table is used instead, which the Rows.Count checks below treat
                                // as having no RR.
                                dr_RR = dt_RR.Select("Type = 'R'");

                                if (dr_RR != null && dr_RR.Length > 0)
                                {
                                    dt_RR = dr_RR.CopyToDataTable();
                                }
                                else
                                    dt_RR = new DataTable();
                            }
                        }

                    }
                    // Columns that the distribution loop writes are created up front, so its later
                    // Columns.Contains checks pass for any non-empty RR table.
                    if (dt_RR != null && dt_RR.Rows.Count > 0)
                    {
                        if (dt_RR.Columns.Contains("hidenqtyRR") == false)
                            dt_RR.Columns.Add("hidenqtyRR");

                        if (dt_RR.Columns.Contains("batchid") == false)
                            dt_RR.Columns.Add("batchid");

                        if (dt_RR.Columns.Contains("chargingQnty") == false)
                            dt_RR.Columns.Add("chargingQnty");

                        if (dt_RR.Columns.Contains("stockqty") == false)
                            dt_RR.Columns.Add("stockqty");
                    }


                    // Totals come from the stored consumption record. Values are rounded to two
                    // places and then printed with three, e.g. 12.3456 becomes "12.350"; the
                    // percent is printed with two decimals plus " %", e.g. "4.17 %". With no
                    // consumption row, obj keeps its incoming strings.
                    DataTable dt_consumption = await _PouringDataProvider.GetDataForConsumptionEdit(obj);
                    if (dt_consumption != null && dt_consumption.Rows.Count > 0)
                    {
                        obj.lnkTotalPour = Math.Round(Convert.ToDouble(dt_consumption.Rows[0]["totalChargingQnty"]), 2).ToString("f3");
                        obj.lnkLoss = Math.Round(Convert.ToDouble(dt_consumption.Rows[0]["totallossKG"]), 2).ToString("f3");
                        obj.lblper = Math.Round(Convert.ToDouble(dt_consumption.Rows[0]["totallossPER"]), 2).ToString("f2") + " %";
                    }

                    if (isEditLoad == 1)
                    {
                        if (!PassOut)
                        {
                            DataTable dt_rr_edit = new DataTable();
                            dt_rr_edit = await _PouringDataProvider.FetchDataForRREditQtyAsync(obj);
                            if (dt_rr_edit != null && dt_rr_edit.Rows.Count > 0)
                            {
                                ValueRR = 0;
                                for (int i = 0; i < dt_rr_edit.Rows.Count; i++)
                                {
                                    ValueRR = ValueRR + Convert.ToDouble((dt_rr_edit.Rows[i]["returnqty"].ToString().Trim() == "") ? "0" : dt_rr_edit.Rows[i]["returnqty"].ToString());
                                    PassOut = true;
                                }
                            }
                        }
                    }

                    // Net weight of the casting grid (PRODUCTION, using obj.FORMNAME) or of the
                    // batch grid, rounded to two places and stored with three decimals. The same
                    // ntwt feeds every loss formula below.
                    BAL.Production.PouringEntry pouring = new BAL.Production.PouringEntry();
                    double ntwt;
                    if (p_Form == "PRODUCTION")
                        ntwt = await pouring.GetNetWeight(dgvcasting, obj.FORMNAME);
                    else
                        ntwt = await pouring.GetNetWeight(dgvbatch);

                    ntwt = Math.Round(ntwt, 2);
                    obj.lnkNetWt = ntwt.ToString("f3");


                    string lblLastYield = "";
                    string tmpYield = lblLastYield;
                    if (tmpYield == string.Empty)
                        tmpYield = "0";
                    // yield starts at 0 and is replaced for each casting that has a metal record
                    // in the loops below.
                    decimal yield = Convert.ToDecimal(tmpYield);


                    // CntRRValue estimates RR from yield. For a casting with net weight n and
                    // yield y percent, the metal needed is 100·n/y, so the excess is 100·n/y − n;
                    // with n = 8 and y = 80 that is 10 − 8 = 2. On the PRODUCTION form this excess
                    // is summed over the casting grid.
                    if (p_Form == "PRODUCTION")
                    {
                        // With a die code present, which must parse as a GUID or Guid.Parse
                        // throws, the casting rows are summed whatever PassOut is; without one
                        // they are summed only while PassOut is false.
                        if (obj.DieCode != null && obj.DieCode.ToString() != string.Empty && Guid.Parse(obj.DieCode) != Guid.Empty)
                        {
                            string Castingidstring = "'" + obj.DieCode.ToString() + "'";
                            if (dgvcasting != null && dgvcasting.Rows.Count > 0)
                            {
                                for (int i = 0; i < dgvcasting.Rows.Count; i++)
                                {
                                    if (dgvcasting.Rows[i]["Casting_ID"] != null)
                                    {
                                        string tmpCastingid = dgvcasting.Rows[i]["Casting_ID"].ToString();
                                        // Each casting is looked up with its id wrapped in single
                                        // quotes and the metal id as text, both passed through
                                        // obj, so obj.CastingidString and obj.MetalIDString end up
                                        // holding the last casting's values.
                                        obj.CastingidString = "'" + tmpCastingid + "'";
                                        obj.MetalIDString = obj.MetalId.ToString();
                                        var dtChegeRecord = await _PouringDataProvider.GetCastingMetalRecord(obj);

                                        if (dtChegeRecord != null && dtChegeRecord.Rows.Count > 0)
                                        {
                                            // Per-row net weight is read from row i of the casting
                                            // grid and rounded to three places before the yield
                                            // formula is applied.
                                            double ntwt2 = await pouring.GetNetWeight(dgvcasting, i, "PRODUCTION");
                                            ntwt2 = Math.Round(ntwt2, 3);
                                            yield = Convert.ToDecimal(dtChegeRecord.Rows[0]["Yield"].ToString() == string.Empty ? "0" : dtChegeRecord.Rows[0]["Yield"].ToString());
                                            CntRRValue = CntRRValue + Convert.ToDecimal(Math.Round((((100 * ntwt2) / Convert.ToDouble(yield)) - ntwt2), 3));
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (!PassOut)
                            {
                                if (dgvcasting != null && dgvcasting.Rows.Count > 0)
                                {
                                    for (int i = 0; i < dgvcasting.Rows.Count; i++)
                                    {
                                        if (dgvcasting.Rows[i]["Casting_ID"] != null)
                                        {
                                            string tmpCastingid = dgvcasting.Rows[i]["Casting_ID"].ToString();
                                            obj.CastingidString = "'" + tmpCastingid + "'";
                                            obj.MetalIDString = obj.MetalId.ToString();
                                            var dtChegeRecord = await _PouringDataProvider.GetCastingMetalRecord(obj);

                                            if (dtChegeRecord != null && dtChegeRecord.Rows.Count > 0)
                                            {
                                                double ntwt2 = await pouring.GetNetWeight(dgvcasting, i, "PRODUCTION");
                                                ntwt2 = Math.Round(ntwt2, 3);
                                                yield = Convert.ToDecimal(dtChegeRecord.Rows[0]["Yield"].ToString() == string.Empty ? "0" : dtChegeRecord.Rows[0]["Yield"].ToString());
                                                CntRRValue = CntRRValue + Convert.ToDecimal(Math.Round((((100 * ntwt2) / Convert.ToDouble(yield)) - ntwt2), 3));
                                            }
                                        }
                                    }
                                }
                            }

                        }

                    }
                    else
                    {
                        // Batch form: the same per-row yield sum runs over the batch grid when a
                        // CastingId is set, but afterwards CntRRValue is replaced by lnkGrossWt
                        // minus lnkNetWt, e.g. "50.000" − "42.000" gives 8.
                        if (obj.CastingId != Guid.Empty)
                        {
                            string Castingidstring = "'" + obj.CastingId.ToString() + "'";
                            if (dgvbatch != null && dgvbatch.Rows.Count > 0)
                            {
                                for (int i = 0; i < dgvbatch.Rows.Count; i++)
                                {
                                    if (dgvbatch.Rows[i]["CastingID"] != null)
                                    {
                                        string tmpCastingid = dgvbatch.Rows[i]["CastingID"].ToString();
                                        obj.CastingidString = "'" + tmpCastingid + "'";
                                        obj.MetalIDString = obj.MetalId.ToString();
                                        var dtChegeRecord = await _PouringDataProvider.GetCastingMetalRecord(obj);
                                        if (dtChegeRecord != null && dtChegeRecord.Rows.Count > 0)
                                        {
                                            double ntwt2 = await pouring.GetNetWeight(dgvbatch, i);
                                            ntwt2 = Math.Round(ntwt2, 3);
                                            yield = Convert.ToDecimal(dtChegeRecord.Rows[0]["Yield"].ToString() == string.Empty ? "0" : dtChegeRecord.Rows[0]["Yield"].ToString());
                                            CntRRValue = CntRRValue + Convert.ToDecimal(Math.Round((((100 * ntwt2) / Convert.ToDouble(yield)) - ntwt2), 3));
                                        }
                                    }
                                }
                            }
                            CntRRValue = Convert.ToDecimal(obj.lnkGrossWt) - Convert.ToDecimal(obj.lnkNetWt);
                        }
                        else
                        {
                            // Without a CastingId both the loop and the gross-minus-net
                            // replacement run only while PassOut is false; when PassOut is true
                            // CntRRValue stays at its starting 0.
                            if (!PassOut)
                            {
                                if (dgvbatch != null && dgvbatch.Rows.Count > 0)
                                {
                                    for (int i = 0; i < dgvbatch.Rows.Count; i++)
                                    {
                                        if (dgvbatch.Rows[i]["CastingID"] != null)
                                        {
                                            string tmpCastingid = dgvbatch.Rows[i]["CastingID"].ToString();
                                            obj.CastingidString = "'" + tmpCastingid + "'";
                                            obj.MetalIDString = obj.MetalId.ToString();
                                            var dtChegeRecord = await _PouringDataProvider.GetCastingMetalRecord(obj);
                                            if (dtChegeRecord != null && dtChegeRecord.Rows.Count > 0)
                                            {
                                                double ntwt2 = await pouring.GetNetWeight(dgvbatch, i);
                                                ntwt2 = Math.Round(ntwt2, 3);
                                                yield = Convert.ToDecimal(dtChegeRecord.Rows[0]["Yield"].ToString() == string.Empty ? "0" : dtChegeRecord.Rows[0]["Yield"].ToString());
                                                CntRRValue = CntRRValue + Convert.ToDecimal(Math.Round((((100 * ntwt2) / Convert.ToDouble(yield)) - ntwt2), 3));
                                            }
                                        }
                                    }
                                }
                                CntRRValue = Convert.ToDecimal(obj.lnkGrossWt) - Convert.ToDecimal(obj.lnkNetWt);
                            }

                        }
                    }

                    // Chooses the RR quantity. When CntRRValue is positive, a positive ValueRR
                    // from the request wins, otherwise the rounded CntRRValue is used, and both
                    // PassOut and IsUpdate are cleared. E.g. CntRRValue 2.0 with ValueRR 0 gives
                    // 2.0, while with ValueRR 1.5 it gives 1.5.
                    double rrvalues1 = 0;
                    bool IsUpdate = true;

                    decimal RRtotalQty = rrvalues;

                    if (CntRRValue > 0)
                    {
                        if (ValueRR > 0 & IsUpdate)
                            rrvalues1 = ValueRR;
                        else
                            rrvalues1 = Math.Round(Convert.ToDouble(CntRRValue), 3);

                        PassOut = false;
                        IsUpdate = false;
                    }
                    // ValueRR is used directly only when obj.Isupdated is set and PassOut
                    // survived, which means CntRRValue was not positive. Otherwise a positive
                    // ValueRR is still taken while IsUpdate is true (again meaning CntRRValue was
                    // not positive); failing that, the value chosen above, or 0, is used.
                    if (obj.Isupdated && PassOut)
                    {
                        rrvalues = Convert.ToDecimal(ValueRR);
                    }
                    else
                    {
                        if (ValueRR > 0 & IsUpdate)
                            rrvalues1 = ValueRR;
                        rrvalues = Convert.ToDecimal(rrvalues1);
                    }

                    // No RR rows at all means no RR quantity, whatever was computed above.
                    if (dt_RR == null || dt_RR.Rows.Count == 0)
                    {
                        rrvalues = 0;
                    }

                    // With SeparateFoundry the displayed RR is forced to 0 while RRtotalQty keeps
                    // the sum of the caller's RRQty values. Otherwise RRtotalQty follows the
                    // chosen RR quantity, so the loss formula subtracts the same figure that is
                    // shown.
                    if (obj.SeparateFoundry == true)
                    {
                        decimal TempTotlRRQty = 0;
                        rrvalues = TempTotlRRQty;
                    }
                    else
                    { RRtotalQty = rrvalues; }

                    if (isEditLoad == 0)
                    {
                        if (obj.LossActorFix == true || obj.SeparateFoundry == true)
                        {
                            // SeparateFoundry: loss = total pour − net weight − RRtotalQty and
                            // percent = 100·loss/total pour; pour 100, net 80 and an RR sum of 15
                            // give loss "5.000" and "5.00 %". A blank, "0" or non-positive pour
                            // leaves pers at 0, so the percent shows "0.00 %".
                            if (obj.SeparateFoundry == true)
                            {
                                obj.lnkRR = Math.Round(rrvalues, 2).ToString("f2");
                                decimal rrValue = Convert.ToDecimal(obj.lnkTotalPour.Trim() == "" ? "0" : obj.lnkTotalPour.Trim()) - Convert.ToDecimal(ntwt) - RRtotalQty;
                                obj.lnkLoss = Math.Round(rrValue, 2).ToString("f3");

                                decimal pers = 0;
                                if (obj.lnkTotalPour.Trim() != "" & obj.lnkTotalPour.Trim() != "0" && Convert.ToDouble(obj.lnkTotalPour.Trim()) > 0)
                                    pers = (100 * (rrValue)) / Convert.ToDecimal(obj.lnkTotalPour.Trim());
                                if (pers.ToString().ToLower() != "nan")
                                    obj.lblper = Math.Round(pers, 2).ToString("f2") + " %";

                            }
                            else
                            {
                                // Fixed loss: the percent is LossFixValue from page configuration,
                                // loss = pour·LossFixValue/100, and RR is what remains, pour −
                                // (net + loss). Pour 100, LossFixValue 4 and net 80 give loss
                                // "4.000", RR "16.00" and "4.00 %". RR is derived here, so the
                                // quantity chosen above is not shown.
                                obj.lblper = pageConfiguration.LossFixValue.ToString("f2") + " %";
                                double rrValue = Convert.ToDouble(obj.lnkTotalPour.Trim() == "" ? "0" : obj.lnkTotalPour.Trim());
                                double pers = 0;
                                pers = (rrValue * pageConfiguration.LossFixValue) / 100;
                                obj.lnkLoss = pers.ToString("f3");
                                double fnlRR = Convert.ToDouble(obj.lnkTotalPour.Trim() == "" ? "0" : obj.lnkTotalPour.Trim()) - (ntwt + pers);
                                obj.lnkRR = Math.Round(fnlRR, 2).ToString("f2");
                            }
                        }
                        else
                        {
                            // Computed loss: RR is the chosen quantity, loss = pour − net − RR,
                            // and the percent is worked out as in the SeparateFoundry case; pour
                            // 100, net 80 and RR 16 give loss "4.000" and "4.00 %".
                            obj.lnkRR = Math.Round(rrvalues, 2).ToString("f2");
                            decimal rrValue = Convert.ToDecimal(obj.lnkTotalPour.Trim() == "" ? "0" : obj.lnkTotalPour.Trim()) - Convert.ToDecimal(ntwt) - RRtotalQty;
                            obj.lnkLoss = Math.Round(rrValue, 2).ToString("f3");

                            decimal pers = 0;
                            if (obj.lnkTotalPour.Trim() != "" & obj.lnkTotalPour.Trim() != "0" && Convert.ToDouble(obj.lnkTotalPour.Trim()) > 0)
                                pers = (100 * (rrValue)) / Convert.ToDecimal(obj.lnkTotalPour.Trim());
                            if (pers.ToString().ToLower() != "nan")
                                obj.lblper = Math.Round(pers, 2).ToString("f2") + " %";
                        }
                        // Writes per-row values into the RR table. With SeparateFoundry, rows are
                        // skipped while IsUpdate is still true, that is when CntRRValue was not
                        // positive, and rows whose RRType is blank or "1" are skipped as well.
                        if (dt_RR != null && dt_RR.Rows.Count > 0)
                        {
                            for (int i = 0; i < dt_RR.Rows.Count; i++)
                            {
                                if (obj.SeparateFoundry)
                                {
                                    if (IsUpdate)
                                        continue;
                                    if (dt_RR.Columns.Contains("RRType"))
                                    {
                                        string ChkRRType = dt_RR.Rows[i]["RRType"].ToString();
                                        ChkRRType = ChkRRType.Trim();
                                        if (ChkRRType == "") ChkRRType = "1";
                                        if (ChkRRType == "1")
                                            continue;
                                    }
                                }
                                double StockValues = 0;

                                decimal Dec_RRQty = 0;
                                if (dt_RR.Columns.Contains("RRQty") && string.IsNullOrEmpty(Convert.ToString(dt_RR.Rows[i]["RRQty"])) == false)
                                    Dec_RRQty = Convert.ToDecimal(Convert.ToString(dt_RR.Rows[i]["RRQty"]));
                                decimal Dec_hidenqtyRR = 0;
                                if (dt_RR.Columns.Contains("hidenqtyRR") && string.IsNullOrEmpty(Convert.ToString(dt_RR.Rows[i]["hidenqtyRR"])) == false)
                                    Dec_hidenqtyRR = Convert.ToDecimal(Convert.ToString(dt_RR.Rows[i]["hidenqtyRR"]));
                                // First FIFO pass: each row's share is its ratio percent of the
                                // displayed RR, rounded to three places, so ratio 40 with lnkRR
                                // "10.00" gives 4.000. The ratio column must exist and be numeric
                                // or this throws.
                                if (obj.IsFirstFifo)
                                {
                                    double RRFindValue = Convert.ToDouble(obj.lnkRR.ToString());
                                    StockValues = Math.Round((Convert.ToDouble(dt_RR.Rows[i]["ratio"].ToString()) * RRFindValue) / 100, 3);
                                    // A row whose RRQty still equals hidenqtyRR has not been
                                    // edited, so it takes the computed share; an edited row keeps
                                    // its RRQty. ReadOnly is cleared first because columns loaded
                                    // from a query may be read-only.
                                    if (Dec_RRQty == Dec_hidenqtyRR)
                                    {
                                        if (dt_RR.Columns["RRQty"].ReadOnly)
                                            dt_RR.Columns["RRQty"].ReadOnly = false;
                                        dt_RR.Rows[i]["RRQty"] = StockValues;
                                        Dec_RRQty = Convert.ToDecimal(StockValues);
                                    }
                                }
                                // hidenqtyRR is then set to the share whenever it differs from the
                                // current RRQty. Traced: an unedited row at 5/5 with share 4 ends
                                // at 4/4, while an edited row with RRQty 6 and hidden 5 ends at
                                // 6/4.
                                if (dt_RR.Columns.Contains("hidenqtyRR"))
                                {
                                    if (obj.IsFirstFifo && Dec_RRQty != Dec_hidenqtyRR)
                                    {
                                        if (dt_RR.Columns["hidenqtyRR"].ReadOnly)
                                            dt_RR.Columns["hidenqtyRR"].ReadOnly = false;
                                        dt_RR.Rows[i]["hidenqtyRR"] = StockValues;
                                        Dec_hidenqtyRR = Convert.ToDecimal(StockValues);
                                    }
                                }
                                // chargingQnty takes the share only when RRQty and hidenqtyRR now
                                // agree, which after the steps above means the row was not edited.
                                if (dt_RR.Columns.Contains("chargingQnty"))
                                {
                                    if (obj.IsFirstFifo && Dec_RRQty == Dec_hidenqtyRR)
                                    {
                                        if (dt_RR.Columns["chargingQnty"].ReadOnly)
                                            dt_RR.Columns["chargingQnty"].ReadOnly = false;
                                        dt_RR.Rows[i]["chargingQnty"] = StockValues;
                                    }
                                }
                                // Copies the Stock value into stockqty as text for every processed
                                // row, whether or not this is the FIFO pass.
                                if (dt_RR.Columns.Contains("Stock") && dt_RR.Columns.Contains("stockqty"))
                                {
                                    if (dt_RR.Columns["stockqty"].ReadOnly)
                                        dt_RR.Columns["stockqty"].ReadOnly = false;
                                    dt_RR.Rows[i]["stockqty"] = dt_RR.Rows[i]["Stock"].ToString();
                                }
                                // Every processed row is stamped with the batch id as an integer.
                                if (dt_RR.Columns.Contains("batchid"))
                                {
                                    if (dt_RR.Columns["batchid"].ReadOnly)
                                        dt_RR.Columns["batchid"].ReadOnly = false;
                                    dt_RR.Rows[i]["batchid"] = Convert.ToInt32(obj.BatchId);
                                }
                            }
                            // Clearing the flag on obj means a later call with the same context
                            // keeps the RR quantities already in the rows instead of
                            // redistributing them.
                            if (obj.IsFirstFifo)
                                obj.IsFirstFifo = false;
                        }
                    }
                }

                // First result table: one row with the six display strings as they now stand on
                // obj, where an empty lnkGrossWt is reported as "0.00".
                DataTable dt = new DataTable();
                dt.Columns.Add("lnkTotalPour");
                dt.Columns.Add("lnkLoss");
                dt.Columns.Add("lblper");
                dt.Columns.Add("lnkNetWt");
                dt.Columns.Add("lnkGrossWt");
                dt.Columns.Add("lnkRR");
                DataRow drdt = dt.NewRow();
                drdt["lnkTotalPour"] = obj.lnkTotalPour;
                drdt["lnkLoss"] = obj.lnkLoss;
                drdt["lblper"] = obj.lblper;
                drdt["lnkNetWt"] = obj.lnkNetWt;
                drdt["lnkGrossWt"] = string.IsNullOrEmpty(obj.lnkGrossWt) ? "0.00" : obj.lnkGrossWt;
                drdt["lnkRR"] = obj.lnkRR;
                dt.Rows.Add(drdt);
                // The second table is dt_RR itself, not a copy, so when the caller passed RR rows
                // it sees the columns written above. A table can belong to only one DataSet, so
                // dt_RR must not already be in another one.
                DataSet dsRet = new DataSet();
                dsRet.Tables.Add(dt);
                dsRet.Tables.Add(dt_RR);
                return dsRet;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Spreads a requested quantity (_batchstock) over an item's batches in row order, filling
        /// each batch's available BatchStock before moving on, and returns the batch table with
        /// TransactionQty and usually ConsumptionQty set. Batches come from the production provider
        /// on a first call, or from ExistdtBatchStock, a table from an earlier call for the same
        /// item, in which case what was already assigned is subtracted from each batch first.
        /// </summary>
        public async Task<DataTable> AssignBatchQtyNew(int EntityId, Guid _purchaseItemId, double _batchstock, long PlantId = 0, System.Data.DataTable ExistdtBatchStock = null, int EditTime = 0, int MoldProduction = 0, bool IsPatternProduction = false, System.Data.DataTable dtRawBatchDet = null, Guid ProductionBatchId = default, bool IsCoreProd = false)
        {
            // Read on every call; only SandProductionModule and ItemInvMethod are used from it.
            var pageconfiguration = GetPageConfiguration(EntityId);
            Guid purchaseItemId = _purchaseItemId;
            DataTable dt_batchStock = new DataTable();
            var batchstock = _batchstock;
            // A zero quantity without IsCoreProd returns an empty DataTable without fetching
            // anything. With IsCoreProd and zero quantity, batches are loaded and returned but
            // nothing is assigned.
            if (batchstock != 0 || IsCoreProd)
            {
                if (ExistdtBatchStock == null || ExistdtBatchStock.Rows.Count == 0)
                {
                    DAL.Models.InsertInhouseProcess objInsertInHouseProcess = new DAL.Models.InsertInhouseProcess();
                    // PageName is fixed to "OtherConsumption"; PlantId must fit in an int or
                    // int.Parse throws; EditTime and ProductionBatchId are passed on as IsEditMode
                    // and ProductionBatchId.
                    var obj = new DAL.Models.GetMachineShopEntry()
                    {
                        purchaseItemId = purchaseItemId,
                        PageName = "OtherConsumption",
                        PlantId = int.Parse(PlantId.ToString()),
                        IsEditMode = EditTime,
                        ProductionBatchId = ProductionBatchId,
                        EntityID = EntityId
                    };
                    dt_batchStock = await _productionDataProvider.GetItemwiseBatchwiseStock(obj);
                }
                else
                {
                    // Works on a copy, so the table the caller holds, such as the cache in
                    // AssignBatchQty, is not modified here.
                    dt_batchStock = ExistdtBatchStock.Copy();
                    // Ensure a preserved original stock column exists
                    if (!dt_batchStock.Columns.Contains("OriginalBatchStock"))
                    {
                        // OriginalBatchStock holds a batch's stock before any assignment in this
                        // cycle, so repeated calls recompute availability from it rather than from
                        // an already-reduced BatchStock.
                        dt_batchStock.Columns.Add("OriginalBatchStock", typeof(double));
                    }
                    // Ensure OriginalBatchStock and BatchStock are populated from existing edit data
                    // so recalculation uses OriginalBatchStock minus cumulative assigned qty
                    for (int i = 0; i < dt_batchStock.Rows.Count; i++)
                    {
                        // Prefer existing OriginalBatchStock if present. If missing, initialize BOTH
                        // OriginalBatchStock and BatchStock from the existing value (if valid) or to 0.
                        if (dt_batchStock.Rows[i]["OriginalBatchStock"] != null && dt_batchStock.Rows[i]["OriginalBatchStock"] != DBNull.Value && Convert.ToDouble(dt_batchStock.Rows[i]["OriginalBatchStock"]) > 0)
                        {
                            // A positive OriginalBatchStock wins and resets BatchStock to it. A
                            // zero or blank one is seeded from the current BatchStock, and if
                            // BatchStock is blank too, both become 0. A batch whose original stock
                            // is exactly 0 is therefore re-seeded on each call.
                            dt_batchStock.Rows[i]["BatchStock"] = Convert.ToDouble(dt_batchStock.Rows[i]["OriginalBatchStock"]);
                        }
                        else
                        {
                            if (dt_batchStock.Rows[i]["BatchStock"] != null && !(dt_batchStock.Rows[i]["BatchStock"] is DBNull))
                            {
                                dt_batchStock.Rows[i]["OriginalBatchStock"] = Convert.ToDouble(dt_batchStock.Rows[i]["BatchStock"]);
                            }
                            else
                            {
                                dt_batchStock.Rows[i]["OriginalBatchStock"] = 0;
                                dt_batchStock.Rows[i]["BatchStock"] = 0;
                            }
                        }
                    }
                    // Initialize CumulativeAssignedQty column array
                    if (!dt_batchStock.Columns.Contains("CumulativeAssignedQty"))
                    {
                        // First reuse of a table: the TransactionQty that the earlier call
                        // assigned becomes the starting CumulativeAssignedQty (blank counts as 0),
                        // and TransactionQty is cleared so that only this call's assignment is
                        // written into it.
                        dt_batchStock.Columns.Add("CumulativeAssignedQty", typeof(double));
                        // copy initial TransactionQty to cumulative
                        for (int i = 0; i < dt_batchStock.Rows.Count; i++)
                        {
                            if (dt_batchStock.Rows[i]["TransactionQty"] != null && !(dt_batchStock.Rows[i]["TransactionQty"] is DBNull) && !string.IsNullOrEmpty(dt_batchStock.Rows[i]["TransactionQty"].ToString()))
                            {
                                dt_batchStock.Rows[i]["CumulativeAssignedQty"] = Convert.ToDouble(dt_batchStock.Rows[i]["TransactionQty"]);
                            }
                            else
                            {
                                dt_batchStock.Rows[i]["CumulativeAssignedQty"] = 0;
                            }
                            // reset TransactionQty
                            dt_batchStock.Rows[i]["TransactionQty"] = 0;
                        }
                    }
                    else
                    {
                        // reset TransactionQty to 0 so we compute new
                        for (int i = 0; i < dt_batchStock.Rows.Count; i++)
                        {
                            // Table already tracked cumulatively: only TransactionQty is cleared,
                            // and CumulativeAssignedQty carries over.
                            dt_batchStock.Rows[i]["TransactionQty"] = 0;
                        }
                    }
                    // Available BatchStock is OriginalBatchStock minus cumulative assigned qty
                    for (int i = 0; i < dt_batchStock.Rows.Count; i++)
                    {
                        double originalBatchStock = 0;
                        double cumulativeAssignedQty = 0;
                        if (dt_batchStock.Rows[i]["OriginalBatchStock"] != null && !(dt_batchStock.Rows[i]["OriginalBatchStock"] is DBNull))
                        {
                            originalBatchStock = Convert.ToDouble(dt_batchStock.Rows[i]["OriginalBatchStock"]);
                        }
                        if (dt_batchStock.Rows[i]["CumulativeAssignedQty"] != null && !(dt_batchStock.Rows[i]["CumulativeAssignedQty"] is DBNull))
                        {
                            cumulativeAssignedQty = Convert.ToDouble(dt_batchStock.Rows[i]["CumulativeAssignedQty"]);
                        }
                        // Available stock = original − cumulative, floored at 0. Original 50 with
                        // 30 assigned leaves 20, while 50 with 60 assigned leaves 0 rather than
                        // −10.
                        double remainingBatchStock = originalBatchStock - cumulativeAssignedQty;
                        if (remainingBatchStock < 0)
                            remainingBatchStock = 0;
                        dt_batchStock.Rows[i]["BatchStock"] = remainingBatchStock;
                    }
                }
                // Columns from the provider may be read-only, so all are unlocked before anything
                // is written.
                foreach (System.Data.DataColumn col in dt_batchStock.Columns)
                {
                    col.ReadOnly = false;
                }
                // Pattern production: each batch's stock is reduced by the Consumption of the
                // first dtRawBatchDet row with the same RawBatchId, so stock 30 with 12 consumed
                // leaves 18. RawBatchId is matched as quoted text inside a DataTable.Select
                // filter.
                if (IsPatternProduction)
                {
                    if (dtRawBatchDet != null)
                    {
                        if (dtRawBatchDet.Rows.Count > 0)
                        {
                            for (int i = 0; i < dt_batchStock.Rows.Count; i++)
                            {
                                var dr = dtRawBatchDet.Select("RawBatchId= '" + dt_batchStock.Rows[i]["RawBatchId"]?.ToString() + "'");
                                if (dr.Length > 0)
                                {
                                    dt_batchStock.Rows[i]["BatchStock"] = double.Parse(dt_batchStock.Rows[i]["BatchStock"].ToString()) - double.Parse(dr[0]["Consumption"].ToString());
                                }
                            }
                        }
                    }
                }
                // Temp is what still has to be assigned. ConsumptionQty stays at the original
                // request, so the "> 0" test below only rules out a zero or negative request; the
                // loop ends by break once the request is covered.
                double ConsumptionQty = batchstock;
                double Temp = batchstock;
                double TempQty = 0.0;
                if (dt_batchStock != null && dt_batchStock.Rows.Count > 0)
                {
                    if (!dt_batchStock.Columns.Contains("ConsumptionQty"))
                        dt_batchStock.Columns.Add("ConsumptionQty");
                    foreach (System.Data.DataColumn dc in dt_batchStock.Columns)
                    {
                        dc.ReadOnly = false;
                    }
                    for (int i = 0; i < dt_batchStock.Rows.Count; i++)
                    {
                        // Rows with blank BatchStock are skipped. Request 25 over stocks 10 and
                        // 20: row 1 takes 10 (Temp 15), then row 2 takes the remaining 15 (Temp
                        // −5) and the loop breaks. If total stock is below the request, every row
                        // is filled to its stock and the shortfall is not recorded in the table.
                        if (dt_batchStock.Rows[i]["BatchStock"].ToString() != "" && ConsumptionQty > 0)
                        {
                            TempQty = Temp;
                            Temp -= Convert.ToDouble(dt_batchStock.Rows[i]["BatchStock"].ToString());
                            if (Temp <= 0)
                            {
                                // ConsumptionQty is written only for sand-module mold production
                                // or when ItemInvMethod is not 2, while TransactionQty is written
                                // in every case; with ItemInvMethod 2 outside mold production
                                // ConsumptionQty stays blank.
                                if (MoldProduction == 1 && pageconfiguration.SandProductionModule)
                                {
                                    dt_batchStock.Rows[i]["ConsumptionQty"] = TempQty.ToString();
                                }
                                else if (pageconfiguration.ItemInvMethod != 2)
                                    dt_batchStock.Rows[i]["ConsumptionQty"] = TempQty.ToString();

                                dt_batchStock.Rows[i]["TransactionQty"] = TempQty.ToString();

                                // Update cumulative assigned quantity
                                if (ExistdtBatchStock != null && ExistdtBatchStock.IsNullOrEmpty() == false && dt_batchStock.Columns.Contains("CumulativeAssignedQty"))
                                {
                                    // For reused tables the amount taken now is added to
                                    // CumulativeAssignedQty, stored as text, so a later copy of
                                    // this table would see correspondingly less available stock.
                                    double cumulativeQty = 0;
                                    if (dt_batchStock.Rows[i]["CumulativeAssignedQty"] != null && !(dt_batchStock.Rows[i]["CumulativeAssignedQty"] is DBNull))
                                    {
                                        cumulativeQty = Convert.ToDouble(dt_batchStock.Rows[i]["CumulativeAssignedQty"]);
                                    }
                                    dt_batchStock.Rows[i]["CumulativeAssignedQty"] = (cumulativeQty + TempQty).ToString();
                                }
                                break;
                            }
                            else
                            {
                                // The batch cannot cover the remainder, so it gives its whole
                                // available BatchStock.
                                if (MoldProduction == 1 && pageconfiguration.SandProductionModule)
                                {
                                    dt_batchStock.Rows[i]["ConsumptionQty"] = dt_batchStock.Rows[i]["BatchStock"].ToString();
                                }
                                else if (pageconfiguration.ItemInvMethod != 2)
                                    dt_batchStock.Rows[i]["ConsumptionQty"] = dt_batchStock.Rows[i]["BatchStock"].ToString();

                                dt_batchStock.Rows[i]["TransactionQty"] = dt_batchStock.Rows[i]["BatchStock"].ToString();

                                if (ExistdtBatchStock != null && ExistdtBatchStock.IsNullOrEmpty() == false && dt_batchStock.Columns.Contains("CumulativeAssignedQty"))
                                {
                                    double cumulativeQty = 0;
                                    if (dt_batchStock.Rows[i]["CumulativeAssignedQty"] != null && !(dt_batchStock.Rows[i]["CumulativeAssignedQty"] is DBNull))
                                    {
                                        cumulativeQty = Convert.ToDouble(dt_batchStock.Rows[i]["CumulativeAssignedQty"]);
                                    }
                                    dt_batchStock.Rows[i]["CumulativeAssignedQty"] = (cumulativeQty + Convert.ToDouble(dt_batchStock.Rows[i]["BatchStock"].ToString())).ToString();
                                }
                            }
                        }
                    }
                }
            }
            // Batches after the row where the loop broke are left as they were.
            return dt_batchStock;
        }
        /// <summary>
        /// Uses the same row-order allocation as AssignBatchQtyNew, but a reused table is handled
        /// by shrinking the request rather than the batch stock: the TransactionQty already in
        /// ExistdtBatchStock is summed and subtracted from _batchstock, and BatchStock is left as
        /// passed. No cumulative or original-stock columns are kept.
        /// </summary>
        public async Task<DataTable> AssignBatchQtyMold(int EntityId, Guid _purchaseItemId, double _batchstock, long PlantId = 0, System.Data.DataTable ExistdtBatchStock = null, int EditTime = 0, int MoldProduction = 0, bool IsPatternProduction = false, System.Data.DataTable dtRawBatchDet = null, Guid ProductionBatchId = default, bool IsCoreProd = false)
        {
            var pageconfiguration = GetPageConfiguration(EntityId);
            Guid purchaseItemId = _purchaseItemId;
            DataTable dt_batchStock = new DataTable();
            var batchstock = _batchstock;
            if (batchstock != 0 || IsCoreProd)
            {
                if (ExistdtBatchStock == null || ExistdtBatchStock.Rows.Count == 0)
                {
                    DAL.Models.InsertInhouseProcess objInsertInHouseProcess = new DAL.Models.InsertInhouseProcess();
                    var obj = new DAL.Models.GetMachineShopEntry()
                    {
                        purchaseItemId = purchaseItemId,
                        PageName = "OtherConsumption",
                        PlantId = int.Parse(PlantId.ToString()),
                        IsEditMode = EditTime,
                        ProductionBatchId = ProductionBatchId,
                        EntityID = EntityId
                    };
                    dt_batchStock = await _productionDataProvider.GetItemwiseBatchwiseStock(obj);
                }
                else
                {
                    dt_batchStock = ExistdtBatchStock.Copy();
                    // Calculate the total assigned quantity from edit mode and reduce the requested quantity by it
                    double AssignedTransactionQty = ExistdtBatchStock.AsEnumerable().Sum(x => Convert.ToDouble(string.IsNullOrEmpty(x.Field<string>("TransactionQty")) ? "0" : x.Field<string>("TransactionQty")));
                    batchstock = batchstock - AssignedTransactionQty;
                }
                foreach (System.Data.DataColumn col in dt_batchStock.Columns)
                {
                    col.ReadOnly = false;
                }
                if (IsPatternProduction)
                {
                    if (dtRawBatchDet != null)
                    {
                        if (dtRawBatchDet.Rows.Count > 0)
                        {
                            for (int i = 0; i < dt_batchStock.Rows.Count; i++)
                            {
                                var dr = dtRawBatchDet.Select("RawBatchId= '" + dt_batchStock.Rows[i]["RawBatchId"]?.ToString() + "'");
                                if (dr.Length > 0)
                                {
                                    dt_batchStock.Rows[i]["BatchStock"] = double.Parse(dt_batchStock.Rows[i]["BatchStock"].ToString()) - double.Parse(dr[0]["Consumption"].ToString());
                                }
                            }
                        }
                    }
                }
                double ConsumptionQty = batchstock;
                double Temp = batchstock;
                double TempQty = 0.0;
                if (dt_batchStock != null && dt_batchStock.Rows.Count > 0)
                {
                    if (!dt_batchStock.Columns.Contains("ConsumptionQty"))
                        dt_batchStock.Columns.Add("ConsumptionQty");
                    foreach (System.Data.DataColumn dc in dt_batchStock.Columns)
                    {
                        dc.ReadOnly = false;
                    }
                    // Same loop as in AssignBatchQtyNew without cumulative tracking: 15 over
                    // stocks 10 and 20 gives TransactionQty 10 and then 5. In a reused table, rows
                    // the loop does not reach keep the TransactionQty they arrived with.
                    for (int i = 0; i < dt_batchStock.Rows.Count; i++)
                    {
                        if (dt_batchStock.Rows[i]["BatchStock"].ToString() != "" && ConsumptionQty > 0)
                        {
                            TempQty = Temp;
                            Temp -= Convert.ToDouble(dt_batchStock.Rows[i]["BatchStock"].ToString());
                            if (Temp <= 0)
                            {
                                if (MoldProduction == 1 && pageconfiguration.SandProductionModule)
                                {
                                    dt_batchStock.Rows[i]["ConsumptionQty"] = TempQty.ToString();
                                }
                                else if (pageconfiguration.ItemInvMethod != 2)
                                    dt_batchStock.Rows[i]["ConsumptionQty"] = TempQty.ToString();
                                dt_batchStock.Rows[i]["TransactionQty"] = TempQty.ToString();
                                break;
                            }
                            else
                            {
                                if (MoldProduction == 1 && pageconfiguration.SandProductionModule)
                                {
                                    dt_batchStock.Rows[i]["ConsumptionQty"] = dt_batchStock.Rows[i]["BatchStock"].ToString();
                                }
                                else if (pageconfiguration.ItemInvMethod != 2)
                                    dt_batchStock.Rows[i]["ConsumptionQty"] = dt_batchStock.Rows[i]["BatchStock"].ToString();
                                dt_batchStock.Rows[i]["TransactionQty"] = dt_batchStock.Rows[i]["BatchStock"].ToString();
                            }
                        }
                    }
                }
            }
            return dt_batchStock;
        }

        /// <summary>
        /// Reads the configured server path and cuts it at the first "\synoNor-Updates", so
        /// "D:\Apps\synoNor-Updates\bin" gives "D:\Apps". A path without that segment, or one that
        /// starts with it at index 0, is returned whole. The raw value is also kept in the static
        /// path field.
        /// </summary>
        public async Task<string> GetServerPath()
        {
            path = await _WhatsappAPIDataProvider.GetServerPath();

            string ServerPath = "";

            int POS = path.IndexOf("\\synoNor-Updates");

            if (POS > 0)
                ServerPath = path.Remove(POS);
            else
                ServerPath = path;

            return ServerPath;
        }
        /// <summary>
        /// Tries the "MS_HttpContext" request property that Web API sets when running on
        /// System.Web, then HttpContext.Current, and returns null when neither is present.
        /// UserHostAddress is the address of the direct peer, so behind a proxy it is the proxy's
        /// address.
        /// </summary>
        public string GetClientIp(HttpRequestMessage request)
        {
            if (request.Properties.ContainsKey("MS_HttpContext"))
            {
                return ((HttpContextWrapper)request.Properties["MS_HttpContext"]).Request.UserHostAddress;
            }
            else if (HttpContext.Current != null)
            {
                return HttpContext.Current.Request.UserHostAddress;
            }
            return null;
        }
        /// <summary>
        /// Turns obj.ImagePathDetails into a table and hands it, with the page configuration,
        /// server path and request, to GlobleFunctionsHelper.RefDocSaveDelete, which fills
        /// dtFileUploadImagefile through its ref parameter; a copy of that table is returned. Page
        /// configuration and server path are read afresh on each call.
        /// </summary>
        public async Task<DataTable> ReferenceDocUpload(global::synoNor.Common.Models.Request.CommonClass obj, string folderName, int entityId, HttpRequest request)
        {
            DataTable dtFileUploadImagefile = new DataTable();
            PageConfiguration pageConfiguration = GetPageConfiguration(entityId);
            string serverPath = await GetServerPath();
            DataTable dtImage = ApplicationHelper.ToDataTable(obj.ImagePathDetails);
            GlobleFunctionsHelper.RefDocSaveDelete(folderName, dtImage, false, ref dtFileUploadImagefile, pageConfiguration, serverPath, request, false, true);
            return dtFileUploadImagefile.Copy();
        }
        /// <summary>
        /// Serves one stored reference file from the page's local folder as an in-memory response,
        /// with the content type chosen by extension. PathHelper returns "0" when it cannot resolve
        /// folderName, which becomes a 400 response.
        /// </summary>
        public async Task<HttpResponseMessage> ReferenceDocFiles(string folderName, string photo)
        {
            try
            {
                string serverPath = await GetServerPath();
                string destinationPath = PathHelper.GetFilesFolderNameByPage(folderName, serverPath);
                if (destinationPath == "0")
                {
                    return new HttpResponseMessage(HttpStatusCode.BadRequest)
                    {
                        Content = new StringContent("Failed to resolve folder path.")
                    };
                }
                // photo is combined with the folder and rejected with 400 if the resolved path
                // leaves it, e.g. "..\other\x.pdf", or a rooted name, which Path.Combine returns
                // unchanged.
                string fullFilePath = Path.Combine(destinationPath, photo);
                if (!IsPathInsideFolder(destinationPath, fullFilePath))
                {
                    return new HttpResponseMessage(HttpStatusCode.BadRequest)
                    {
                        Content = new StringContent("Invalid file name.")
                    };
                }

                // The whole file is read into memory before the response is built.
                if (File.Exists(fullFilePath))
                {
                    byte[] fileBytes = File.ReadAllBytes(fullFilePath);
                    var response = new HttpResponseMessage(HttpStatusCode.OK)
                    {
                        Content = new ByteArrayContent(fileBytes)
                    };
                    string fileExtension = Path.GetExtension(fullFilePath).ToLower();

                    // Only pdf, Excel, jpeg, png and Word extensions are served; any other
                    // extension returns 400 even though the file exists. Here .xls is sent with
                    // the .xlsx media type and .docm/.dotx with application/msword, which differs
                    // from GetContentType.
                    if (fileExtension == ".pdf")
                    {
                        response.Content.Headers.ContentType = new MediaTypeHeaderValue("application/pdf");
                    }
                    else if (fileExtension == ".xlsx" || fileExtension == ".xls")
                    {
                        response.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.openxmlformats-officedocument.spreadsheetml.sheet");
                    }
                    else if (fileExtension == ".jpg" || fileExtension == ".jpeg")
                    {
                        response.Content.Headers.ContentType = new MediaTypeHeaderValue("image/jpeg");
                    }
                    else if (fileExtension == ".png")
                    {
                        response.Content.Headers.ContentType = new MediaTypeHeaderValue("image/png");
                    }
                    else if (fileExtension == ".doc" || fileExtension == ".docm" || fileExtension == ".dotx")
                    {
                        response.Content.Headers.ContentType = new MediaTypeHeaderValue("application/msword");
                    }
                    else if (fileExtension == ".docx")
                    {
                        response.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.openxmlformats-officedocument.wordprocessingml.document");
                    }
                    else
                    {
                        return new HttpResponseMessage(HttpStatusCode.BadRequest)
                        {
                            Content = new StringContent("Unsupported file type: " + fileExtension)
                        };
                    }
                    return response;
                }
                // A missing file gives 404 here, while DownloadFileFromFtp answers 400 for the
                // same case.
                return new HttpResponseMessage(HttpStatusCode.NotFound)
                {
                    Content = new StringContent("File not found: " + fullFilePath)
                };
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns a file as an attachment, either from the local folder or from the FTP server at
        /// StaticIP, depending on PrimIsFileUploadOnline. Every failure, FTP and I/O errors
        /// included, becomes a 400 response; no exception is rethrown.
        /// </summary>
        public async Task<HttpResponseMessage> DownloadFileFromFtp(string ftpFolder, string fileName, int entityId)
        {
            HttpResponseMessage finalresponse = new System.Net.Http.HttpResponseMessage();

            // A blank file name is rejected before any configuration is read.
            if (string.IsNullOrWhiteSpace(fileName))
                return new HttpResponseMessage(HttpStatusCode.BadRequest);

            byte[] fileBytes;

            try
            {
                string serverPath = await GetServerPath();
                var pageConfiguration = GetPageConfiguration(entityId);
                if (pageConfiguration == null)
                    return new HttpResponseMessage(HttpStatusCode.BadRequest)
                    {
                        Content = new StringContent("Page configuration not found.", System.Text.Encoding.UTF8, "text/plain")
                    };

                string destinationPath = PathHelper.GetFilesFolderNameByPage(ftpFolder, serverPath);

                // ---------------------------
                // Local Server Mode
                // ---------------------------
                if (!pageConfiguration.PrimIsFileUploadOnline && destinationPath != "0")
                {
                    // Local mode needs the folder to resolve. With local storage and an unresolved
                    // folder ("0"), control falls through to the final else and returns "Invalid
                    // file source configuration."
                    string fullFilePath = Path.Combine(destinationPath, fileName);

                    if (!IsPathInsideFolder(destinationPath, fullFilePath))
                        return new HttpResponseMessage(HttpStatusCode.BadRequest)
                        {
                            Content = new StringContent("Invalid file name.", System.Text.Encoding.UTF8, "text/plain")
                        };

                    // A missing local file is reported as 400 with a text message.
                    if (!File.Exists(fullFilePath))
                        return new HttpResponseMessage(HttpStatusCode.BadRequest)
                        {
                            Content = new StringContent("File not found on server.", System.Text.Encoding.UTF8, "text/plain")
                        };

                    fileBytes = File.ReadAllBytes(fullFilePath);
                }

                // ---------------------------
                // FTP Mode
                // ---------------------------
                else if (pageConfiguration.PrimIsFileUploadOnline)
                {
                    serverPath = "ftp://" + pageConfiguration.StaticIP + "/";
                    destinationPath = PathHelper.GetFilesFolderNameByPage(ftpFolder, serverPath);
                    ftpFolder = destinationPath.Replace("\\", "/").Trim('/');
                    //Remove Server Path
                    int index = ftpFolder.IndexOf(serverPath, StringComparison.OrdinalIgnoreCase);
                    if (index >= 0)
                        ftpFolder = ftpFolder.Substring(index + serverPath.Length).TrimStart('/');
                    string ftpPath = "ftp://" + pageConfiguration.StaticIP + "/" + ftpFolder + "/" + fileName;

                    // Binary, passive transfer with no keep-alive and no proxy, using the
                    // server-level FTP user name and password carried on the page configuration.
                    // GetResponse is a blocking call inside this async method.
                    var request = (FtpWebRequest)WebRequest.Create(ftpPath);
                    request.Method = WebRequestMethods.Ftp.DownloadFile;
                    request.Credentials = new NetworkCredential(pageConfiguration.FtpUserName, pageConfiguration.FTPPassword);
                    request.UseBinary = true;
                    request.UsePassive = true;
                    request.KeepAlive = false;
                    request.Proxy = null;

                    using (var response = (FtpWebResponse)request.GetResponse())
                    using (var ftpStream = response.GetResponseStream())
                    using (var ms = new MemoryStream())
                    {
                        ftpStream.CopyTo(ms);
                        fileBytes = ms.ToArray();
                    }
                }

                else
                {
                    return new HttpResponseMessage(HttpStatusCode.BadRequest)
                    {
                        Content = new StringContent("Invalid file source configuration.", System.Text.Encoding.UTF8, "text/plain")
                    };
                }
                // An empty file is refused with 400 in both modes.
                if (fileBytes == null || fileBytes.Length == 0)
                    return new HttpResponseMessage(HttpStatusCode.BadRequest)
                    {
                        Content = new StringContent("File content is empty.", System.Text.Encoding.UTF8, "text/plain")
                    };

                var responseMessage = new HttpResponseMessage(HttpStatusCode.OK)
                {
                    Content = new ByteArrayContent(fileBytes)
                };

                // Content type comes from GetContentType, so unknown extensions are still served
                // as application/octet-stream. Content-Disposition "attachment" with the original
                // name tells the browser to save the file rather than display it.
                responseMessage.Content.Headers.ContentType = new MediaTypeHeaderValue(GetContentType(fileName));
                responseMessage.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment")
                {
                    FileName = fileName
                };

                return responseMessage;
            }
            catch (WebException)
            {
                // FTP failures such as a missing remote file or a rejected login land here and
                // return 400 with no body.
                return new HttpResponseMessage(HttpStatusCode.BadRequest);
            }
            catch (Exception)
            {
                return new HttpResponseMessage(HttpStatusCode.BadRequest);
            }
        }
        /// <summary>
        /// Resolves both paths with Path.GetFullPath, which collapses ".." segments, then checks
        /// that the file path starts with the base plus a trailing separator, so "C:\docs2\a.pdf"
        /// does not pass for base "C:\docs". The comparison ignores case, and a blank base means
        /// the current directory.
        /// </summary>
        private static bool IsPathInsideFolder(string baseFolder, string filePath)
        {
            string basePath = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder);
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                basePath += Path.DirectorySeparatorChar;
            return Path.GetFullPath(filePath).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// Maps a lowercased extension to its media type; names with no extension or an unknown one
        /// get application/octet-stream. The dictionary is rebuilt on each call.
        /// </summary>
        public string GetContentType(string fileName)
        {
            var ext = Path.GetExtension(fileName).ToLowerInvariant();

            var mappings = new Dictionary<string, string>
            {
                { ".pdf", "application/pdf" },
                { ".jpg", "image/jpeg" },
                { ".jpeg", "image/jpeg" },
                { ".png", "image/png" },
                { ".xls", "application/vnd.ms-excel" },
                { ".xlsx", "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet" },
                { ".doc", "application/msword" },
                { ".docx", "application/vnd.openxmlformats-officedocument.wordprocessingml.document" },
                { ".docm", "application/vnd.ms-word.document.macroEnabled.12" },
                { ".dotx", "application/vnd.openxmlformats-officedocument.wordprocessingml.template" }
            };

            return mappings.TryGetValue(ext, out var type)
                ? type
                : "application/octet-stream";
        }
        /// <summary>
        /// Appends one MESSAGE row to the given error table and returns it; a null table is
        /// replaced by a new one named "ERROR". The MESSAGE column is added if missing, so any
        /// table can be passed, and an identical message is stored again rather than merged.
        /// </summary>
        public DataTable AddErrorData(DataTable DTERROR, string Message)
        {
            var dsMSGList = new DataSet();
            if (DTERROR == null)
            {
                DTERROR = new DataTable();
                DTERROR.TableName = "ERROR";
            }
            if (DTERROR.Columns.Contains("MESSAGE") == false)
                DTERROR.Columns.Add("MESSAGE");
            DataRow drMessage = DTERROR.NewRow();
            drMessage["MESSAGE"] = Message;
            DTERROR.Rows.Add(drMessage);
            return DTERROR;

        }

        /// <summary>
        /// Upserts a KEY/TYPE pair: rows with the same upper-cased key and the same type are
        /// removed, then one row with the new value is added. Setting key "rate" with type "N"
        /// twice leaves a single row with KEY "RATE". A null table is replaced by a new one named
        /// "KEYVALUE".
        /// </summary>
        public DataTable AddKeyValue(DataTable DTKEYVALUE, string Key, string Type, string Value)
        {
            var dsMSGList = new DataSet();
            if (DTKEYVALUE == null)
            {
                DTKEYVALUE = new DataTable();
                DTKEYVALUE.TableName = "KEYVALUE";
            }
            if (DTKEYVALUE.Columns.Contains("KEY") == false)
                DTKEYVALUE.Columns.Add("KEY");
            if (DTKEYVALUE.Columns.Contains("VALUE") == false)
                DTKEYVALUE.Columns.Add("VALUE");
            if (DTKEYVALUE.Columns.Contains("TYPE") == false)
                DTKEYVALUE.Columns.Add("TYPE");

            // Single quotes are doubled so that a key or type containing an apostrophe keeps the
            // Select filter valid; a null Type is compared as the empty string.
            DataRow[] dsDataType = DTKEYVALUE.Select("KEY = '" + Key.ToUpper().Replace("'", "''") + "' AND TYPE = '" + (Type ?? string.Empty).Replace("'", "''") + "'");
            foreach (DataRow dr in dsDataType)
            {
                DTKEYVALUE.Rows.Remove(dr);
            }
            DataRow drMessage = DTKEYVALUE.NewRow();
            drMessage["KEY"] = Key.ToUpper();
            drMessage["VALUE"] = Value;
            drMessage["TYPE"] = Type;
            DTKEYVALUE.Rows.Add(drMessage);
            return DTKEYVALUE;

        }


        /// <summary>
        /// Copies a table into a new one whose listed columns have new data types, converting each
        /// value with Convert.ChangeType. Names in typeChanges that are not columns are ignored. A
        /// value that cannot be converted becomes DBNull instead of failing, so "12.5" becomes 12.5
        /// in a double column while "abc" becomes DBNull.
        /// </summary>
        public static DataTable CloneAndConvertDataTable(DataTable sourceTable, Dictionary<string, Type> typeChanges)
        {
            if (sourceTable == null) throw new ArgumentNullException(nameof(sourceTable));

            // Clone schema (columns only)
            var newTable = sourceTable.Clone();

            // Apply custom type changes
            foreach (var change in typeChanges)
            {
                if (newTable.Columns.Contains(change.Key))
                {
                    // DataType can only be changed while a column holds no data, which is why it
                    // is set on the empty clone before any row is copied.
                    newTable.Columns[change.Key].DataType = change.Value;
                }
            }

            // Copy & convert data
            foreach (DataRow row in sourceTable.Rows)
            {
                var newRow = newTable.NewRow();

                foreach (DataColumn destCol in newTable.Columns)
                {
                    if (!sourceTable.Columns.Contains(destCol.ColumnName))
                        continue;

                    object value = row[destCol.ColumnName];

                    if (value == DBNull.Value)
                    {
                        newRow[destCol.ColumnName] = DBNull.Value;
                        continue;
                    }

                    var sourceType = sourceTable.Columns[destCol.ColumnName].DataType;
                    var targetType = destCol.DataType;

                    try
                    {
                        // Direct assignment if same type
                        if (sourceType == targetType)
                        {
                            newRow[destCol.ColumnName] = value;
                        }
                        else
                        {
                            // Convert.ChangeType uses the current culture, so decimal separators
                            // and date formats follow the thread's culture.
                            newRow[destCol.ColumnName] = Convert.ChangeType(value, targetType);
                        }
                    }
                    catch
                    {
                        // Fallback: assign DBNull if conversion fails
                        newRow[destCol.ColumnName] = DBNull.Value;
                    }
                }

                // Rows.Add can still throw, for example when a converted DBNull lands in a column
                // that disallows nulls, or when a unique constraint copied by Clone is broken.
                newTable.Rows.Add(newRow);
            }

            return newTable;
        }


        #region BOQDetails
        /// <summary>
        /// Works out how much of each BOQ item the produced castings consume and, with batch-wise
        /// inward enabled, assigns that consumption to stock batches. The result is a DataSet with
        /// three tables: "BOQ" (the BOQ rows with Consumption, ConsumedQty and BatchDetails),
        /// "COREVISIBLE" (one row saying whether stock covers the consumption) and
        /// "BATCHWISESTOCK". The batch cache on obj is reset at the start, so batch usage
        /// accumulates only within a single call.
        /// </summary>
        public async Task<DataSet> BOQConsumptionItem(PouringRequestContext obj, DataTable dtBOQ, DataTable dgvbatch, DataTable dtBOQConsumptionForEdit, DataTable dgvcasting, string p_Form = "")
        {
            try
            {
                bool refreshPage = false;
                DataTable dtCorevisible = new DataTable();
                // dtBOQ must not be null. Clone copies only the schema; its columns are unlocked
                // and the rows are then imported, so the caller's table is never written.
                DataTable dtBOQClone = dtBOQ.Clone();

                // A fresh cache per call; AssignBatchQty uses it to carry what earlier BOQ rows
                // already took from the same item's batches.
                obj.DTBATCHSTOCKCACHE = new Dictionary<string, System.Data.DataTable>();

                synoNor.Common.Models.ApplicationConfiguration applicationConfiguration = GetAppConfiguration();
                PageConfiguration pageConfiguration = GetPageConfiguration(obj.EntityId);
                foreach (System.Data.DataColumn col in dtBOQClone.Columns)
                {
                    col.ReadOnly = false;
                }
                foreach (System.Data.DataRow row in dtBOQ.Rows)
                {
                    dtBOQClone.ImportRow(row);
                }
                if (dtBOQClone != null && dtBOQClone.Rows.Count > 0)
                {
                    int ProductionQty = 0;
                    int OkQtyprev = 0;
                    int ActualProductionQtyForConsumption = 0;
                    bool result = true;
                    if (!dtBOQClone.Columns.Contains("ConsumedQty"))
                        dtBOQClone.Columns.Add("ConsumedQty");
                    if (!dtBOQClone.Columns.Contains("Consumption"))
                        dtBOQClone.Columns.Add("Consumption");
                    if (!dtBOQClone.Columns.Contains("BatchDetails"))
                        dtBOQClone.Columns.Add("BatchDetails");
                    // PRODUCTION: the casting grid is copied and sorted by Casting_ID descending
                    // so rows of one casting sit together. ProductionQty resets when the casting
                    // changes and otherwise accumulates OK_Qty, so two rows of one casting with OK
                    // 3 and 4 give 7.
                    if (p_Form == "PRODUCTION")
                    {
                        var dtcastingTemp = dgvcasting.Copy();
                        dtcastingTemp.DefaultView.Sort = "Casting_ID desc";
                        dtcastingTemp = dtcastingTemp.DefaultView.ToTable();
                        string LastCastingId = "";
                        for (int i = 0; i < dtcastingTemp.Rows.Count; i++)
                        {
                            if (dtcastingTemp.Rows[i]["Casting_ID"].ToString() != LastCastingId)
                            {
                                ProductionQty = 0;
                            }
                            for (int j = 0; j < dtBOQClone.Rows.Count; j++)
                            {
                                if (dtcastingTemp.Rows[i]["Casting_ID"].ToString() == dtBOQClone.Rows[j]["CastingID"].ToString())
                                {
                                    if (obj.BOQInsertOrEdit == false)
                                    {
                                        ProductionQty += Convert.ToInt32(dtcastingTemp.Rows[i]["OK_Qty"]);
                                        ActualProductionQtyForConsumption = ProductionQty;
                                    }
                                    else
                                    {
                                        ProductionQty += Convert.ToInt32(dtcastingTemp.Rows[i]["OK_Qty"]);
                                        if (dgvbatch.Columns.Contains("OKQtyTemp"))
                                        {
                                            if (dgvbatch.Rows[i]["OKQtyTemp"] != null && dgvbatch.Rows[i]["OKQtyTemp"].ToString() != string.Empty)
                                                OkQtyprev = Convert.ToInt32(dgvbatch.Rows[i]["OKQtyTemp"]);
                                        }
                                        ActualProductionQtyForConsumption = ProductionQty;
                                    }
                                    // Consumption = Qty × produced quantity ÷ QtyPerCasting,
                                    // rounded up to a whole number, so Qty 2, 7 produced and
                                    // QtyPerCasting 3 give 14/3 ≈ 4.67, which becomes 5. In insert
                                    // mode ConsumedQty equals Consumption; in edit mode it starts
                                    // at 0 and is filled from saved data below.
                                    double dblConsm = Convert.ToDouble(dtBOQClone.Rows[j]["Qty"]) * ActualProductionQtyForConsumption / Convert.ToDouble(dtBOQClone.Rows[j]["QtyPerCasting"]);
                                    dblConsm = Math.Ceiling(dblConsm);
                                    dtBOQClone.Rows[j]["Consumption"] = dblConsm.ToString();
                                    if (obj.BOQInsertOrEdit == false)
                                        dtBOQClone.Rows[j]["ConsumedQty"] = dblConsm.ToString();
                                    else
                                        dtBOQClone.Rows[j]["ConsumedQty"] = "0";
                                    LastCastingId = dtcastingTemp.Rows[i]["Casting_ID"].ToString();
                                }
                            }
                        }
                    }
                    else
                    {
                        // Batch form: each matching batch row sets ProductionQty to its OkQnty
                        // without accumulating, so when several batch rows share a casting the
                        // last one decides that BOQ row's consumption.
                        for (int i = 0; i < dgvbatch.Rows.Count; i++)
                        {
                            for (int j = 0; j < dtBOQClone.Rows.Count; j++)
                            {
                                if (dgvbatch.Rows[i]["CastingID"].ToString() == dtBOQClone.Rows[j]["CastingID"].ToString())
                                {
                                    if (obj.BOQInsertOrEdit == false)
                                    {
                                        ProductionQty = Convert.ToInt32(dgvbatch.Rows[i]["OkQnty"]);
                                        ActualProductionQtyForConsumption = ProductionQty;
                                    }
                                    else
                                    {
                                        ProductionQty = Convert.ToInt32(dgvbatch.Rows[i]["OkQnty"]);
                                        if (dgvbatch.Columns.Contains("OkQtyprev"))
                                        {
                                            if (dgvbatch.Rows[i]["OkQtyprev"] != null && dgvbatch.Rows[i]["OkQtyprev"].ToString() != string.Empty)
                                                OkQtyprev = Convert.ToInt32(dgvbatch.Rows[i]["OkQtyprev"]);
                                        }
                                        ActualProductionQtyForConsumption = ProductionQty;
                                    }
                                    double dblConsm = Convert.ToDouble(dtBOQClone.Rows[j]["Qty"]) * ActualProductionQtyForConsumption / Convert.ToDouble(dtBOQClone.Rows[j]["QtyPerCasting"]);
                                    dblConsm = Math.Ceiling(dblConsm);
                                    dtBOQClone.Rows[j]["Consumption"] = dblConsm.ToString();
                                    if (obj.BOQInsertOrEdit == false)
                                        dtBOQClone.Rows[j]["ConsumedQty"] = dblConsm.ToString();
                                    else
                                        dtBOQClone.Rows[j]["ConsumedQty"] = "0";
                                }
                            }
                        }
                    }
                    DataTable dtBOQCopy = dtBOQClone.Copy();
                    // Edit mode: ConsumedQty and Stock are taken from the saved consumption row
                    // with the same CastingId and PurchaseItemId. Rows without a saved match keep
                    // ConsumedQty 0 and their original Stock.
                    if (obj.BOQInsertOrEdit == true)
                    {
                        for (int i = 0; i < dtBOQCopy.Rows.Count; i++)
                        {
                            for (int j = 0; j < dtBOQConsumptionForEdit.Rows.Count; j++)
                            {
                                if (dtBOQCopy.Rows[i]["CastingId"].ToString() == dtBOQConsumptionForEdit.Rows[j]["CastingId"].ToString() && dtBOQCopy.Rows[i]["PurchaseItemId"].ToString() == dtBOQConsumptionForEdit.Rows[j]["PurchaseItemId"].ToString())
                                {
                                    dtBOQCopy.Rows[i]["ConsumedQty"] = double.Parse(dtBOQConsumptionForEdit.Rows[j]["ConsumedQty"].ToString());
                                    dtBOQCopy.Rows[i]["Stock"] = double.Parse(dtBOQConsumptionForEdit.Rows[j]["Stock"].ToString());
                                }
                            }
                        }
                    }
                    // AssignBatchQty reads DTBOQ from obj, with obj.RowIndex selecting the row.
                    obj.DTBOQ = dtBOQCopy;

                    for (int i = 0; i < obj.DTBOQ.Rows.Count; i++)
                    {
                        // With batch-wise inward off, no batch allocation happens and BatchDetails
                        // stays blank.
                        if (applicationConfiguration.IsInwardBatchWise)
                        {
                            obj.RowIndex = i;
                            obj.REASSIGNSTOCK = true; // Always reassign for BOQ consumption calculations
                            var dsBatchStock = await AssignBatchQty(obj);
                            if (dsBatchStock != null && dsBatchStock.Tables.Count > 0 && dsBatchStock.Tables.Contains("BatchDetails"))
                            {
                                using (StringWriter stringWriter = new StringWriter())
                                {
                                    DataTable dtBatchStock = new DataTable();
                                    dtBatchStock.TableName = "BatchDetails";
                                    // The batch table is serialised to XML into the row's
                                    // BatchDetails text. Copying detaches it from dsBatchStock,
                                    // since a table may belong to only one DataSet. The
                                    // replacements turn escaped angle brackets inside values back
                                    // into literal ones.
                                    dtBatchStock = dsBatchStock.Tables["BatchDetails"].Copy();
                                    dtBatchStock.WriteXml(stringWriter);
                                    obj.DTBOQ.Rows[i]["BatchDetails"] = stringWriter.ToString().Replace("&lt;", "<").Replace("&gt;", ">");
                                }
                                if (dsBatchStock.Tables.Contains("BatchWiseStock"))
                                {
                                    // Store batch-wise stock so that it can be returned to caller if needed
                                    obj.DTBATCHWISESTOCK = dsBatchStock.Tables["BatchWiseStock"].Copy();
                                }
                            }
                        }
                        // result becomes false if any BOQ row needs more than its Stock; Stock
                        // must be numeric here.
                        if (Convert.ToDouble(obj.DTBOQ.Rows[i]["Consumption"]) > Convert.ToDouble(obj.DTBOQ.Rows[i]["Stock"]))
                        {
                            result = false;
                        }
                    }
                    // ProductionQty holds whatever the last matching loop step left. When it is 0
                    // the status is false even if stock would have been enough.
                    if (obj.DTBOQ != null && obj.DTBOQ.Rows.Count > 0 && ProductionQty > 0)
                    {
                        dtCorevisible = await SetCoreVisibilityAll(true, result);
                    }
                    else
                    {
                        dtCorevisible = await SetCoreVisibilityAll(true, false);
                    }
                }

                // Result tables are copies so they can be added to dsRet. When obj.DTBOQ is null
                // the "BOQ" table is empty, and when there were no BOQ rows "COREVISIBLE" has no
                // columns.
                DataTable retdtBOQ = new DataTable();
                if (obj.DTBOQ != null)
                    retdtBOQ = obj.DTBOQ.Copy();
                DataTable DTBATCHWISESTOCK = obj.DTBATCHWISESTOCK != null ? obj.DTBATCHWISESTOCK.Copy() : new DataTable();
                DataSet dsRet = new DataSet();
                retdtBOQ.TableName = "BOQ";
                dsRet.Tables.Add(retdtBOQ);
                dtCorevisible.TableName = "COREVISIBLE";
                dsRet.Tables.Add(dtCorevisible);
                DTBATCHWISESTOCK.TableName = "BATCHWISESTOCK";
                dsRet.Tables.Add(DTBATCHWISESTOCK);
                return dsRet;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Wraps the two flags in a one-row table. The columns have no declared type, so they
        /// default to string and hold "True"/"False". Nothing is awaited, so the returned task is
        /// already complete.
        /// </summary>
        public async Task<DataTable> SetCoreVisibilityAll(bool Corevisible, bool CoreConsumptionStatus)
        {
            DataTable dtCorevisible = new DataTable();
            dtCorevisible.Columns.Add("Corevisible");
            dtCorevisible.Columns.Add("CoreConsumptionStatus");

            DataRow dr1 = dtCorevisible.NewRow();
            dr1["Corevisible"] = Corevisible;
            dr1["CoreConsumptionStatus"] = CoreConsumptionStatus;
            dtCorevisible.Rows.Add(dr1);
            return dtCorevisible;
        }
        /// <summary>
        /// Allocates the Consumption of BOQ row obj.RowIndex to batches of its item, returning
        /// "BatchDetails" plus the running "BatchWiseStock" table when there is one. Insert mode
        /// delegates to AssignBatchQtyNew; edit mode reloads the saved batch split and adjusts it
        /// by the change in consumption. obj.DTBATCHSTOCKCACHE, keyed by item id, carries batch
        /// usage between rows of the same item.
        /// </summary>
        public async Task<DataSet> AssignBatchQty(PouringRequestContext obj)
        {
            DataSet ds = new DataSet();

            PageConfiguration pageconfiguration = GetPageConfiguration(obj.EntityId);
            // purchaseItemId must parse as a GUID and Consumption as a number, otherwise this
            // throws. The consumption is the quantity to spread over batches.
            Guid purchaseItemId = Guid.Parse(obj.DTBOQ.Rows[obj.RowIndex]["purchaseItemId"].ToString());
            double batchstock = Convert.ToDouble(obj.DTBOQ.Rows[obj.RowIndex]["Consumption"].ToString());
            Guid BOQConsumptionID = Guid.Empty;
            // BOQConsumptionID is optional. A missing column or blank value leaves Guid.Empty,
            // which edit mode passes as the reference and which skips the change check below.
            if (obj.DTBOQ.Columns.Contains("BOQConsumptionID") && obj.DTBOQ.Rows[obj.RowIndex]["BOQConsumptionID"] != null && obj.DTBOQ.Rows[obj.RowIndex]["BOQConsumptionID"].ToString() != string.Empty)
            {
                BOQConsumptionID = Guid.Parse(obj.DTBOQ.Rows[obj.RowIndex]["BOQConsumptionID"].ToString());
            }
            DataTable dtBatchStock = new DataTable();
            if (obj.BOQInsertOrEdit == false)
            {
                // NEW MODE: Check cache first, then database - CUMULATIVE TRACKING
                string cacheKey = purchaseItemId.ToString();

                // Insert mode: the first BOQ row for an item fetches stock from the database and
                // stores that result, with its TransactionQty, in the cache. Later rows for the
                // same item pass the stored table, which AssignBatchQtyNew copies and reduces by
                // the TransactionQty in it. Those later results are not written back here, so the
                // cache keeps the first row's allocation.
                if (obj.DTBATCHSTOCKCACHE.ContainsKey(cacheKey))
                {
                    // Use cached stock - this tracks actual available stock per batch
                    var cachedBatchStock = obj.DTBATCHSTOCKCACHE[cacheKey];
                    dtBatchStock = await AssignBatchQtyNew(obj.EntityId, purchaseItemId, batchstock, obj.PatternCastingPlantId, cachedBatchStock);
                }
                else
                {
                    // First time - fetch from database
                    dtBatchStock = await AssignBatchQtyNew(obj.EntityId, purchaseItemId, batchstock, obj.PatternCastingPlantId);

                    if (dtBatchStock != null && dtBatchStock.Rows.Count > 0)
                    {
                        // Store in cache - cache keeps base stock for calculation reference
                        obj.DTBATCHSTOCKCACHE[cacheKey] = dtBatchStock.Copy();
                    }
                }
            }
            else
            {
                // EDIT MODE: Fetch original batch stock without any adjustments
                DataTable dtBatchStockEditData = new DataTable();
                DAL.Models.Request.PouringRequestContext context = new DAL.Models.Request.PouringRequestContext()
                {
                    PlantId = obj.PatternCastingPlantId,
                    PurchaseItemId = purchaseItemId,
                    ReferenceID = BOQConsumptionID,
                    EntityId = obj.EntityId
                };
                // Edit mode loads the saved per-batch split for this consumption record. The code
                // below reads its RawBatchId, BatchStock, ActualQty, ConsumptionQty and
                // TransactionQty columns.
                dtBatchStockEditData = await _PouringDataProvider.FetchConsumptionBatchDetailAsync(context);

                // Reassignment starts from obj.REASSIGNSTOCK but is recomputed for a saved record:
                // it is needed when the saved ConsumptionQty total differs from the new
                // consumption by at least 0.001, or when nothing was saved. A saved 12 against a
                // new 12.0005 keeps the saved split.
                bool reAssignStock = obj.REASSIGNSTOCK;
                if (obj.BOQInsertOrEdit && BOQConsumptionID != Guid.Empty)
                {
                    if (dtBatchStockEditData != null && dtBatchStockEditData.Rows.Count > 0)
                    {
                        double existingConsumption = 0.0;
                        foreach (DataRow r in dtBatchStockEditData.Rows)
                        {
                            if (r["ConsumptionQty"] != null && !(r["ConsumptionQty"] is DBNull)) existingConsumption += Convert.ToDouble(r["ConsumptionQty"]);
                        }
                        reAssignStock = Math.Abs(existingConsumption - batchstock) >= 0.001;
                    }
                    else
                    {
                        reAssignStock = true;
                    }
                }

                // The fetched table is copied so the work below does not touch it.
                dtBatchStock = dtBatchStockEditData.Copy();

                string cacheKey = purchaseItemId.ToString();

                // Ensure all columns are writable
                foreach (DataColumn dc in dtBatchStock.Columns)
                {
                    dc.ReadOnly = false;
                }

                // Only reassign stock in edit mode if the consumption has changed
                // Calculate current total and adjust incrementally
                if (reAssignStock)
                {
                    // Calculate current total ActualQty
                    double currentTotalConsumption = 0.0;
                    // currentTotalConsumption sums ActualQty, the quantity saved per batch, and
                    // deltaQty = new consumption − that sum. Saved 5 and 3 with a new consumption
                    // of 12 give +4; with a new consumption of 6 they give −2.
                    foreach (DataRow row in dtBatchStock.Rows)
                    {
                        if (row["ActualQty"] != null && !(row["ActualQty"] is DBNull)) currentTotalConsumption += Convert.ToDouble(row["ActualQty"]);
                    }

                    // Calculate the delta (difference) needed
                    double deltaQty = batchstock - currentTotalConsumption;

                    // Load cache - don't overwrite it, reuse existing cache
                    DataTable cacheData;
                    // The cache entry is used in place, so changes to its rows below persist for
                    // later rows of the same item. When there is no entry, an empty clone with the
                    // same columns stands in.
                    if (obj.DTBATCHSTOCKCACHE.ContainsKey(cacheKey))
                    {
                        cacheData = obj.DTBATCHSTOCKCACHE[cacheKey];
                    }
                    else
                    {
                        cacheData = dtBatchStock.Clone();
                    }

                    // Ensure CumulativeAssignedQty and OriginalBatchStock columns exist in the cache
                    if (!cacheData.Columns.Contains("CumulativeAssignedQty"))
                        cacheData.Columns.Add("CumulativeAssignedQty", typeof(double));
                    if (!cacheData.Columns.Contains("OriginalBatchStock"))
                        cacheData.Columns.Add("OriginalBatchStock", typeof(double));

                    // Ensure all columns are writable before incremental updates
                    if (dtBatchStock != null)
                    {
                        foreach (DataColumn dc in dtBatchStock.Columns)
                        {
                            dc.ReadOnly = false;
                        }
                    }

                    // Increase: every row is first reset to its saved ActualQty with
                    // TransactionQty 0, then the delta is added batch by batch from the first row.
                    // With ActualQty 5 and 3, BatchStock 10 and 20, no cache rows and delta 4, row
                    // 1 can take 10 − 5 = 5, so it ends with ConsumptionQty 9 and TransactionQty
                    // 4.
                    if (deltaQty > 0)
                    {
                        // Fetch-and-distribute approach:
                        // 1) First zero-out existing assignments (restore original ActualQty)
                        // 2) Recompute additional assignments incrementally by iterating batches
                        //    from first to last and applying available stock until delta satisfied.

                        // Step 1: restore original assigned quantities
                        foreach (DataRow row in dtBatchStock.Rows)
                        {
                            double actualQty = 0;
                            if (row["ActualQty"] != null && !(row["ActualQty"] is DBNull)) actualQty = Convert.ToDouble(row["ActualQty"]);
                            row["ConsumptionQty"] = actualQty;
                            row["TransactionQty"] = 0;
                        }

                        // Step 2: try to assign additional quantity starting from the first batch
                        double remainingQty = deltaQty;
                        for (int idx = 0; idx < dtBatchStock.Rows.Count; idx++)
                        {
                            if (remainingQty <= 0) break;

                            DataRow row = dtBatchStock.Rows[idx];
                            string rawBatchId = row["RawBatchId"].ToString();
                            double batchStock = 0; double cumulativeAssigned = 0;
                            if (row["BatchStock"] != null && !(row["BatchStock"] is DBNull)) batchStock = Convert.ToDouble(row["BatchStock"]);

                            // Prefer to use DB actual assigned qty (ActualQty) to compute available
                            double actualQty = 0;
                            if (row["ActualQty"] != null && !(row["ActualQty"] is DBNull)) actualQty = Convert.ToDouble(row["ActualQty"]);

                            // Determine available stock: prefer cacheData if present (shared mechanism)
                            double available = 0;
                            // Available stock per batch: a cache row with the same RawBatchId
                            // gives OriginalBatchStock − CumulativeAssignedQty. When the cache has
                            // rows but none match, or the cache is empty, it is BatchStock −
                            // ActualQty.
                            if (cacheData.Rows.Count > 0)
                            {
                                foreach (DataRow cacheRow in cacheData.Rows)
                                {
                                    if (cacheRow["RawBatchId"].ToString() == rawBatchId)
                                    {
                                        if (cacheRow["CumulativeAssignedQty"] != null && !(cacheRow["CumulativeAssignedQty"] is DBNull)) cumulativeAssigned = Convert.ToDouble(cacheRow["CumulativeAssignedQty"]);

                                        // Adjust OriginalBatchStock for in-edit consumption
                                        if (cacheRow["OriginalBatchStock"] != null && cacheRow["OriginalBatchStock"] != DBNull.Value && Convert.ToDouble(cacheRow["OriginalBatchStock"]) > 0)
                                        {
                                            // For a matched cache row with positive
                                            // OriginalBatchStock, this row's ActualQty is added
                                            // back to it, and BatchStock is reset to match, before
                                            // availability is computed. The quantity this record
                                            // already holds thus counts as available again.
                                            cacheRow["OriginalBatchStock"] = Convert.ToDouble(cacheRow["OriginalBatchStock"]) + Convert.ToDouble(row["ActualQty"]);
                                            cacheRow["BatchStock"] = Convert.ToDouble(cacheRow["OriginalBatchStock"]);
                                        }

                                        available = Convert.ToDouble(cacheRow["OriginalBatchStock"]) - cumulativeAssigned;
                                        break;
                                    }
                                    available = batchStock - actualQty;
                                }
                            }
                            else
                            {
                                available = batchStock - actualQty;
                            }

                            // Exhausted batches are skipped. toAssign never exceeds the batch's
                            // availability or what is still needed, and any remainder left after
                            // the last batch stays unassigned.
                            if (available <= 0) continue;

                            double toAssign = Math.Min(available, remainingQty);

                            // Apply assignment
                            row["ConsumptionQty"] = Convert.ToDouble(row["ConsumptionQty"]) + toAssign;
                            row["TransactionQty"] = toAssign;

                            remainingQty -= toAssign;
                        }
                    }
                    else
                    {
                        // Reduce only: reduce last assigned rows first (reverse order)
                        foreach (DataRow row in dtBatchStock.Rows)
                        {
                            // Decrease or no change: rows are reset to their saved ActualQty, then
                            // the reduction is taken from the last batch backwards. With ActualQty
                            // 5 and 8 and delta −3, the last row becomes ConsumptionQty 5 with
                            // TransactionQty −3. A delta of exactly 0 only performs the reset.
                            double actualQty = 0;
                            if (row["ActualQty"] != null && !(row["ActualQty"] is DBNull)) actualQty = Convert.ToDouble(row["ActualQty"]);
                            row["ConsumptionQty"] = actualQty;
                            row["TransactionQty"] = 0;
                        }

                        double reduceQty = Math.Abs(deltaQty);
                        for (int i2 = dtBatchStock.Rows.Count - 1; i2 >= 0; i2--)
                        {
                            if (reduceQty <= 0) break;
                            DataRow row = dtBatchStock.Rows[i2];
                            double actualQty = 0;
                            if (row["ActualQty"] != null && !(row["ActualQty"] is DBNull)) actualQty = Convert.ToDouble(row["ActualQty"]);
                            if (actualQty <= 0) continue;

                            double toReduce = Math.Min(actualQty, reduceQty);
                            row["ConsumptionQty"] = actualQty - toReduce;
                            row["TransactionQty"] = -toReduce;
                            reduceQty -= toReduce;
                        }
                    }
                }
                else
                {
                    // No change in ActualQty - preserve original database ConsumptionQty
                    // Only reset TransactionQty to 0 since no reallocation is happening
                    foreach (DataRow row in dtBatchStock.Rows)
                    {
                        // No reassignment: the saved ConsumptionQty is kept and TransactionQty is
                        // zeroed, so no change is recorded against any batch.
                        row["TransactionQty"] = 0;
                    }
                }

                // After processing each row, update CumulativeAssignedQty in the cache
                DataTable finalCache;
                // After allocation this item's cache is updated in place, or created, so later BOQ
                // rows of the same item see what this row now uses.
                if (obj.DTBATCHSTOCKCACHE.ContainsKey(cacheKey))
                {
                    finalCache = obj.DTBATCHSTOCKCACHE[cacheKey];
                }
                else
                {
                    finalCache = dtBatchStock.Clone();
                }

                if (!finalCache.Columns.Contains("CumulativeAssignedQty"))
                    finalCache.Columns.Add("CumulativeAssignedQty", typeof(double));
                if (!finalCache.Columns.Contains("OriginalBatchStock"))
                    finalCache.Columns.Add("OriginalBatchStock", typeof(double));

                foreach (DataRow dtRow in dtBatchStock.Rows)
                {
                    string rawBatchId = dtRow["RawBatchId"].ToString();
                    double consumptionQty = 0;
                    // The amount recorded per batch is ConsumptionQty, or ActualQty when
                    // ConsumptionQty is blank; zero or negative amounts leave the cache unchanged.
                    if (dtRow["ConsumptionQty"] != null && !(dtRow["ConsumptionQty"] is DBNull))
                        consumptionQty = Convert.ToDouble(dtRow["ConsumptionQty"]);
                    else if (dtRow["ActualQty"] != null && !(dtRow["ActualQty"] is DBNull))
                        consumptionQty = Convert.ToDouble(dtRow["ActualQty"]);

                    // Add the consumption quantity to the cumulative assigned quantity
                    if (consumptionQty > 0)
                    {
                        bool found = false;
                        foreach (DataRow cacheRow in finalCache.Rows)
                        {
                            // Matching batch: the amount is added to its running total, so a
                            // cumulative 4 plus this row's 6 gives 10.
                            if (cacheRow["RawBatchId"].ToString() == rawBatchId)
                            {
                                double current = 0;
                                if (cacheRow["CumulativeAssignedQty"] != null && !(cacheRow["CumulativeAssignedQty"] is DBNull))
                                    current = Convert.ToDouble(cacheRow["CumulativeAssignedQty"]);

                                cacheRow["CumulativeAssignedQty"] = current + consumptionQty;
                                found = true;
                                break;
                            }
                        }
                        if (!found)
                        {
                            // First time this batch is seen: the shared columns are copied,
                            // OriginalBatchStock is set from BatchStock (0 if blank) and
                            // CumulativeAssignedQty starts at this row's amount.
                            DataRow newRow = finalCache.NewRow();
                            foreach (DataColumn col in dtRow.Table.Columns)
                            {
                                if (finalCache.Columns.Contains(col.ColumnName))
                                    newRow[col.ColumnName] = dtRow[col.ColumnName];
                            }
                            // Initialize OriginalBatchStock = BatchStock for new rows
                            if (dtRow["BatchStock"] != null && !(dtRow["BatchStock"] is DBNull)) newRow["OriginalBatchStock"] = Convert.ToDouble(dtRow["BatchStock"]); else newRow["OriginalBatchStock"] = 0;
                            newRow["CumulativeAssignedQty"] = consumptionQty;
                            finalCache.Rows.Add(newRow);
                        }
                    }
                }

                // Persist updated cache back to dictionary so consecutive calls read consolidated quantities
                obj.DTBATCHSTOCKCACHE[cacheKey] = finalCache;
                // Batch rows of every edited BOQ row are merged into one DTBATCHWISESTOCK table.
                // preserveChanges true keeps existing values when primary keys match; tables
                // without a primary key simply get the rows appended, and new columns are added.
                if (obj.DTBATCHWISESTOCK != null)
                {
                    obj.DTBATCHWISESTOCK.Merge(dtBatchStock, true, MissingSchemaAction.Add);
                }
                else
                {
                    obj.DTBATCHWISESTOCK = dtBatchStock.Copy();
                }
            }

            // In insert mode this is the table from AssignBatchQtyNew, which is empty and
            // column-less when the consumption is 0.
            dtBatchStock.TableName = "BatchDetails";
            ds.Tables.Add(dtBatchStock);
            // Also return aggregated batch-wise stock, if available, so that it can be persisted
            if (obj.DTBATCHWISESTOCK != null)
            {
                // DTBATCHWISESTOCK is added itself, not a copy, so it belongs to this DataSet
                // until the caller copies it, as BOQConsumptionItem does.
                obj.DTBATCHWISESTOCK.TableName = "BatchWiseStock";
                ds.Tables.Add(obj.DTBATCHWISESTOCK);
            }
            return ds;
        }

        #endregion




        #region "Dropdown Binders"
        /// <summary>
        /// Reads currencies synchronously and wraps the projection in a completed task. Each item
        /// exposes CurrencyID, Currency, Symbol and IsDefault, in the provider's order.
        /// </summary>
        public async Task<IEnumerable<object>> GetCurrencyAsync()
        {
            var currencies = _commonDataProvider.GetCurrency();
            var defaultCurrencies = currencies.Where(c => c.IsDefault);

            return await Task.FromResult(
                currencies.Select(c => new { c.CurrencyID, c.Currency, c.Symbol, c.IsDefault })
            );
        }

        /// <summary>
        /// Returns UQC entries sorted by their UQC code, each with Id, UQCDisplayName and UQC. The
        /// read is synchronous and the result is wrapped in a completed task.
        /// </summary>
        public async Task<IEnumerable<object>> GetUqcAsync()
        {
            var uqc = _commonDataProvider.GetUqcData();

            return await Task.FromResult(uqc.OrderBy(x => x.UQC).Select(x => new { x.Id, x.UQCDisplayName, x.UQC }));
        }

        #endregion
    }
}
