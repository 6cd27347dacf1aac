/*
 * Backs the molding-entry screen. It passes data-provider results back as dynamic lists, and
 * before an entry is saved it works out planning-record quantities, sand and material consumption,
 * batch stock allocation, core consumption and casting-grid rows. Nearly every public method takes
 * one MoldingEntryContext, reads and writes DataTables carried on it, and returns those tables
 * converted to a dynamic list. Screen state goes back through a KEYVALUE table, which AddKeyValue
 * keeps at one row per key and type. Application and page configuration flags choose between
 * calculation paths. InsertMoldingEntry assembles the mapping and consumption tables and hands the
 * prepared context to the data provider.
 */
using AutoMapper;
using DAL;
using DAL.DataProviders.ProductionModule;
using DAL.Models.Request;
using synoNor.Common.Helper;
using synoNor.Servicie.Interface;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using synoNor.Common.Models;
using System.Web.UI;
using System.Drawing;
using System.Web.UI.WebControls;
using System.Security.Cryptography;
using System.Web.UI.HtmlControls;
using System.Reflection;
using System.Collections;
using System.Web;
using System.IO;
using System.Xml.Serialization;
using System.ComponentModel;

namespace synoNor.Servicie.Concrete
{
    /// <summary>
    /// The service keeps no request state of its own: its fields are set only in the constructor.
    /// Every intermediate result is stored on the MoldingEntryContext passed in, so a later call
    /// sees the tables an earlier call produced only if the caller sends them back on the context.
    /// Those tables include DTCASTING, DTREASONMASTER, DTMOLDCONSUMPTION, DTBATCHWISESTOCK and
    /// DTKEYVALUE.
    /// </summary>
    public  class MoldingEntryServiceAsync :ServiceBase, IMoldingEntryServiceAsync
    {
        #region Private Member Variables.
        /// <summary>
        /// Data provider behind the pass-through fetch methods, the planning-record loads, the
        /// weight and density lookups, and the final insert or update of the molding entry.
        /// </summary>
        MoldingEntryDataProvider objMoldingEntryRepository;
        CoreProductionRegisterDataProvider _coreProductionRegisterDataProvider;
        /// <summary>
        /// Source of ApplicationConfiguration and PageConfiguration, which are requested again
        /// inside each method that branches on them. It also provides AssignBatchQtyMold for batch
        /// allocation when the entry has not been saved yet.
        /// </summary>
        CommonService _commonService;
        /// <summary>
        /// Classifies a pattern through CheckPatternIsLooseOrNotAsync, whose result is compared
        /// with DAL.PatternType values. It also loads the saved batch consumption of an existing
        /// entry for AssignBatchQty.
        /// </summary>
        PouringDataProvider _PouringDataProvider;
        InhouseProcessPerformDataProvider _InhouseProcessPerformDataProvider;
        /// <summary>
        /// Supplies the core rows for the casting and pattern id lists built in
        /// ManageCoreConsumption.
        /// </summary>
        ProductionDataProvider _ProductionDataProvider;
        /// <summary>
        /// Generates the entry number returned by GetEntryNo.
        /// </summary>
        CommonDataProvider _commonDataProvider;
        DashboardDataProvider _DashboardDataProvider;
        CastingDataProvider _CastingDataProvider;
        /// <summary>
        /// Supplies the rows returned by GetBlockPattern.
        /// </summary>
        PatternDataProvider _patternDataProvider;
        #endregion

        #region Constructor.
        /// <summary>
        /// Keeps references to the injected providers without calling any of them. The mapper goes
        /// to ServiceBase.
        /// </summary>
        public MoldingEntryServiceAsync(IMapper mapper, MoldingEntryDataProvider _moldingEntryDataProvider, CoreProductionRegisterDataProvider coreProductionRegisterDataProvider,
            CommonService commonService, PouringDataProvider pouringDataProvider, InhouseProcessPerformDataProvider inhouseProcessPerformDataProvider, 
            CommonDataProvider commonDataProvider, ProductionDataProvider productionDataProvider, DashboardDataProvider dashboardDataProvider, 
            PatternDataProvider patternDataProvider, CastingDataProvider castingDataProvider)
          : base(mapper)
        {
            objMoldingEntryRepository = _moldingEntryDataProvider;
            _coreProductionRegisterDataProvider = coreProductionRegisterDataProvider;
            _commonService = commonService;
            _PouringDataProvider = pouringDataProvider;
            _InhouseProcessPerformDataProvider = inhouseProcessPerformDataProvider;
            _ProductionDataProvider = productionDataProvider;
            _commonDataProvider = commonDataProvider;
            _DashboardDataProvider = dashboardDataProvider;
            _CastingDataProvider = castingDataProvider;
            _patternDataProvider = patternDataProvider;
        }
        #endregion

        #region Public Methods.

        /// <summary>
        /// Builds an EntryNumber request for the molding module and returns the EntryNo column of
        /// the first row the provider sends back. When the provider returns no rows the result is
        /// an empty string, not null. A non-empty EDITIDGUID marks the request as an edit and
        /// passes that id along; otherwise EditMode is false and the empty guid is sent. Duplicate
        /// checking is switched off for this request.
        /// </summary>
        public async Task<string> GetEntryNo(MoldingEntryContext context)
        {
            DAL.Models.EntryNumber objEntryNumber = new DAL.Models.EntryNumber();
            // DateOldForTC takes the server clock at the moment of the call, while Date takes the
            // entry date chosen on the context.
            objEntryNumber.DateOldForTC = DateTime.Now;
            objEntryNumber.EntityId = Convert.ToInt32(context.ENTITYID);
            objEntryNumber.Module = "Molding Entry";
            // Module code and padding are passed as text, not numbers.
            objEntryNumber.ModuleCode = "25";
            objEntryNumber.PaddingZeros = "5";
            objEntryNumber.Date = context.DATE;
            if (context.EDITIDGUID != Guid.Empty)
            {
                objEntryNumber.EditMode = true;
                objEntryNumber.EditIdGuid = context.EDITIDGUID;
            }
            else
            {
                objEntryNumber.EditMode = false;
                objEntryNumber.EditIdGuid = Guid.Empty;
            }
            objEntryNumber.Month = context.FINANCIALMONTH;
            objEntryNumber.CheckDuplicate = false;

            DataTable dt = await _commonDataProvider.GetEntryNumber(objEntryNumber);
            string response = "";

            if (dt.Rows.Count > 0)
                response = dt.Rows[0]["EntryNo"].ToString();

            // Task.FromResult wraps a value that is already computed, so this await completes at
            // once. The wrapper methods below end the same way.
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Fetch Moldbox Name (Moldbox Master)
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public async Task<IEnumerable<object>> FetchMoldboxNameAsync(MoldingEntryContext context)
        {
            // Pass-through: the provider's DataTable is turned into a list of dynamic row objects,
            // with no filtering or change made here. The Fetch and Get methods from here to
            // GetMoldPlanPatternAsync share this shape and differ only in the provider method
            // called. Which context fields each query reads is decided by the provider.
            DataTable dt = await objMoldingEntryRepository.FetchMoldboxNameAsync(context);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> FetchMoldingEntryDetailsByDateAsync(MoldingEntryContext context)
        {
            DataTable dt = await objMoldingEntryRepository.FetchMoldingEntryDetailsByDateAsync(context);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// FetchMoldingEntryDetailsAsync
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public async Task<IEnumerable<object>> FetchMoldingEntryDetailsAsync(MoldingEntryContext context)
        {
            // The provider returns several tables for this call, so the whole DataSet is converted
            // rather than a single table.
            DataSet ds = await objMoldingEntryRepository.FetchMoldingEntryDetailsAsync(context);

            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// FetchMoldTypeAsync
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public async Task<IEnumerable<object>> FetchMoldTypeAsync(MoldingEntryContext context)
        {
            DataTable dt = await objMoldingEntryRepository.FetchMoldTypeAsync(context);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// FetchEditTimeReasonMasterForMoldingAsync
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public async Task<IEnumerable<object>> FetchEditTimeReasonMasterForMoldingAsync(MoldingEntryContext context)
        {
            DataTable dt = await objMoldingEntryRepository.FetchEditTimeReasonMasterForMoldingAsync(context);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// FetchPatternCastingDetailForMoldingAsync
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public async Task<IEnumerable<object>> FetchPatternCastingDetailForMoldingAsync(MoldingEntryContext context)
        {
            // AddUpdateMolding calls the same provider method directly. It reads the casting rows,
            // Castings text, MultiCastingID, GrossWt, Cavity and the LooseOrMounted flag of the
            // pattern being added from that result.
            DataTable dt = await objMoldingEntryRepository.FetchPatternCastingDetailForMoldingAsync(context);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// FetchMoldingHeatCodeHistoryEditAsync
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public async Task<IEnumerable<object>> FetchMoldingHeatCodeHistoryEditAsync(MoldingEntryContext context)
        {
            DataTable dt = await objMoldingEntryRepository.FetchMoldingHeatCodeHistoryEditAsync(context);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// FetchCustomerOrderDetailsForMoldingAsync
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public async Task<IEnumerable<object>> FetchCustomerOrderDetailsForMoldingAsync(MoldingEntryContext context)
        {
            // AddUpdateMolding calls the provider method directly, once per grid row, with
            // CASTINGID set from that row, when process entries start from molding.
            DataTable dt = await objMoldingEntryRepository.FetchCustomerOrderDetailsForMoldingAsync(context);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// FetchMoldingImageAsync
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public async Task<IEnumerable<object>> FetchMoldingImageAsync(MoldingEntryContext context)
        {
            DataTable dt = await objMoldingEntryRepository.FetchMoldingImageAsync(context);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// FetchCastingNameAllDistinctAsync
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public async Task<IEnumerable<object>> FetchCastingNameAllDistinctAsync(MoldingEntryContext context)
        {
            DataTable dt = await objMoldingEntryRepository.FetchCastingNameAllDistinctAsync(context);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// FetchCastingNameFromMoldPlanAsync
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public async Task<IEnumerable<object>> FetchCastingNameFromMoldPlanAsync(MoldingEntryContext context)
        {
            DataTable dt = await objMoldingEntryRepository.FetchCastingNameFromMoldPlanAsync(context);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }


        /// <summary>
        /// FetchWeightDensityAsync
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public async Task<IEnumerable<object>> FetchWeightDensityAsync(MoldingEntryContext context)
        {
            // The provider reads DTPATTERNID from the context. GetCastingCoreDetails and
            // AddUpdateMolding fill that table before calling it, so a direct caller must set it
            // too. CalculateSandweight reads table 0 as casting weight and density rows, with
            // GrossWeight, NetWt, Density and Qty. It reads table 1 as core rows.
            DataSet ds = await objMoldingEntryRepository.FetchWeightDensityAsync(context);
            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// FetchPatternsCastingAsync
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public async Task<IEnumerable<object>> FetchPatternsCastingAsync(MoldingEntryContext context)
        {
            // AddUpdateAssembly reads table 0 of this set for the Castings text and MultiCastingID
            // of the assembled pattern, and table 1 for its GrossWt. It indexes both tables
            // without checking the table count.
            DataSet ds = await objMoldingEntryRepository.FetchPatternsCastingAsync(context);
            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// FetchPatternBOQDetailAsync
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public async Task<IEnumerable<object>> FetchPatternBOQDetailAsync(MoldingEntryContext context)
        {
            DataTable dt = await objMoldingEntryRepository.FetchPatternBOQDetailAsync(context);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// FetchPatternsQtyAsync
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public async Task<IEnumerable<object>> FetchPatternsQtyAsync(MoldingEntryContext context)
        {
            DataTable dt = await objMoldingEntryRepository.FetchPatternsQtyAsync(context);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// FetchCoreNoOfCorePerCastingByPatternIdAsync
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public async Task<IEnumerable<object>> FetchCoreNoOfCorePerCastingByPatternIdAsync(MoldingEntryContext context)
        {
            DataTable dt = await objMoldingEntryRepository.FetchCoreNoOfCorePerCastingByPatternIdAsync(context);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// FetchMoldingEntryTransAsync
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public async Task<IEnumerable<object>> FetchMoldingEntryTransAsync(MoldingEntryContext context)
        {
            DataTable dt = await objMoldingEntryRepository.FetchMoldingEntryTransAsync(context);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// FetchMoldboxVolumeAsync
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public async Task<IEnumerable<object>> FetchMoldboxVolumeAsync(MoldingEntryContext context)
        {
            // CalculateSandweight calls the same provider method for the mold box on the context
            // and reads BoxVolume from row 0. That row is read without first checking that the
            // table has rows.
            DataTable dt = await objMoldingEntryRepository.FetchMoldboxVolumeAsync(context);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// FetchMatchPlateCodeByPatternAsync
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public async Task<IEnumerable<object>> FetchMatchPlateCodeByPatternAsync(MoldingEntryContext context)
        {
            // Reached through the grid's match-plate lookup by pattern. The related cavity lookup
            // below is the one reused internally.
            DataTable dt = await objMoldingEntryRepository.FetchMatchPlateCodeByPatternAsync(context);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// FetchPatternCodeQtyAsync
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public async Task<IEnumerable<object>> FetchPatternCodeQtyAsync(MoldingEntryContext context)
        {
            // FillUp_PlanningRecord and CheckForCasting_PlanAsync call the same provider method
            // after setting PATTERNID on the context. They read NoOfPatternOnMatchPlate from the
            // first row and treat a blank value as "0".
            DataTable dt = await objMoldingEntryRepository.FetchPatternCodeQtyAsync(context);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// FetchMoldlineByPatternAsync
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public async Task<IEnumerable<object>> FetchMoldlineByPatternAsync(MoldingEntryContext context)
        {
            DataTable dt = await objMoldingEntryRepository.FetchMoldlineByPatternAsync(context);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// FetchMoldboxByPatternAsync
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public async Task<IEnumerable<object>> FetchMoldboxByPatternAsync(MoldingEntryContext context)
        {
            DataTable dt = await objMoldingEntryRepository.FetchMoldboxByPatternAsync(context);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// FetchMoldBoxDetailsAsync
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public async Task<IEnumerable<object>> FetchMoldBoxDetailsAsync(MoldingEntryContext context)
        {
            DataTable dt = await objMoldingEntryRepository.FetchMoldBoxDetailsAsync(context);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// FetchSandWeightByPatternAsync
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public async Task<IEnumerable<object>> FetchSandWeightByPatternAsync(MoldingEntryContext context)
        {
            // FetchSandTypeWeightCommonFunction calls the same provider method and reads
            // SandWeight from row 0. It uses that value to decide whether the pattern master
            // already fixes the sand weight per mold.
            DataTable dt = await objMoldingEntryRepository.FetchSandWeightByPatternAsync(context);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// FetchAvailableStockAsync
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public async Task<IEnumerable<object>> FetchAvailableStockAsync(MoldingEntryContext context)
        {
            DataTable dt = await objMoldingEntryRepository.FetchAvailableStockAsync(context);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// FetchSandtypeByPatternAsync
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public async Task<IEnumerable<object>> FetchSandtypeByPatternAsync(MoldingEntryContext context)
        {
            DataTable dt = await objMoldingEntryRepository.FetchSandtypeByPatternAsync(context);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// FetchSandDensityAndConsumptionAsync
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public async Task<IEnumerable<object>> FetchSandDensityAndConsumptionAsync(MoldingEntryContext context)
        {
            DataTable dt = await objMoldingEntryRepository.FetchSandDensityAndConsumptionAsync(context);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// FetchMoldlineByMatchplateAsync
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public async Task<IEnumerable<object>> FetchMoldlineByMatchplateAsync(MoldingEntryContext context)
        {
            DataTable dt = await objMoldingEntryRepository.FetchMoldlineByMatchplateAsync(context);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// FetchMoldboxByMatchplateAsync
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public async Task<IEnumerable<object>> FetchMoldboxByMatchplateAsync(MoldingEntryContext context)
        {
            DataTable dt = await objMoldingEntryRepository.FetchMoldboxByMatchplateAsync(context);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// FetchPlanningRecordMoldProductionAsync
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public async Task<IEnumerable<object>> FetchPlanningRecordMoldProductionAsync(MoldingEntryContext context)
        {
            // Reset_Reason_MasterAsync uses this load unless mold-plan loading is configured and
            // also requested on the context. The rows returned become the planning records that
            // the client later sends back as DTREASONMASTER.
            DataTable dt = await objMoldingEntryRepository.FetchPlanningRecordMoldProductionAsync(context);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// FetchPlanningRecordFromMoldPlanAsync
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public async Task<IEnumerable<object>> FetchPlanningRecordFromMoldPlanAsync(MoldingEntryContext context)
        {
            // Reset_Reason_MasterAsync uses this load only when FromMoldPlan and
            // ISLOADPLANNINGWISE are both true.
            DataTable dt = await objMoldingEntryRepository.FetchPlanningRecordFromMoldPlanAsync(context);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// FetchOnFloorStockAsync
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public async Task<IEnumerable<object>> FetchOnFloorStockAsync(MoldingEntryContext context)
        {
            DataTable dt = await objMoldingEntryRepository.FetchOnFloorStockAsync(context);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// FetchMoldPlanDetailsByMolderAndShiftAndPlantDateAsync
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public async Task<IEnumerable<object>> FetchMoldPlanDetailsByMolderAndShiftAndPlantDateAsync(MoldingEntryContext context)
        {
            DataTable dt = await objMoldingEntryRepository.FetchMoldPlanDetailsByMolderAndShiftAndPlantDateAsync(context);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// GetMoldingRejection
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public async Task<IEnumerable<object>> GetMoldingRejection(MoldingEntryContext context)
        {
            DataTable dt = await objMoldingEntryRepository.GetMoldingRejection(context);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// GetMoldPlanPatternAsync
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public async Task<IEnumerable<object>> GetMoldPlanPatternAsync(MoldingEntryContext context)
        {
            DataTable dt = await objMoldingEntryRepository.GetMoldPlanPatternAsync(context);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Sends the context to the provider's update without any preparation. InsertMoldingEntry
        /// reaches the same provider update only after building MOLDINGENTRYPATTERNMAPPINGTABLE,
        /// MOLDTYPEID, the consumption tables, the top-bottom table and the configuration flags. A
        /// caller of this method must therefore have set those fields itself.
        /// </summary>
        public async Task<int> UpdateMoldingEntryMasterAsync(MoldingEntryContext obj)
        {
            DataTable moldingEntryPatternMappingTable = new DataTable();
            DataTable dtMoldingEntryDeleteList = new DataTable();
            DataTable dtSandConsumption = new DataTable();
            DataTable dtMoldBOQConsumption = new DataTable();
            DataTable topBottomDetails = new DataTable();
            DataTable dtHeatCodeDetails = new DataTable();
            DataTable dtReasonMaster = new DataTable();
            DataTable dtCoreConsumption = new DataTable();
            DataTable dtMoldHelper = new DataTable();
            DataTable dt_Image = new DataTable();
            DataTable dtDeleteImage = new DataTable();
            DataTable dtRejectionStock = new DataTable();

            return await objMoldingEntryRepository.UpdateMoldingEntryMasterAsync(obj);
        }

        /// <summary>
        /// Fills the actual side of the planning rows in DTREASONMASTER from the molding grid
        /// (DTCASTING) and the entered mold quantity. It changes the context's table in place and
        /// returns that same table, or null when DTREASONMASTER is null. A planning row's
        /// quantities change only when its CastingId matches, ignoring case, one of the casting ids
        /// of a grid row. The two configuration branches have the same shape. The melt-plan branch
        /// multiplies by the grid cavity, while the mold-plan branch shares the mold quantity out
        /// across plan rows.
        /// </summary>
        private async Task<DataTable> FillUp_PlanningRecord(MoldingEntryContext obj)
        {
            ApplicationConfiguration applicationConfiguration = _commonService.GetAppConfiguration();
            // Path used when planning does not come from the mold plan. The else branch further
            // down handles FromMoldPlan.
            if (!applicationConfiguration.FromMoldPlan)
            {
                String PtrnCvty = "0";
                // The pattern's NoOfPatternOnMatchPlate is looked up only on the first fill; a
                // blank or missing value becomes "0".
                if (obj.ISFIRSTTIME)
                {
                    DataTable dtPatternQty = new DataTable();
                    if (!obj.ISASSEMLEDCORE)
                    {
                        if (obj.PATTERNID != null)
                        {
                            if (obj.PATTERNID.ToString() != "" && (Guid.Parse(obj.PATTERNID.ToString())) != Guid.Empty)
                            {
                                dtPatternQty = await objMoldingEntryRepository.FetchPatternCodeQtyAsync(obj);
                                if(dtPatternQty != null && dtPatternQty.Rows.Count > 0)
                                    PtrnCvty = dtPatternQty.Rows[0]["NoOfPatternOnMatchPlate"].ToString();
                                PtrnCvty = PtrnCvty.Trim();
                                if (PtrnCvty == "")
                                {
                                    PtrnCvty = "0";
                                }
                            }                            
                        }                        
                    }
                    else
                    {
                        if (obj.ASSEMLEDPATTERNID != null)
                        {
                            if (obj.ASSEMLEDPATTERNID.ToString() != "" && (Guid.Parse(obj.ASSEMLEDPATTERNID.ToString())) != Guid.Empty)
                            {
                                // For an assembled core, the assembled pattern id replaces
                                // PATTERNID on the context before the lookup. Later code and later
                                // calls that read PATTERNID therefore see the assembled pattern.
                                obj.PATTERNID = obj.ASSEMLEDPATTERNID;
                                dtPatternQty = await objMoldingEntryRepository.FetchPatternCodeQtyAsync(obj);
                                if (dtPatternQty != null && dtPatternQty.Rows.Count > 0)
                                    PtrnCvty = dtPatternQty.Rows[0]["NoOfPatternOnMatchPlate"].ToString();
                                PtrnCvty = PtrnCvty.Trim();
                                if (PtrnCvty == "")
                                {
                                    PtrnCvty = "0";
                                }
                            }                                
                        }                            
                    }
                }
                // With no planning rows nothing is filled, and the table goes back unchanged.
                if (obj.DTREASONMASTER != null && obj.DTREASONMASTER.Rows.Count > 0)
                {
                    string kQty = "0";
                    // The mold quantity is read through its text form. A blank value counts as 0
                    // molds, and text that is not a whole number makes Convert.ToInt32 throw.
                    kQty = obj.MOLDQTY.ToString();
                    kQty = kQty.Trim();
                    if (kQty == "") kQty = "0";
                    int MyTotalCavity = Convert.ToInt32(kQty);
                    // When ISNOTGETVALUE is set, every planning row is cleared first: ActualQty,
                    // ActualMoldQty, reason id and NotMatchedDate are reset. NotMatchedQty becomes
                    // 1 when the trimmed text of MOLDQTY differs from the text of PlanQty, and 0
                    // otherwise. The comparison is done on text, so "10" and "10.0" count as
                    // different.
                    if (obj.ISNOTGETVALUE)
                    {
                        for (int row = 0; row < obj.DTREASONMASTER.Rows.Count; row++)
                        {
                            string MCssid = obj.DTREASONMASTER.Rows[row]["CastingId"].ToString();
                            obj.DTREASONMASTER.Rows[row]["ActualDate"] = obj.DATE.ToString("dd MMM yyyy");
                            obj.DTREASONMASTER.Rows[row]["ActualQty"] = 0;
                            obj.DTREASONMASTER.Rows[row]["ActualMoldQty"] = 0;
                            obj.DTREASONMASTER.Rows[row]["MyReasonId"] = "";
                            obj.DTREASONMASTER.Rows[row]["NotMatchedQty"] = 0;
                            obj.DTREASONMASTER.Rows[row]["NotMatchedDate"] = 0;
                            if (obj.MOLDQTY.ToString().Trim() != (obj.DTREASONMASTER.Rows[row]["PlanQty"]).ToString().Trim())
                                obj.DTREASONMASTER.Rows[row]["NotMatchedQty"] = 1;
                            else
                                obj.DTREASONMASTER.Rows[row]["NotMatchedQty"] = 0;
                        }
                    }
                    // JTotalCavity is the cavity count written into the Cavity column on the first
                    // fill. A loose pattern with a positive LABELCAVITY uses that label, so "4"
                    // gives 4. Otherwise it is the sum of the grid's Qty values with blanks as 0,
                    // so rows of 2 and 3 give 5.
                    decimal JTotalCavity = 0;
                    if (obj.DTCASTING != null && obj.DTCASTING.Rows.Count > 0)
                    {
                        bool isMounted = true;
                        PouringRequestContext CONTEXT = new PouringRequestContext();
                        // The pattern type comes from the first grid row only; all grid rows are
                        // handled as that pattern's type. PatternId in that row must parse as a
                        // guid.
                        CONTEXT.PatternId = Guid.Parse(Convert.ToString(obj.DTCASTING.Rows[0]["PatternId"]));
                        if (await _PouringDataProvider.CheckPatternIsLooseOrNotAsync(CONTEXT) == (int)DAL.PatternType.Loose)
                        {
                            // For a loose pattern, LABELCAVITY must not be null, and when not
                            // blank it must be a whole number, or Convert.ToInt32 throws. A zero
                            // or negative label falls back to summing the grid quantities.
                            if (obj.LABELCAVITY.Trim() != "" && Convert.ToInt32(obj.LABELCAVITY.Trim()) > 0)
                            {
                                JTotalCavity = Convert.ToInt32(obj.LABELCAVITY.Trim());
                                isMounted = false;
                            }
                        }
                        if (isMounted)
                        {

                            for (int gdRow = 0; gdRow < obj.DTCASTING.Rows.Count; gdRow++)
                            {
                                List<string> MyFoundString = new List<string>();
                                string Cvt = "0";
                                Cvt = obj.DTCASTING.Rows[gdRow]["Qty"].ToString();
                                Cvt = Cvt.Trim();
                                if (Cvt == "") Cvt = "0";
                                JTotalCavity = JTotalCavity + Convert.ToDecimal(Cvt);
                            }
                        }
                        // Second pass: each grid row is matched against every planning row by
                        // casting id.
                        for (int gdRow = 0; gdRow < obj.DTCASTING.Rows.Count; gdRow++)
                        {
                            List<string> MyFoundString = new List<string>();
                            string Cvt = "0";
                            // Cvt is this grid row's Qty text, the cavity used in the ReqMoldQty
                            // division and the ActualQty multiplication below. It is also written
                            // to GridCavity.
                            Cvt = obj.DTCASTING.Rows[gdRow]["Qty"].ToString();

                            String Csstid = Guid.Empty.ToString();
                            Csstid = obj.DTCASTING.Rows[gdRow]["CastingId"].ToString();

                            // A row without a usable CastingId, whether blank or the empty guid,
                            // falls back to MultiCastingID, which can list several ids separated
                            // by commas. A non-blank CastingId that is not a guid makes Guid.Parse
                            // throw.
                            if ((Csstid == "") || (Guid.Parse(Csstid) == Guid.Empty))
                            {
                                Csstid = obj.DTCASTING.Rows[gdRow]["MultiCastingID"].ToString();
                            }
                            // Ids split from the list are kept once each, in their original order.
                            // A repeated id is skipped, so one grid row does not fill the same
                            // planning row twice.
                            if (Csstid.Contains(","))
                            {
                                string[] mycc = Csstid.Split(',');
                                for (int aa = 0; aa < mycc.Count(); aa++)
                                {
                                    string MHCas = mycc[aa].ToString();
                                    if (!MyFoundString.Contains(MHCas))
                                    {
                                        MyFoundString.Add(MHCas);
                                    }
                                }
                            }
                            else
                            {
                                MyFoundString.Add(Csstid);
                            }
                            int LSArr = 0;
                            while (LSArr < MyFoundString.Count)
                            {
                                String TCsstid = Guid.Empty.ToString();
                                TCsstid = MyFoundString[LSArr].ToString();
                                // Every planning row gets ActualDate set to the entry date in "dd
                                // MMM yyyy" form on each pass, including rows for other castings.
                                for (int row = 0; row < obj.DTREASONMASTER.Rows.Count; row++)
                                {
                                    int MyPlanQtys = 0;
                                    string MCssid = obj.DTREASONMASTER.Rows[row]["CastingId"].ToString();
                                    obj.DTREASONMASTER.Rows[row]["ActualDate"] = obj.DATE.ToString("dd MMM yyyy");

                                    string PPlnQty = obj.DTREASONMASTER.Rows[row]["PlanQty"].ToString();
                                    PPlnQty = PPlnQty.Trim();
                                    if (PPlnQty == "")
                                    {
                                        PPlnQty = "0";
                                    }
                                    if ((TCsstid.ToLower() == MCssid.ToLower()))
                                    {
                                        // ReqMoldQty is refreshed on the first fill, or whenever
                                        // values are not being reset. When the cavity text is
                                        // exactly "0", it equals PlanQty. Otherwise it is PlanQty
                                        // divided by the cavity, rounded up: PlanQty 25 with
                                        // cavity 2 gives 12.5, stored as 13.
                                        if ((obj.ISFIRSTTIME || (!obj.ISNOTGETVALUE)))
                                        {
                                            if (Cvt == "0")
                                            {
                                                MyPlanQtys = Convert.ToInt32(PPlnQty);
                                                obj.DTREASONMASTER.Rows[row]["ReqMoldQty"] = MyPlanQtys;
                                            }
                                            else
                                            {
                                                Double DMyPlanQtys = 0;
                                                DMyPlanQtys = Convert.ToDouble(Convert.ToDouble(PPlnQty) / Convert.ToDouble(Cvt));
                                                DMyPlanQtys = Math.Ceiling(DMyPlanQtys);
                                                MyPlanQtys = Convert.ToInt32(DMyPlanQtys);
                                                obj.DTREASONMASTER.Rows[row]["ReqMoldQty"] = MyPlanQtys;
                                            }
                                        }
                                        // OldActualQty is added on top of the new quantities
                                        // below; a blank value counts as 0.
                                        string OldQty = obj.DTREASONMASTER.Rows[row]["OldActualQty"].ToString();
                                        OldQty = OldQty.Trim();
                                        if (OldQty == "") OldQty = "0";
                                        string TpActlmldQty = obj.DTREASONMASTER.Rows[row]["ActualMoldQty"].ToString();
                                        TpActlmldQty = TpActlmldQty.Trim();
                                        if (TpActlmldQty == "") TpActlmldQty = "0";
                                        // A negative mold quantity is clamped to 0. ActualQty then
                                        // becomes mold quantity × cavity + OldActualQty, and
                                        // ActualMoldQty becomes mold quantity + OldActualQty. With
                                        // MOLDQTY 10, cavity 2 and OldActualQty 4, ActualQty is 24
                                        // and ActualMoldQty is 14.
                                        MyPlanQtys = MyTotalCavity;
                                        if (MyPlanQtys < 0) { MyPlanQtys = 0; }
                                        int TmpkQty = 0;
                                        TmpkQty = Convert.ToInt32(MyPlanQtys) * Convert.ToInt32(Cvt) + Convert.ToInt32(OldQty);
                                        obj.DTREASONMASTER.Rows[row]["ActualQty"] = TmpkQty.ToString();
                                        obj.DTREASONMASTER.Rows[row]["ActualMoldQty"] = (Convert.ToInt32(MyPlanQtys) + Convert.ToInt32(OldQty)).ToString();
                                        // Cavity is written only on the first fill, so later fills
                                        // keep that value for Check_Diff to compare with
                                        // GridCavity.
                                        if (obj.ISFIRSTTIME)
                                            obj.DTREASONMASTER.Rows[row]["Cavity"] = JTotalCavity.ToString();
                                        // GridCavity is added to the planning table when missing
                                        // and holds this grid row's cavity text. Check_Diff
                                        // compares it with Cavity and uses "1" when the column is
                                        // absent.
                                        if (!obj.DTREASONMASTER.Columns.Contains("GridCavity"))
                                            obj.DTREASONMASTER.Columns.Add("GridCavity");
                                        obj.DTREASONMASTER.Rows[row]["GridCavity"] = Cvt.ToString();

                                    }
                                }
                                LSArr = LSArr + 1;
                            }

                        }
                    }
                }
            }
            else
            {
                // Mold-plan path: the same pattern lookup and the same reset run as above, but
                // quantities are shared out across the plan rows of a casting.
                String PtrnCvty = "0";
                if (obj.ISFIRSTTIME)
                {
                    DataTable dtPatternQty = new DataTable();
                    if (!obj.ISASSEMLEDCORE)
                    {
                        if (obj.PATTERNID != null)
                        {
                            if (obj.PATTERNID.ToString() != "" && (Guid.Parse(obj.PATTERNID.ToString())) != Guid.Empty)
                            {
                                dtPatternQty = await objMoldingEntryRepository.FetchPatternCodeQtyAsync(obj);
                                if (dtPatternQty != null && dtPatternQty.Rows.Count > 0)
                                    PtrnCvty = dtPatternQty.Rows[0]["NoOfPatternOnMatchPlate"].ToString();
                                PtrnCvty = PtrnCvty.Trim();
                                if (PtrnCvty == "")
                                {
                                    PtrnCvty = "0";
                                }
                            }
                        }
                    }
                    else
                    {
                        if (obj.ASSEMLEDPATTERNID != null)
                        {
                            if (obj.ASSEMLEDPATTERNID.ToString() != "" && (Guid.Parse(obj.ASSEMLEDPATTERNID.ToString())) != Guid.Empty)
                            {
                                obj.PATTERNID = Guid.Parse(obj.ASSEMLEDPATTERNID.ToString());
                                dtPatternQty = await objMoldingEntryRepository.FetchPatternCodeQtyAsync(obj);
                                if (dtPatternQty != null && dtPatternQty.Rows.Count > 0)
                                    PtrnCvty = dtPatternQty.Rows[0]["NoOfPatternOnMatchPlate"].ToString();
                                PtrnCvty = PtrnCvty.Trim();
                                if (PtrnCvty == "")
                                {
                                    PtrnCvty = "0";
                                }
                            }
                        }
                    }
                }
                if (obj.DTREASONMASTER != null && obj.DTREASONMASTER.Rows.Count > 0)
                {
                    string kQty = "0";
                    kQty = obj.MOLDQTY.ToString();
                    kQty = kQty.Trim();
                    if (kQty == "") kQty = "0";
                    int MyTotalCavity = Convert.ToInt32(kQty);
                    if (obj.ISNOTGETVALUE)
                    {
                        for (int row = 0; row < obj.DTREASONMASTER.Rows.Count; row++)
                        {
                            string MCssid = obj.DTREASONMASTER.Rows[row]["CastingId"].ToString();
                            obj.DTREASONMASTER.Rows[row]["ActualDate"] = obj.DATE.ToString("dd MMM yyyy");
                            obj.DTREASONMASTER.Rows[row]["ActualQty"] = 0;
                            obj.DTREASONMASTER.Rows[row]["ActualMoldQty"] = 0;
                            obj.DTREASONMASTER.Rows[row]["MyReasonId"] = "";
                            obj.DTREASONMASTER.Rows[row]["NotMatchedQty"] = 0;
                            obj.DTREASONMASTER.Rows[row]["NotMatchedDate"] = 0;
                            if (obj.MOLDQTY.ToString().Trim() != (obj.DTREASONMASTER.Rows[row]["PlanQty"]).ToString().Trim())
                                obj.DTREASONMASTER.Rows[row]["NotMatchedQty"] = 1;
                            else
                                obj.DTREASONMASTER.Rows[row]["NotMatchedQty"] = 0;
                        }
                    }
                    decimal JTotalCavity = 0;
                    if (obj.DTCASTING != null && obj.DTCASTING.Rows.Count > 0)
                    {
                        bool isMounted = true;
                        PouringRequestContext CONTEXT = new PouringRequestContext();
                        CONTEXT.PatternId = Guid.Parse(Convert.ToString(obj.DTCASTING.Rows[0]["PatternId"]));
                        if (await _PouringDataProvider.CheckPatternIsLooseOrNotAsync(CONTEXT) == (int)DAL.PatternType.Loose)
                        {
                            if (obj.LABELCAVITY.Trim() != "" && Convert.ToInt32(obj.LABELCAVITY.Trim()) > 0)
                            {
                                JTotalCavity = Convert.ToInt32(obj.LABELCAVITY.Trim());
                                isMounted = false;
                            }
                        }
                        if (isMounted)
                        {

                            for (int gdRow = 0; gdRow < obj.DTCASTING.Rows.Count; gdRow++)
                            {
                                List<string> MyFoundString = new List<string>();
                                string Cvt = "0";
                                Cvt = obj.DTCASTING.Rows[gdRow]["Qty"].ToString();
                                Cvt = Cvt.Trim();
                                if (Cvt == "") Cvt = "0";
                                JTotalCavity = JTotalCavity + Convert.ToDecimal(Cvt);
                            }
                        }
                        for (int gdRow = 0; gdRow < obj.DTCASTING.Rows.Count; gdRow++)
                        {
                            List<string> MyFoundString = new List<string>(); 
                            string Cvt = "0";
                            Cvt = obj.DTCASTING.Rows[gdRow]["Qty"].ToString();

                            String Csstid = Guid.Empty.ToString();
                            Csstid = obj.DTCASTING.Rows[gdRow]["CastingId"].ToString();
                            
                            if ((Csstid == "") || (Guid.Parse(Csstid) == Guid.Empty))
                            {
                                Csstid = obj.DTCASTING.Rows[gdRow]["MultiCastingID"].ToString();
                            }
                            if (Csstid.Contains(","))
                            {
                                string[] mycc = Csstid.Split(',');
                                for (int aa = 0; aa < mycc.Count(); aa++)
                                {
                                    string MHCas = mycc[aa].ToString();
                                    if (!MyFoundString.Contains(MHCas))
                                    {
                                        MyFoundString.Add(MHCas);
                                    }
                                }
                            }
                            else {
                                MyFoundString.Add(Csstid);
                            }
                            int LSArr = 0;
                            while (LSArr < MyFoundString.Count)
                            {
                                String TCsstid = Guid.Empty.ToString();
                                TCsstid = MyFoundString[LSArr].ToString();
                                // TotalMoldQtySameCast is the part of the mold quantity still to
                                // hand out for this casting id. It restarts at MOLDQTY for each id
                                // in the list.
                                int TotalMoldQtySameCast = 0;
                                TotalMoldQtySameCast = MyTotalCavity;
                                for (int row = 0; row < obj.DTREASONMASTER.Rows.Count; row++)
                                {
                                    int MyPlanQtys = 0;
                                    string MCssid = obj.DTREASONMASTER.Rows[row]["CastingId"].ToString();
                                    obj.DTREASONMASTER.Rows[row]["ActualDate"] = obj.DATE.ToString("dd MMM yyyy");
                                    string PPlnQty = obj.DTREASONMASTER.Rows[row]["PlanQty"].ToString();
                                    PPlnQty = PPlnQty.Trim();
                                    if (PPlnQty == "")
                                    {
                                        PPlnQty = "0";
                                    }
                                    if ((TCsstid.ToLower() == MCssid.ToLower()))
                                    {
                                        if ((obj.ISFIRSTTIME || (!obj.ISNOTGETVALUE)))
                                        {
                                            // Whenever the outer test passes, ReqMoldQty in this
                                            // branch is set to PlanQty as it stands, so PlanQty 25
                                            // gives 25.
                                            if ((Cvt == "0" || obj.ISFIRSTTIME) || (!obj.ISNOTGETVALUE))
                                            {
                                                MyPlanQtys = Convert.ToInt32(PPlnQty);
                                                obj.DTREASONMASTER.Rows[row]["ReqMoldQty"] = MyPlanQtys;
                                            }
                                            else
                                            {
                                                Double DMyPlanQtys = 0;
                                                DMyPlanQtys = Convert.ToDouble(Convert.ToDouble(PPlnQty) / Convert.ToDouble(Cvt));
                                                DMyPlanQtys = Math.Ceiling(DMyPlanQtys);
                                                MyPlanQtys = Convert.ToInt32(DMyPlanQtys);
                                                obj.DTREASONMASTER.Rows[row]["ReqMoldQty"] = MyPlanQtys;
                                            }
                                        }
                                        string OldQty = obj.DTREASONMASTER.Rows[row]["OldActualQty"].ToString();
                                        OldQty = OldQty.Trim();
                                        if (OldQty == "") OldQty = "0";
                                        string TpActlmldQty = obj.DTREASONMASTER.Rows[row]["ActualMoldQty"].ToString();
                                        TpActlmldQty = TpActlmldQty.Trim();
                                        if (TpActlmldQty == "") TpActlmldQty = "0";
                                        MyPlanQtys = MyTotalCavity;
                                        if (MyPlanQtys < 0) { MyPlanQtys = 0; }
                                        int TmpkQty = 0;

                                        // TmpkQty here is mold quantity + OldActualQty, with no
                                        // cavity factor as in the melt-plan branch. MOLDQTY 10
                                        // with OldActualQty 4 gives 14.
                                        TmpkQty = Convert.ToInt32(MyPlanQtys) + Convert.ToInt32(OldQty);

                                        // With a single casting id on the grid row and several
                                        // planning rows, the mold quantity is handed out in table
                                        // order. A row that is not the last and whose PlanQty is
                                        // below the remainder takes its PlanQty. Otherwise the row
                                        // takes everything left and the remainder drops to 0.
                                        // MOLDQTY 30 over PlanQty 10, 15 and 20 gives 10, 15 and
                                        // 5. OldActualQty is not added in this path.
                                        if (MyFoundString.Count == 1 && obj.DTREASONMASTER.Rows.Count > 1) {
                                            if (row != obj.DTREASONMASTER.Rows.Count - 1 && TotalMoldQtySameCast > 0 && TotalMoldQtySameCast > Convert.ToInt32(obj.DTREASONMASTER.Rows[row]["PlanQty"].ToString()))
                                            {
                                                obj.DTREASONMASTER.Rows[row]["ActualQty"] = obj.DTREASONMASTER.Rows[row]["PlanQty"].ToString();
                                                obj.DTREASONMASTER.Rows[row]["ActualMoldQty"] = obj.DTREASONMASTER.Rows[row]["PlanQty"].ToString();
                                                TotalMoldQtySameCast = TotalMoldQtySameCast - Convert.ToInt32(obj.DTREASONMASTER.Rows[row]["PlanQty"].ToString());
                                            }
                                            else {
                                                obj.DTREASONMASTER.Rows[row]["ActualQty"] = TotalMoldQtySameCast;
                                                obj.DTREASONMASTER.Rows[row]["ActualMoldQty"] = TotalMoldQtySameCast;
                                                TotalMoldQtySameCast = 0;
                                            }
                                        }
                                        else {
                                            // With one planning row, or several casting ids on the
                                            // grid row, each matching row gets mold quantity +
                                            // OldActualQty in both ActualQty and ActualMoldQty.
                                            obj.DTREASONMASTER.Rows[row]["ActualQty"] = TmpkQty.ToString();
                                            obj.DTREASONMASTER.Rows[row]["ActualMoldQty"] = (Convert.ToInt32(MyPlanQtys) + Convert.ToInt32(OldQty)).ToString();
                                        }
                                        if (obj.ISFIRSTTIME)
                                        {
                                            obj.DTREASONMASTER.Rows[row]["Cavity"] = JTotalCavity.ToString();
                                            
                                        }
                                        if (!obj.DTREASONMASTER.Columns.Contains("GridCavity"))
                                            obj.DTREASONMASTER.Columns.Add("GridCavity");
                                        obj.DTREASONMASTER.Rows[row]["GridCavity"] = Cvt.ToString();

                                    }
                                }
                                LSArr = LSArr + 1;
                            }

                        }
                    }
                }

            }
            // The returned table is the same instance as obj.DTREASONMASTER, already changed in
            // place.
            return obj.DTREASONMASTER;
        }

        /// <summary>
        /// Runs the fill and returns the updated planning rows. The caller has to send these rows
        /// back as DTREASONMASTER for Check_Diff and the save to see them.
        /// </summary>
        public async Task<IEnumerable<object>> FillUpPlanningRecordAsync(MoldingEntryContext obj)
        {
            DataTable dtReasonMaster = await FillUp_PlanningRecord(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dtReasonMaster);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Wraps Check_Diff; the list returned holds a single object carrying RESULT and
        /// LNKPLANREASON.
        /// </summary>
        public async Task<IEnumerable<object>> CheckDiffAsync(MoldingEntryContext obj)
        {
            DataTable dtResult = Check_Diff(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dtResult);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Decides whether the entry needs a plan-difference reason. Each planning row is tested
        /// three ways: ReqMoldQty against ActualMoldQty, PlanQty against ActualQty, and Cavity
        /// against GridCavity. Any mismatch sets LNKPLANREASON on the context and in the output. A
        /// mismatch on a row whose Result is blank or at most 0 ends the method at once with RESULT
        /// true. The mold-plan branch runs the same three tests.
        /// </summary>
        private DataTable Check_Diff(MoldingEntryContext obj)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("RESULT");
            dt.Columns.Add("LNKPLANREASON");

            // Stays false throughout; RESULT is true only in the rows returned early.
            bool result = false;
            // Reset at the start so a value left on the context by an earlier call does not carry
            // into this answer.
            obj.LNKPLANREASON = false;
            DataTable dtReasonMaster = obj.DTREASONMASTER;
            ApplicationConfiguration applicationConfiguration = _commonService.GetAppConfiguration();

            if (!applicationConfiguration.FromMoldPlan)
            {
                if ((dtReasonMaster != null && dtReasonMaster.Rows.Count > 0))
                {
                    for (int k = 0; k < dtReasonMaster.Rows.Count; k++)
                    {
                        string sql_PlanQty = dtReasonMaster.Rows[k]["PlanQty"].ToString();
                        string sql_AcQty = dtReasonMaster.Rows[k]["ActualQty"].ToString();

                        string sql_NewPlanQty = dtReasonMaster.Rows[k]["ReqMoldQty"].ToString();
                        string sql_NewAcQty = dtReasonMaster.Rows[k]["ActualMoldQty"].ToString();

                        sql_NewPlanQty = sql_NewPlanQty.Trim();
                        sql_NewAcQty = sql_NewAcQty.Trim();
                        if (sql_NewPlanQty == "") sql_NewPlanQty = "0";
                        if (sql_NewAcQty == "") sql_NewAcQty = "0";
                        // For example, ReqMoldQty 13 and ActualMoldQty 10 differ. With Result
                        // blank, the method returns RESULT true and LNKPLANREASON true without
                        // looking at later rows. With Result 1 it only records LNKPLANREASON and
                        // goes on to the next test.
                        if (Convert.ToInt32(sql_NewPlanQty) != Convert.ToInt32(sql_NewAcQty))
                        {
                            string PlanResult = dtReasonMaster.Rows[k]["Result"].ToString();
                            PlanResult = PlanResult.Trim();
                            if (PlanResult == "") PlanResult = "0";
                            obj.LNKPLANREASON = true;
                            if (Convert.ToInt32(PlanResult) <= 0)
                            {
                                DataRow drTmp = dt.NewRow();
                                drTmp["RESULT"] = true;
                                drTmp["LNKPLANREASON"] = obj.LNKPLANREASON;
                                dt.Rows.Add(drTmp);
                                return dt;
                            }
                        }
                        sql_PlanQty = sql_PlanQty.Trim();
                        sql_AcQty = sql_AcQty.Trim();
                        if (sql_PlanQty == "") sql_PlanQty = "0";
                        if (sql_AcQty == "") sql_AcQty = "0";
                        if (Convert.ToInt32(sql_PlanQty) != Convert.ToInt32(sql_AcQty))
                        {
                            string PlanResult = dtReasonMaster.Rows[k]["Result"].ToString();
                            PlanResult = PlanResult.Trim();
                            if (PlanResult == "") PlanResult = "0";
                            obj.LNKPLANREASON = true;
                            if (Convert.ToInt32(PlanResult) <= 0)
                            {


                                DataRow drTmp = dt.NewRow();
                                drTmp["RESULT"] = true;
                                drTmp["LNKPLANREASON"] = obj.LNKPLANREASON;
                                dt.Rows.Add(drTmp);
                                return dt;
                            }
                        }
                        // Without a GridCavity column the grid cavity defaults to "1", so any
                        // Cavity other than 1 counts as a mismatch. Blank values on either side
                        // count as 0.
                        string sql_Mycavity = "1";
                        if (dtReasonMaster.Columns.Contains("GridCavity"))
                            sql_Mycavity = dtReasonMaster.Rows[k]["GridCavity"].ToString();
                        string sql_Cavity = dtReasonMaster.Rows[k]["Cavity"].ToString();
                        sql_Cavity = sql_Cavity.Trim();
                        if (sql_Cavity == "")
                            sql_Cavity = "0";
                        sql_Mycavity = sql_Mycavity.Trim();
                        if (sql_Mycavity == "") sql_Mycavity = "0";
                        if (Convert.ToInt32(sql_Cavity) != Convert.ToInt32(sql_Mycavity))
                        {
                            string PlanResult = dtReasonMaster.Rows[k]["Result"].ToString();
                            PlanResult = PlanResult.Trim();
                            if (PlanResult == "") PlanResult = "0";
                            obj.LNKPLANREASON = true;
                            if (Convert.ToInt32(PlanResult) <= 0)
                            {

                                DataRow drTmp = dt.NewRow();
                                drTmp["RESULT"] = true;
                                drTmp["LNKPLANREASON"] = obj.LNKPLANREASON;
                                dt.Rows.Add(drTmp);
                                return dt;
                            }
                        }
                    }
                }
            }
            else
            {
                if ((dtReasonMaster != null && dtReasonMaster.Rows.Count > 0))
                {
                    for (int k = 0; k < dtReasonMaster.Rows.Count; k++)
                    {
                        string sql_PlanQty = dtReasonMaster.Rows[k]["PlanQty"].ToString();
                        string sql_AcQty = dtReasonMaster.Rows[k]["ActualQty"].ToString();

                        string sql_NewPlanQty = dtReasonMaster.Rows[k]["ReqMoldQty"].ToString();
                        string sql_NewAcQty = dtReasonMaster.Rows[k]["ActualMoldQty"].ToString();

                        sql_NewPlanQty = sql_NewPlanQty.Trim();
                        sql_NewAcQty = sql_NewAcQty.Trim();
                        if (sql_NewPlanQty == "") sql_NewPlanQty = "0";
                        if (sql_NewAcQty == "") sql_NewAcQty = "0";
                        if (Convert.ToInt32(sql_NewPlanQty) != Convert.ToInt32(sql_NewAcQty))
                        {
                            string PlanResult = dtReasonMaster.Rows[k]["Result"].ToString();
                            PlanResult = PlanResult.Trim();
                            if (PlanResult == "") PlanResult = "0";
                            obj.LNKPLANREASON = true;
                            if (Convert.ToInt32(PlanResult) <= 0)
                            {
                                DataRow drTmp = dt.NewRow();
                                drTmp["RESULT"] = true;
                                drTmp["LNKPLANREASON"] = obj.LNKPLANREASON;
                                dt.Rows.Add(drTmp);
                                return dt;
                            }
                        }
                        sql_PlanQty = sql_PlanQty.Trim();
                        sql_AcQty = sql_AcQty.Trim();
                        if (sql_PlanQty == "") sql_PlanQty = "0";
                        if (sql_AcQty == "") sql_AcQty = "0";
                        if (Convert.ToInt32(sql_PlanQty) != Convert.ToInt32(sql_AcQty))
                        {
                            string PlanResult = dtReasonMaster.Rows[k]["Result"].ToString();
                            PlanResult = PlanResult.Trim();
                            if (PlanResult == "") PlanResult = "0";
                            obj.LNKPLANREASON = true;
                            if (Convert.ToInt32(PlanResult) <= 0)
                            {
                                DataRow drTmp = dt.NewRow();
                                drTmp["RESULT"] = true;
                                drTmp["LNKPLANREASON"] = obj.LNKPLANREASON;
                                dt.Rows.Add(drTmp);
                                return dt;
                            }
                        }
                        string sql_Mycavity = "1";
                        if (dtReasonMaster.Columns.Contains("GridCavity"))
                            sql_Mycavity = dtReasonMaster.Rows[k]["GridCavity"].ToString();
                        string sql_Cavity = dtReasonMaster.Rows[k]["Cavity"].ToString();
                        sql_Cavity = sql_Cavity.Trim();
                        if (sql_Cavity == "")
                            sql_Cavity = "0";
                        sql_Mycavity = sql_Mycavity.Trim();
                        if (sql_Mycavity == "") sql_Mycavity = "0";
                        if (Convert.ToInt32(sql_Cavity) != Convert.ToInt32(sql_Mycavity))
                        {
                            string PlanResult = dtReasonMaster.Rows[k]["Result"].ToString();
                            PlanResult = PlanResult.Trim();
                            if (PlanResult == "") PlanResult = "0";
                            obj.LNKPLANREASON = true;
                            if (Convert.ToInt32(PlanResult) <= 0)
                            {
                                DataRow drTmp = dt.NewRow();
                                drTmp["RESULT"] = true;
                                drTmp["LNKPLANREASON"] = obj.LNKPLANREASON;
                                dt.Rows.Add(drTmp);
                                return dt;
                            }
                        }
                    }
                }
            }


            // Reached when no row still needs a reason. RESULT is false, and LNKPLANREASON says
            // whether any difference was found among rows that already have a positive Result.
            DataRow dr = dt.NewRow();
            dr["RESULT"] = result;
            dr["LNKPLANREASON"] = obj.LNKPLANREASON;
            dt.Rows.Add(dr);

            return dt;
        }

        /// <summary>
        /// When weight- or volume-based consumption is configured, checks whether the pattern
        /// master carries a sand weight and records the answer as key values. A positive SandWeight
        /// with a non-blank MOLDQTY sets the text-box value to floor(SandWeight × MOLDQTY),
        /// ISSANDWEIGHTAVAILABLEONMASTER true and PatternWeight. Otherwise the flag is false and
        /// PatternWeight is "0". The method never returns null.
        /// </summary>
        private async Task<DataTable> FetchSandTypeWeightCommonFunction(MoldingEntryContext obj)
        {
            DataTable dtSand = new DataTable();
            string SandWeight = "";
            string PatternWeight = "";
            ApplicationConfiguration applicationConfiguration = _commonService.GetAppConfiguration();
            Guid PatternID = obj.PATTERNID;
            if (applicationConfiguration.IsVolumeBasedORWeight)
            {
                DataRow dr = dtSand.NewRow();

                // The provider is queried with PATTERNID, which CalculateSandweight sets from the
                // first grid row before calling here.
                DataTable dtFetchSandWeightByPattern = await objMoldingEntryRepository.FetchSandWeightByPatternAsync(obj);

                if (dtFetchSandWeightByPattern != null && dtFetchSandWeightByPattern.Rows.Count > 0 && dtFetchSandWeightByPattern.Rows[0]["SandWeight"].ToString() != string.Empty && Convert.ToDouble(dtFetchSandWeightByPattern.Rows[0]["SandWeight"].ToString()) > 0 && (obj.MOLDQTY).ToString() != string.Empty)
                {
                    // For example, SandWeight 12.5 with MOLDQTY 7 gives 87.5, floored to 87 and
                    // stored as text.
                    SandWeight = Math.Floor((Convert.ToDouble(dtFetchSandWeightByPattern.Rows[0]["SandWeight"].ToString()) * Convert.ToDouble(obj.MOLDQTY))).ToString();



                    obj.DTKEYVALUE = AddKeyValue(obj, "txtSandWeight", "Text", SandWeight);
                    obj.DTKEYVALUE = AddKeyValue(obj, "IsSandWeightAvailableOnMaster", "_MoldingInputParameters", "true");
                    PatternWeight = Convert.ToString(dtFetchSandWeightByPattern.Rows[0]["SandWeight"]);
                    obj.DTKEYVALUE = AddKeyValue(obj, "PatternWeight", "_MoldingInputParameters", PatternWeight);
                }
                else
                {
                    obj.DTKEYVALUE = AddKeyValue(obj, "IsSandWeightAvailableOnMaster", "_MoldingInputParameters", "false");
                    obj.DTKEYVALUE = AddKeyValue(obj, "PatternWeight", "_MoldingInputParameters", "0");
                }
            }
            // Guarantees a non-null table even when the configuration flag is off. A table created
            // here has no columns until AddKeyValue adds them.
            if (obj.DTKEYVALUE == null)
            {
                obj.DTKEYVALUE = new DataTable();
                obj.DTKEYVALUE.TableName = "KEYVALUE";
            }

            return obj.DTKEYVALUE;
        }

        /// <summary>
        /// Collapses the grid into one DTPATTERNID row for the weight and density lookup. The row
        /// holds the first grid row's pattern, the total cavity of all grid rows, and a casting id
        /// for a loose pattern only. Returns the provider's DataSet, which CalculateSandweight
        /// reads as casting weights in table 0 and core details in table 1.
        /// </summary>
        private async Task<DataSet> GetCastingCoreDetails(MoldingEntryContext obj)
        {
            int Moldqty = Convert.ToInt32((obj.MOLDQTY).ToString());
            DataTable dt = new DataTable();
            dt.Columns.Add("PatternId");
            dt.Columns.Add("CastingId");
            dt.Columns.Add("Qty");
            DataRow dr;

            if (obj.DTCASTING != null && obj.DTCASTING.Rows.Count > 0)
            {
                int TotalCastingMold = 0;
                // Blank and "0" quantities are skipped, so rows of 2, blank and 3 give a total of
                // 5. Any other value must be a whole number.
                for (int i = 0; i < obj.DTCASTING.Rows.Count; i++)
                {
                    string CastingCavity = Convert.ToString(obj.DTCASTING.Rows[i]["Qty"]);
                    if (!string.IsNullOrEmpty(CastingCavity.Trim()) && CastingCavity.Trim() != "0")
                        TotalCastingMold = TotalCastingMold + Convert.ToInt32(obj.DTCASTING.Rows[i]["Qty"].ToString());
                }

                dr = dt.NewRow();

                // A DataTable column lookup falls back to a case-insensitive match when the exact
                // name is absent, so "PatternID" reads the PatternId column.
                dr["PatternId"] = obj.DTCASTING.Rows[0]["PatternID"].ToString();

                PouringRequestContext CONTEXT = new PouringRequestContext();
                CONTEXT.PatternId = Guid.Parse(Convert.ToString(obj.DTCASTING.Rows[0]["PatternId"]));

                // Only a loose pattern passes the first row's MultiCastingID. Any other pattern
                // type, or a blank or empty-guid list, sends the empty guid as text.
                if (await _PouringDataProvider.CheckPatternIsLooseOrNotAsync(CONTEXT) == (int)DAL.PatternType.Loose)
                {
                    string CastingId = Convert.ToString(obj.DTCASTING.Rows[0]["MultiCastingID"]);

                    if (!string.IsNullOrEmpty(CastingId) && CastingId != Guid.Empty.ToString())
                        dr["CastingId"] = CastingId.ToString();
                    else
                        dr["CastingId"] = Guid.Empty.ToString();
                }
                else
                    dr["CastingId"] = Guid.Empty.ToString();

                dr["Qty"] = TotalCastingMold;
                dt.Rows.Add(dr);
            }

            // With no grid rows the table keeps its three columns but has no rows, and the
            // provider is still called.
            obj.DTPATTERNID = dt;

            DataSet dtCastingCore = await objMoldingEntryRepository.FetchWeightDensityAsync(obj);
            return dtCastingCore;
        }
        /// <summary>
        /// Molding Material Consumption
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public async Task<IEnumerable<object>> MoldingMaterialConsumptionAsync(MoldingEntryContext obj)
        {
            DataSet ds = new DataSet();

            ds = await MoldingMaterialConsumption(obj);


            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Works out two sand figures and passes them on: the sand weight on the context, and the
        /// actual consumption to record. On SAVE, or with the sand production module, the two are
        /// equal. Otherwise the actual figure is the new weight less the previous one, so 500 now
        /// and 420 before gives 80.
        /// </summary>
        private async Task<DataSet> MoldingMaterialConsumption(MoldingEntryContext obj)
        {
            double SandWeight = 0;
            double ActualSandConsumption = 0;

            DataSet dsconsumption = new DataSet();

            PageConfiguration PageConfiguration = _commonService.GetPageConfiguration(obj.ENTITYID);

            if (obj.BTNSAVE == "SAVE")
            {
                SandWeight = Convert.ToDouble(obj.SANDWEIGHT);
                ActualSandConsumption = SandWeight;
            }
            else
            {
                SandWeight = Convert.ToDouble(obj.SANDWEIGHT);
                
                if (PageConfiguration.SandProductionModule)
                {
                    ActualSandConsumption = SandWeight;
                }
                else
                {
                    ActualSandConsumption = SandWeight - Convert.ToDouble(obj.LBLSANDWEIGHTPREV);
                }
            }
            List<double> QtyList = new List<double>();
            QtyList.Add(SandWeight);
            QtyList.Add(ActualSandConsumption);

            // The list order is fixed: index 0 is the sand weight and index 1 the actual
            // consumption, which is how CheckConsumptionDoWork reads them.
            dsconsumption = await CheckConsumptionDoWork(QtyList, obj);
            return dsconsumption;
        }
        /// <summary>
        /// Fills Consumption and ConsumedQty for each DTMOLDCONSUMPTION row, allocates batches when
        /// inward stock is batch-wise, and tests stock. PerCavity and PerMold rows scale with the
        /// mold quantity; other rows are percentages of sand weight or net weight. Rows with
        /// NewOrReturn false add to the returned sand. In mapping mode, rows sharing their first
        /// three columns are merged. Returns ACTUALMOLDCONSUMPTIONFORSAVE, MOLDCONSUMPTION and
        /// KEYVALUE, and also keeps copies of the first two on the context.
        /// </summary>
        private async Task<DataSet> CheckConsumptionDoWork(List<double> QtyList,MoldingEntryContext obj)
        {
            List<double> SandWeight = QtyList;

            DataSet dsBatchQty = new DataSet();
            DataSet ds = new DataSet();
            ApplicationConfiguration applicationConfiguration = _commonService.GetAppConfiguration();
            double sandWeight = SandWeight[0];
            double ActualConsumptionQty = SandWeight[1];
            // dt is the context's own table, so the added columns and computed values change the
            // caller's DTMOLDCONSUMPTION as well. The table must hold at least one row, since
            // Mapping is read from row 0.
            DataTable dt = obj.DTMOLDCONSUMPTION;
            bool result = true;
            double SandWtUsage = 0;
            double ActSandWtUsage = 0;
            double ReturnSandWt = 0;
            double NewSand = 0;
            bool Ismapping = false;
            DataTable dtFinal = new DataTable();
            // Missing columns are added as text, and the computed values are stored as formatted
            // strings with three decimals.
            if (!dt.Columns.Contains("ConsumedQty"))
                dt.Columns.Add("ConsumedQty");
            if (!dt.Columns.Contains("Consumption"))
                dt.Columns.Add("Consumption");
            if (!dt.Columns.Contains("BatchDetails"))
                dt.Columns.Add("BatchDetails");

            // The Mapping flag is read from the first row and governs every row, including the
            // merge and batch steps after the loop.
            Ismapping = Convert.ToBoolean(dt.Rows[0]["Mapping"].ToString());
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (Convert.ToBoolean(dt.Rows[i]["PerCavity"]))
                {
                    // For example, Qty 0.5 with MOLDQTY 10 and CAVITY 4 gives "20.000".
                    // ConsumedQty is left alone while BOQINSERTOREDIT is set, so an edit keeps the
                    // figure already on the row.
                    dt.Rows[i]["Consumption"] = (Convert.ToDouble(dt.Rows[i]["Qty"]) * Convert.ToDouble((obj.MOLDQTY).ToString()) * obj.CAVITY).ToString("f3");
                    if ((!obj.BOQINSERTOREDIT))
                        dt.Rows[i]["ConsumedQty"] = (Convert.ToDouble(dt.Rows[i]["Qty"]) * Convert.ToDouble((obj.MOLDQTY).ToString()) * obj.CAVITY).ToString("f3");
                }
                else if (Convert.ToBoolean(dt.Rows[i]["PerMold"]))
                {
                    // Per-mold rows ignore cavity: Qty 2 with MOLDQTY 10 gives "20.000".
                    dt.Rows[i]["Consumption"] = (Convert.ToDouble(dt.Rows[i]["Qty"]) * Convert.ToDouble((obj.MOLDQTY).ToString())).ToString("f3");
                    if ((!obj.BOQINSERTOREDIT))
                        dt.Rows[i]["ConsumedQty"] = (Convert.ToDouble(dt.Rows[i]["Qty"]) * Convert.ToDouble((obj.MOLDQTY).ToString())).ToString("f3");
                }
                else
                {
                    if (Ismapping)
                    {
                        // Mapping with a weight or volume basis takes two percentage steps:
                        // UsagePer percent of the sand weight, then Qty percent of that share.
                        // Sand 1000 with UsagePer 60 gives 600, and Qty 5 then gives "30.000".
                        // ConsumedQty does the same with the actual consumption in place of the
                        // sand weight.
                        if (applicationConfiguration.IsVolumeBasedORWeight)
                        {
                            SandWtUsage = sandWeight * Convert.ToDouble(dt.Rows[i]["UsagePer"]) / 100;
                            ActSandWtUsage = (ActualConsumptionQty * Convert.ToDouble(dt.Rows[i]["UsagePer"]) / 100);
                            dt.Rows[i]["Consumption"] = (Convert.ToDouble(dt.Rows[i]["Qty"]) * SandWtUsage / 100).ToString("f3");
                            if ((!obj.BOQINSERTOREDIT))
                                dt.Rows[i]["ConsumedQty"] = (Convert.ToDouble(dt.Rows[i]["Qty"]) * ActSandWtUsage / 100).ToString("f3");
                        }
                        else
                        {
                            // On a net-weight basis the percentage applies to TOTALNETWT in both
                            // columns; Qty 3 of 400 gives "12.000".
                            dt.Rows[i]["Consumption"] = (Convert.ToDouble(dt.Rows[i]["Qty"]) * obj.TOTALNETWT / 100).ToString("f3");
                            if ((!obj.BOQINSERTOREDIT))
                                dt.Rows[i]["ConsumedQty"] = (Convert.ToDouble(dt.Rows[i]["Qty"]) * obj.TOTALNETWT / 100).ToString("f3");
                        }
                    }
                    else
                    {
                        if (applicationConfiguration.IsVolumeBasedORWeight)
                        {

                            // Without mapping, Qty is a percentage of the sand weight itself: Qty
                            // 40 of 1000 gives "400.000". ConsumedQty takes the same percentage of
                            // the actual consumption.
                            dt.Rows[i]["Consumption"] = (Convert.ToDouble(dt.Rows[i]["Qty"]) * sandWeight / 100).ToString("f3");
                            if ((!obj.BOQINSERTOREDIT))
                                dt.Rows[i]["ConsumedQty"] = (Convert.ToDouble(dt.Rows[i]["Qty"]) * ActualConsumptionQty / 100).ToString("f3");
                        }
                        else
                        {
                            dt.Rows[i]["Consumption"] = (Convert.ToDouble(dt.Rows[i]["Qty"]) * obj.TOTALNETWT / 100).ToString("f3");
                            if ((!obj.BOQINSERTOREDIT))
                                dt.Rows[i]["ConsumedQty"] = (Convert.ToDouble(dt.Rows[i]["Qty"]) * obj.TOTALNETWT / 100).ToString("f3");
                        }
                    }
                }


                DataTable dtBatchDetails = new DataTable();
                // Rows with NewOrReturn true go through batch allocation and the stock test; the
                // other rows only add to ReturnSandWt.
                if (Convert.ToBoolean(dt.Rows[i]["NewOrReturn"]))
                {
                    if (applicationConfiguration.IsInwardBatchWise)
                    {
                        if (!Ismapping)
                        {
                            // AssignBatchQty reads the row through DTASSIGN and CURRENTROW, so
                            // both are set just before the call. REASSIGNSTOCK makes it spread the
                            // row's Consumption across the batches.
                            obj.REASSIGNSTOCK = true;
                            obj.CURRENTROW = i;
                            obj.DTASSIGN = dt;

                            dsBatchQty = await AssignBatchQty(obj);

                            if (dsBatchQty.Tables.Contains("BATCHSTOCK") && dsBatchQty.Tables["BATCHSTOCK"] != null && dsBatchQty.Tables["BATCHSTOCK"].Rows.Count > 0)
                            {
                                dtBatchDetails = new DataTable();
                                dtBatchDetails = dsBatchQty.Tables["BATCHSTOCK"].Copy();
                                dtBatchDetails.TableName = "BatchDetails";

                                // The allocated batches are stored on the row as the XML of a
                                // table named BatchDetails, written with DataTable.WriteXml.
                                using (StringWriter sw = new StringWriter())
                                {
                                    dtBatchDetails.WriteXml(sw);
                                    dt.Rows[obj.CURRENTROW]["BatchDetails"] = sw.ToString();
                                }
                            }
                            // DTBATCHWISESTOCK is replaced by the running batch-wise stock only
                            // when that table came back with rows.
                            if (dsBatchQty.Tables.Contains("BATCHWISESTOCK") && dsBatchQty.Tables["BATCHWISESTOCK"] != null && dsBatchQty.Tables["BATCHWISESTOCK"].Rows.Count > 0)
                            {
                                obj.DTBATCHWISESTOCK = dsBatchQty.Tables["BATCHWISESTOCK"];
                            }
                        }
                    }
                    // Without mapping, a row whose Consumption exceeds its Stock turns the overall
                    // status to false. With mapping, the test runs on the merged rows after the
                    // loop.
                    if (!Ismapping && Convert.ToDouble(dt.Rows[i]["Consumption"]) > Convert.ToDouble(dt.Rows[i]["Stock"]))
                        result = false;
                }
                else
                {
                    if (applicationConfiguration.IsVolumeBasedORWeight)
                    {
                        if (Ismapping)
                        {
                            // SandWtUsage holds the value from the most recent mapped percentage
                            // row computed so far, so the returned weight here depends on row
                            // order.
                            ReturnSandWt += Convert.ToDouble(dt.Rows[i]["Qty"]) * SandWtUsage / 100;
                        }
                        else
                        {
                            ReturnSandWt += Convert.ToDouble(dt.Rows[i]["Qty"]) * sandWeight / 100;
                        }
                    }
                    else
                    {
                        ReturnSandWt += Convert.ToDouble(dt.Rows[i]["Qty"]) * obj.TOTALNETWT / 100;
                    }
                }

            }

            // New sand is the sand weight less the returned sand: 1000 with returns of 700 gives
            // 300.
            NewSand = sandWeight - ReturnSandWt;

            if (Ismapping)
            {
                // Merging keeps the first row of each key and adds the Qty and Consumption of
                // later rows into it; Consumption 30 and 20 become 50. dtFinal starts as an empty
                // copy of dt's schema.
                dtFinal = dt.Clone();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    bool isDupe = false;
                    for (int j = 0; j < dtFinal.Rows.Count; j++)
                    {
                        // Check if the Material ID and Category ID and Item ID are the same

                        if (dt.Rows[i][0].ToString() == dtFinal.Rows[j][0].ToString() && dt.Rows[i][1].ToString() == dtFinal.Rows[j][1].ToString() && dt.Rows[i][2].ToString() == dtFinal.Rows[j][2].ToString())
                        {
                            // Add the quantity and consumption of the current row to the existing row
                            dtFinal.Rows[j]["Qty"] = double.Parse(dtFinal.Rows[j]["Qty"].ToString()) + double.Parse(dt.Rows[i]["Qty"].ToString());
                            dtFinal.Rows[j]["Consumption"] = double.Parse(dtFinal.Rows[j]["Consumption"].ToString()) + double.Parse(dt.Rows[i]["Consumption"].ToString());
                            if (!obj.BOQINSERTOREDIT)
                            {
                                dtFinal.Rows[j]["ConsumedQty"] = double.Parse(dtFinal.Rows[j]["ConsumedQty"].ToString()) + double.Parse(dt.Rows[i]["ConsumedQty"].ToString());
                                // The merged ConsumedQty is compared with the Stock of the row
                                // just merged in, not the Stock of the first row.
                                if (Convert.ToBoolean(dtFinal.Rows[j]["NewOrReturn"]))
                                    if (Convert.ToDouble(dtFinal.Rows[j]["ConsumedQty"]) > Convert.ToDouble(dt.Rows[i]["Stock"])) result = false;
                            }
                            isDupe = true;
                            break;
                        }
                    }

                    if (!isDupe)
                    {
                        dtFinal.ImportRow(dt.Rows[i]);
                    }
                }

                // When editing, each merged row takes ConsumedQty and Stock from the
                // ACTUALMOLDCONSUMPTIONFOR SAVE row on the context with the same key, and the
                // stock test is repeated.
                if (obj.BOQINSERTOREDIT)
                {
                    for (int i = 0; i < dtFinal.Rows.Count; i++)
                    {
                        for (int j = 0; j < obj.DTACTUALMOLDCONSUMPTIONFORSAVE.Rows.Count; j++)
                        {

                            // Check if the Material ID and Category ID and Item ID are the same

                            if (dtFinal.Rows[i][0].ToString() == obj.DTACTUALMOLDCONSUMPTIONFORSAVE.Rows[j][0].ToString() && dtFinal.Rows[i][1].ToString() == obj.DTACTUALMOLDCONSUMPTIONFORSAVE.Rows[j][1].ToString() && dtFinal.Rows[i][2].ToString() == obj.DTACTUALMOLDCONSUMPTIONFORSAVE.Rows[j][2].ToString())
                            {
                                // Take the ConsumedQty and Stock of the saved row

                                dtFinal.Rows[i]["ConsumedQty"] = double.Parse(obj.DTACTUALMOLDCONSUMPTIONFORSAVE.Rows[j]["ConsumedQty"].ToString());
                                dtFinal.Rows[i]["Stock"] = double.Parse(obj.DTACTUALMOLDCONSUMPTIONFORSAVE.Rows[j]["Stock"].ToString());
                                if (Convert.ToBoolean(dtFinal.Rows[i]["NewOrReturn"]))
                                    if (Convert.ToDouble(dtFinal.Rows[i]["ConsumedQty"]) > Convert.ToDouble(dtFinal.Rows[i]["Stock"])) result = false;
                            }
                        }
                    }
                }


                for (int i = 0; i < dtFinal.Rows.Count; i++)
                {
                    // The loop stops at the first merged row whose Mapping is false, or at once
                    // when inward stock is not batch-wise.
                    if (!Convert.ToBoolean(dtFinal.Rows[i]["Mapping"]) || !applicationConfiguration.IsInwardBatchWise) break;

                    obj.REASSIGNSTOCK = true;
                    obj.CURRENTROW = i;
                    obj.DTASSIGN = dtFinal;

                    dsBatchQty = await AssignBatchQty(obj);

                    if (dsBatchQty.Tables.Contains("BATCHSTOCK") && dsBatchQty.Tables["BATCHSTOCK"] != null && dsBatchQty.Tables["BATCHSTOCK"].Rows.Count > 0)
                    {
                        DataTable dtBatchDetails = new DataTable();
                        dtBatchDetails = dsBatchQty.Tables["BATCHSTOCK"].Copy();
                        dtBatchDetails.TableName = "BatchDetails";

                        using (StringWriter sw = new StringWriter())
                        {
                            dtBatchDetails.WriteXml(sw);
                            dtFinal.Rows[obj.CURRENTROW]["BatchDetails"] = sw.ToString();
                        }
                    }
                    if (dsBatchQty.Tables.Contains("BATCHWISESTOCK") && dsBatchQty.Tables["BATCHWISESTOCK"] != null && dsBatchQty.Tables["BATCHWISESTOCK"].Rows.Count > 0)
                    {
                        obj.DTBATCHWISESTOCK = dsBatchQty.Tables["BATCHWISESTOCK"];
                    }
                }

            }
            else
                dtFinal = dt;

            // Copies are kept on the context so later calls see them; the DataSet below holds
            // these copies rather than the working tables.
            obj.DTACTUALMOLDCONSUMPTIONFORSAVE = dtFinal.Copy();
            obj.DTMOLDCONSUMPTION = dt.Copy();

            List<object> resultList = new List<object>();
            resultList.Add(result);
            resultList.Add(NewSand);

            bool result1 = (bool)resultList[0];

            // The new sand figure goes to the screen with three decimals, and the stock status
            // then sets the alert and visibility keys.
            obj.DTKEYVALUE = AddKeyValue(obj, "txtNewSandConsumption", "Text", ((double)resultList[1]).ToString("f3"));

            obj.DTKEYVALUE = setVisibility(result1, obj);
            DataRow drr = obj.DTKEYVALUE.NewRow();

            obj.DTACTUALMOLDCONSUMPTIONFORSAVE.TableName = "ACTUALMOLDCONSUMPTIONFORSAVE";
            obj.DTMOLDCONSUMPTION.TableName = "MOLDCONSUMPTION";

            // A DataTable can belong to only one DataSet. DTKEYVALUE stays on the context and goes
            // into this set, so CalculateSandweight takes it from here instead of adding it again.
            ds.Tables.Add(obj.DTACTUALMOLDCONSUMPTIONFORSAVE);
            ds.Tables.Add(obj.DTMOLDCONSUMPTION);
            ds.Tables.Add(obj.DTKEYVALUE);

            return ds;
        }

        // set visibility
        public DataTable setVisibility(bool result, MoldingEntryContext obj)
        {
            // The sand consumption link and the new-sand controls are shown only when the sand
            // production module is off and the entry is not an assembled core. An assembled core
            // hides the alert picture. Controls not named here keep whatever keys they already
            // have. The stock status is applied last.
            PageConfiguration PageConfiguration = _commonService.GetPageConfiguration(obj.ENTITYID);
            if (!PageConfiguration.SandProductionModule && !obj.ISASSEMLEDCORE)
            {
                obj.DTKEYVALUE = AddKeyValue(obj, "lnkSandConsumption","Visible","true");
                obj.DTKEYVALUE = AddKeyValue(obj, "lblNewSand", "Visible", "true");
                obj.DTKEYVALUE = AddKeyValue(obj, "txtNewSandConsumption", "Visible", "true");
            }
            if (obj.ISASSEMLEDCORE)
            {
                obj.DTKEYVALUE = AddKeyValue(obj, "ALertpicBox", "Visible", "false");
            }

            obj.DTKEYVALUE = setMoldConsumptionStatus(result, obj);
            return obj.DTKEYVALUE;
        }
        /// <summary>
        /// Maps the stock result to screen keys: GreenSignal or RedAlert, and StockStatus true or
        /// false. With the sand production module it also sets the sand-weight background. Colours
        /// are sent as text names.
        /// </summary>
        public DataTable setMoldConsumptionStatus(bool result, MoldingEntryContext obj)
        {
            PageConfiguration PageConfiguration = _commonService.GetPageConfiguration(obj.ENTITYID);
            if (result)
            {
                obj.DTKEYVALUE = AddKeyValue(obj, "ALertpicBox", "Image", "GreenSignal");
                obj.DTKEYVALUE = AddKeyValue(obj, "StockStatus", "_MoldingInputParameters", "true");
                if (PageConfiguration.SandProductionModule)
                {
                    obj.DTKEYVALUE = AddKeyValue(obj, "txtSandWeight", "BackColor", "Color.ForestGreen");
                }
            }
            else
            {
                obj.DTKEYVALUE = AddKeyValue(obj, "ALertpicBox", "Image", "RedAlert");
                obj.DTKEYVALUE = AddKeyValue(obj, "StockStatus", "_MoldingInputParameters", "false");
                if (PageConfiguration.SandProductionModule)
                {
                    obj.DTKEYVALUE = AddKeyValue(obj, "txtSandWeight", "BackColor", "Color.Red");
                }
            }
            return obj.DTKEYVALUE;
        }

        /// <summary>
        /// Works out the batch stock for row CURRENTROW of DTASSIGN, taking the item from
        /// purchaseItemId and the quantity from Consumption. An unsaved entry asks CommonService to
        /// allocate. An existing entry loads its saved batch consumption, may merge it into
        /// DTBATCHWISESTOCK, and with REASSIGNSTOCK spreads the quantity over the batches. Returns
        /// a set holding BATCHSTOCK and a copy of BATCHWISESTOCK.
        /// </summary>
        public async Task<DataSet> AssignBatchQty(MoldingEntryContext obj)
        {
            DataSet ds = new DataSet();
            PageConfiguration pageconfiguration = _commonService.GetPageConfiguration(obj.ENTITYID);
            Guid purchaseItemId = Guid.Parse(obj.DTASSIGN.Rows[obj.CURRENTROW]["purchaseItemId"].ToString());
            double batchstock = Convert.ToDouble(obj.DTASSIGN.Rows[obj.CURRENTROW]["Consumption"].ToString());

            DataTable dtBatchStock = new DataTable();

            // With MOLDINGENTRYMASTERID empty, allocation is left to CommonService with fixed
            // extra arguments. FROMPLANTID must convert to an int.
            if (obj.MOLDINGENTRYMASTERID == Guid.Empty)
                dtBatchStock = await _commonService.AssignBatchQtyMold(obj.ENTITYID, purchaseItemId, batchstock, Convert.ToInt32(obj.FROMPLANTID), null, 0, 1, false, null, Guid.Empty, false);
            else
            {
                DataTable dtBatchStockEditData = new DataTable();
                PouringRequestContext CONTEXT = new PouringRequestContext();
                CONTEXT.ReferenceID = obj.MOLDINGENTRYMASTERID;
                CONTEXT.PurchaseItemId = purchaseItemId;
                CONTEXT.PlantId = obj.PLANTID;
                CONTEXT.EntityId = obj.ENTITYID;
                dtBatchStockEditData = await _PouringDataProvider.FetchConsumptionBatchDetailAsync(CONTEXT);

                // Without REASSIGNSTOCK, the saved batch rows are merged into the running
                // DTBATCHWISESTOCK, or become it when none exists. With REASSIGNSTOCK set, only
                // the allocation below changes anything.
                if (!obj.REASSIGNSTOCK)
                { //for merge datatable

                    if (obj.DTBATCHWISESTOCK != null)
                    {
                        if (dtBatchStockEditData != null && dtBatchStockEditData.Rows.Count > 0)
                        {
                            foreach (DataColumn srcCol in dtBatchStockEditData.Columns)
                            {
                                if (obj.DTBATCHWISESTOCK.Columns.Contains(srcCol.ColumnName))
                                {
                                    DataColumn destCol = obj.DTBATCHWISESTOCK.Columns[srcCol.ColumnName];

                                    // Merge needs matching column types, so a shared column of
                                    // another type is rebuilt. Its values go into a temporary
                                    // column of the source type: a Guid by parsing the text, a
                                    // string by ToString, anything else by Convert.ChangeType. The
                                    // old column is then removed and the new one takes its name.
                                    // Null cells stay null.
                                    if (destCol.DataType != srcCol.DataType)
                                    {
                                        destCol.ReadOnly = false;

                                        DataColumn newCol = new DataColumn(srcCol.ColumnName + "_temp", srcCol.DataType);
                                        obj.DTBATCHWISESTOCK.Columns.Add(newCol);

                                        foreach (DataRow row in obj.DTBATCHWISESTOCK.Rows)
                                        {
                                            if (row[destCol] != DBNull.Value)
                                            {
                                                object value = row[destCol];

                                                if (srcCol.DataType == typeof(Guid))
                                                    row[newCol] = Guid.Parse(value.ToString());

                                                else if (srcCol.DataType == typeof(string))
                                                    row[newCol] = value.ToString();
                                                else
                                                    row[newCol] = Convert.ChangeType(value, srcCol.DataType);

                                            }
                                        }

                                        obj.DTBATCHWISESTOCK.Columns.Remove(destCol);
                                        newCol.ColumnName = srcCol.ColumnName;
                                    }
                                }
                            }
                            // With preserveChanges true, existing values in DTBATCHWISESTOCK are
                            // kept where rows match by primary key; without a key the loaded rows
                            // are appended. Columns found only in the loaded table are added.
                            obj.DTBATCHWISESTOCK.Merge(dtBatchStockEditData, true, MissingSchemaAction.Add);
                        }
                    }
                    else if (dtBatchStockEditData != null)
                        obj.DTBATCHWISESTOCK = dtBatchStockEditData;
                }

                // The allocation works on a copy, so the loaded table is not changed.
                // ConsumptionQty is added when missing, and every column is made writable so
                // loaded read-only columns can be filled.
                dtBatchStock = dtBatchStockEditData.Copy();
                double ConsumptionQty = batchstock;
                double Temp = batchstock;
                double TempQty = 0;
                if (dtBatchStock != null && dtBatchStock.Rows.Count > 0)
                {
                    if (!dtBatchStock.Columns.Contains("ConsumptionQty"))
                        dtBatchStock.Columns.Add("ConsumptionQty");

                    foreach (DataColumn dc in dtBatchStock.Columns)
                    {
                        dc.ReadOnly = false;
                    }
                }

                if (obj.REASSIGNSTOCK)
                {
                    if (dtBatchStock != null && dtBatchStock.Rows.Count > 0)
                    {
                        for (int j = 0; j < dtBatchStock.Rows.Count; j++)
                        {
                            // Before allocating, ConsumptionQty is cleared: always on SAVE, and
                            // otherwise when the sand production module is on or ItemInvMethod is
                            // not Yes. On UPDATE, TransactionQty starts at minus the row's
                            // ActualQty, so 12 gives -12, while "0" stays 0.
                            if (obj.BTNSAVE == "SAVE")
                            {
                                dtBatchStock.Rows[j]["ConsumptionQty"] = 0;
                            }
                            else
                            {
                                if (pageconfiguration.SandProductionModule) dtBatchStock.Rows[j]["ConsumptionQty"] = 0;
                                else
                                        if (pageconfiguration.ItemInvMethod != (int)DAL.ItemInvMethodEnum.Yes) dtBatchStock.Rows[j]["ConsumptionQty"] = 0;
                            }
                            if (obj.BTNSAVE == "UPDATE")
                                dtBatchStock.Rows[j]["TransactionQty"] = ((dtBatchStock.Rows[j]["ActualQty"] != null && dtBatchStock.Rows[j]["ActualQty"].ToString() == "0") ? 0 : -Convert.ToDouble(dtBatchStock.Rows[j]["ActualQty"].ToString()));
                        }
                        // Allocation runs in table order. Each batch with a BatchStock value gives
                        // all it holds until the demand is met, and the batch that meets it gives
                        // only the rest and ends the loop. A demand of 50 over batches of 30 and
                        // 40 takes 30, then 20. Each amount taken is added to TransactionQty, so
                        // -12 plus 30 gives 18. Nothing is allocated when the demand is 0 or
                        // below.
                        for (int j = 0; j < dtBatchStock.Rows.Count; j++)
                        {
                            if (dtBatchStock.Rows[j]["BatchStock"].ToString() != "" && ConsumptionQty > 0)
                            {
                                TempQty = Temp;

                                Temp = Temp - Convert.ToDouble(dtBatchStock.Rows[j]["BatchStock"].ToString());
                                if (Temp <= 0)
                                {
                                    if (pageconfiguration.SandProductionModule) dtBatchStock.Rows[j]["ConsumptionQty"] = TempQty.ToString();
                                    else if (pageconfiguration.ItemInvMethod != (int)DAL.ItemInvMethodEnum.Yes)
                                        dtBatchStock.Rows[j]["ConsumptionQty"] = TempQty.ToString();
                                    dtBatchStock.Rows[j]["TransactionQty"] = (Convert.ToDouble(dtBatchStock.Rows[j]["TransactionQty"].ToString()) + TempQty).ToString();
                                    break;
                                }
                                else
                                {
                                    if (pageconfiguration.SandProductionModule) dtBatchStock.Rows[j]["ConsumptionQty"] = dtBatchStock.Rows[j]["BatchStock"].ToString();
                                    else if(pageconfiguration.ItemInvMethod != (int)DAL.ItemInvMethodEnum.Yes)
                                        dtBatchStock.Rows[j]["ConsumptionQty"] = dtBatchStock.Rows[j]["BatchStock"].ToString();
                                    dtBatchStock.Rows[j]["TransactionQty"] = (Convert.ToDouble(dtBatchStock.Rows[j]["TransactionQty"].ToString()) + Convert.ToDouble(dtBatchStock.Rows[j]["BatchStock"].ToString())).ToString();
                                }
                            }
                        }
                    }
                }
            }

            // A missing or empty running table is replaced by a new table with no columns.
            if (obj.DTBATCHWISESTOCK == null || obj.DTBATCHWISESTOCK.Rows.Count == 0)
                obj.DTBATCHWISESTOCK = new DataTable();

            dtBatchStock.TableName = "BATCHSTOCK";
            obj.DTBATCHWISESTOCK.TableName = "BATCHWISESTOCK";

            ds.Tables.Add(dtBatchStock);

            // The set gets a copy because DTBATCHWISESTOCK stays on the context and a DataTable
            // can belong to only one DataSet.
            DataTable dtBatchWiseStockCopy = obj.DTBATCHWISESTOCK.Copy();
            dtBatchWiseStockCopy.TableName = "BATCHWISESTOCK";

            ds.Tables.Add(dtBatchWiseStockCopy);
            return ds;
        }

        /// <summary>
        /// Exposes AssignBatchQty; the caller sets DTASSIGN, CURRENTROW and REASSIGNSTOCK on the
        /// context first.
        /// </summary>
        public async Task<IEnumerable<object>> AssignBatchQtyAsync(MoldingEntryContext obj)
        {
            DataSet ds = new DataSet();

            ds = await AssignBatchQty(obj);

            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Works out the sand weight for the molding grid and, when it can, reruns material
        /// consumption with it. The order is: pattern-master sand weight, an error when MOLDQTY is
        /// blank, the weight and density lookup, total net weight, then a volume formula, a
        /// metal-to-sand ratio or a sum over the consumption rows. Returns the consumption tables
        /// with ERROR and KEYVALUE. An assembled core skips all of this and gets only ERROR and
        /// KEYVALUE.
        /// </summary>
        public async Task<IEnumerable<object>> CalculateSandweight(MoldingEntryContext obj)
        {
            DataSet ds = new DataSet();
            DataTable dtError = new DataTable();
            dtError.TableName = "ERROR";
            dtError.Columns.Add("RESULT");
            dtError.Columns.Add("MESSAGE");

            DataSet dsconsumption = new DataSet();
            DataRow dr;

            if (!obj.ISASSEMLEDCORE)
            {
                if (obj.DTCASTING != null && obj.DTCASTING != null && obj.DTCASTING.Rows.Count > 0)
                {
                    // The first grid row's pattern drives the master lookup, and PATTERNID on the
                    // context is overwritten with it.
                    Guid PatternIdForWeight = Guid.Parse(obj.DTCASTING.Rows[0]["PatternId"].ToString());
                    obj.PATTERNID = PatternIdForWeight;
                    obj.DTKEYVALUE = await FetchSandTypeWeightCommonFunction(obj);
                    if (obj.DTKEYVALUE != null && obj.DTKEYVALUE.Rows.Count > 0)
                    {
                        // AddKeyValue stores keys in upper case, so the filter uses the upper-case
                        // name. It matches the key whatever its TYPE.
                        DataRow[] drarr = obj.DTKEYVALUE.Select("KEY = 'ISSANDWEIGHTAVAILABLEONMASTER'");


                        if (drarr.Length > 0) obj.ISSANDWEIGHTAVAILABLEONMASTER = Boolean.Parse(drarr[0]["VALUE"].ToString());
                    }
                }

                // A blank mold quantity stops here with RESULT -1 and whatever key values exist so
                // far.
                if ((obj.MOLDQTY).ToString() == string.Empty)
                {
                    dr = dtError.NewRow();
                    dr["RESULT"] = -1;
                    dtError.Rows.Add(dr);
                    ds.Tables.Add(dtError);
                    ds.Tables.Add(obj.DTKEYVALUE);

                    var response1 = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
                    return await Task.FromResult(response1);
                }

                DataSet dtCastingCore = await GetCastingCoreDetails(obj);

                DataTable dtWeightDensity = dtCastingCore.Tables[0];
                DataTable dtCoreDetails = dtCastingCore.Tables[1];

                if (dtWeightDensity != null && dtWeightDensity.Rows.Count > 0)
                {
                    // A blank GrossWeight in the first weight row means the pattern has no casting
                    // mapped. Error -2 with its message goes back only when ISFROMADD is set; the
                    // mapping flag false goes back in every case.
                    if (dtWeightDensity.Rows[0]["GrossWeight"].ToString() == string.Empty)
                    {
                        if (obj.ISFROMADD)
                        {
                            dr = dtError.NewRow();
                            dr["RESULT"] = -2;
                            dr["MESSAGE"] = "Casting is not associated with this pattern so sand consumption can not be calculated. Please map casting with this pattern.";
                            dtError.Rows.Add(dr);
                            ds.Tables.Add(dtError);
                        }

                        obj.DTKEYVALUE = AddKeyValue(obj, "IsCastingPatternMappingFound", "_MoldingInputParameters", "false");

                        ds.Tables.Add(obj.DTKEYVALUE);

                        var response1 = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
                        return await Task.FromResult(response1);
                    }
                }

                double TotalNetWeight = 0;
                if (dtWeightDensity != null && dtWeightDensity.Rows.Count > 0)
                {
                    for (int i = 0; i < dtWeightDensity.Rows.Count; i++)
                    {
                        if (dtWeightDensity.Rows[i]["NetWt"] != null && dtWeightDensity.Rows[i]["NetWt"].ToString() != string.Empty)
                        {
                            // For example, NetWt 2.5 with Qty 2 and NetWt 4 with Qty 1 give 9;
                            // with MOLDQTY 10, TotalNetWt becomes 90.
                            TotalNetWeight += Convert.ToDouble(dtWeightDensity.Rows[i]["NetWt"]) * Convert.ToDouble(dtWeightDensity.Rows[i]["Qty"]); // SUM(NetWt * Qty)
                        }
                    }
                    TotalNetWeight = TotalNetWeight * Convert.ToDouble((obj.MOLDQTY).ToString());
                    obj.DTKEYVALUE = AddKeyValue(obj, "TotalNetWt", "_MoldingInputParameters", TotalNetWeight.ToString());
                }

                // Without a master sand weight, the weight is calculated below. With one, the
                // consumption rerun uses the SANDWEIGHT already on the context.
                if (!obj.ISSANDWEIGHTAVAILABLEONMASTER)
                {
                    double CastingVolume = 0;
                    double CastingWeight = 0;
                    double CoreVolume = 0;
                    double BoxVolume = 0;
                    int MoldBoxOrMetalSandRatio = 0;
                    double SandDensity = 0;
                    if ((obj.LBLSANDDENSITY).ToString() != string.Empty)
                        SandDensity = Convert.ToDouble(obj.LBLSANDDENSITY);
                    ApplicationConfiguration applicationConfiguration = _commonService.GetAppConfiguration();
                    PageConfiguration PageConfiguration = _commonService.GetPageConfiguration(obj.ENTITYID);
                    if (applicationConfiguration.IsVolumeBasedORWeight)
                    {
                        if (dtWeightDensity != null && dtWeightDensity.Rows.Count > 0)
                        {
                            for (int i = 0; i < dtWeightDensity.Rows.Count; i++)
                            {
                                if (dtWeightDensity.Rows[i]["GrossWeight"] != null && dtWeightDensity.Rows[i]["GrossWeight"].ToString() != string.Empty)
                                {
                                    // Volume is weight × 1000 ÷ density; gross weight 7.8 with
                                    // density 7.8 gives 1000. A blank or "0" density adds no
                                    // volume, but the weight still counts towards CastingWeight.
                                    if (dtWeightDensity.Rows[i]["Density"] != null && dtWeightDensity.Rows[i]["Density"].ToString() != string.Empty && dtWeightDensity.Rows[i]["Density"].ToString() != "0")
                                        CastingVolume = CastingVolume + Convert.ToDouble(Convert.ToDouble(dtWeightDensity.Rows[i]["GrossWeight"]) * 1000 / Convert.ToDouble(dtWeightDensity.Rows[i]["Density"]));
                                    CastingWeight = CastingWeight + Convert.ToDouble(dtWeightDensity.Rows[i]["GrossWeight"]);
                                }
                            }
                        }
                        if (dtCoreDetails != null && dtCoreDetails.Rows.Count > 0)
                        {
                            for (int i = 0; i < dtCoreDetails.Rows.Count; i++)
                            {
                                if (dtCoreDetails.Rows[i]["GrossWeight"] != null && dtCoreDetails.Rows[i]["GrossWeight"].ToString() != string.Empty)
                                {
                                    // Core volume also multiplies by the core Qty, and cores with
                                    // a blank or "0" density add nothing.
                                    if (dtCoreDetails.Rows[i]["Density"] != null && dtCoreDetails.Rows[i]["Density"].ToString() != string.Empty && dtCoreDetails.Rows[i]["Density"].ToString() != "0")
                                        CoreVolume = CoreVolume + Convert.ToDouble(Convert.ToDouble(dtCoreDetails.Rows[i]["GrossWeight"]) * Convert.ToDouble(dtCoreDetails.Rows[i]["Qty"]) * 1000 / Convert.ToDouble(dtCoreDetails.Rows[i]["Density"]));
                                }
                            }
                        }
                        int Moldqty = Convert.ToInt32((obj.MOLDQTY).ToString());
                        
                        string _strSandWeight = "";
                        string _strSandWeightBackColor = "";
                        // With a mold box chosen, the sand weight is the box volume less the
                        // casting and core volumes, times the sand density, floored.
                        if ((obj.MOLDBOXID).ToString() != "" && Guid.Parse(obj.MOLDBOXID.ToString()) != Guid.Empty)
                        {
                            DataTable dtBoxVolume = await objMoldingEntryRepository.FetchMoldboxVolumeAsync(obj);
                            if (dtBoxVolume.Rows[0]["BoxVolume"] != null && dtBoxVolume.Rows[0]["BoxVolume"].ToString() != string.Empty && SandDensity != 0)
                            {
                                BoxVolume = Convert.ToDouble(dtBoxVolume.Rows[0]["BoxVolume"]) / 1000;
                                // For example, BoxVolume 60000 becomes 60. With casting volume 10,
                                // core volume 5, SandDensity 1600 and 4 molds, (60 − 10 − 5) ×
                                // 1600 ÷ 1000 × 4 gives 288, stored as "288.000".
                                _strSandWeight = Math.Floor((BoxVolume - CastingVolume - CoreVolume) * SandDensity / 1000 * Moldqty).ToString("f3");
                                obj.DTKEYVALUE = AddKeyValue(obj, "txtSandWeight", "Text", _strSandWeight);
                                // A box-based weight above CastingWeight × MetalToSandRatio ×
                                // molds turns the text box red.
                                if (Convert.ToDouble(_strSandWeight) > CastingWeight * PageConfiguration.MetalToSandRatio * Moldqty)
                                {
                                    obj.DTKEYVALUE = AddKeyValue(obj, "txtSandWeight", "BackColor", "Color.Red");
                                }
                                MoldBoxOrMetalSandRatio = 1;
                            }
                            else
                            {
                                // A missing box volume or zero sand density leaves the sand weight
                                // empty, so no consumption rerun follows.
                                MoldBoxOrMetalSandRatio = 2;
                                _strSandWeightBackColor = "";
                                obj.DTKEYVALUE = AddKeyValue(obj, "txtSandWeight", "BackColor", "Color.Empty");
                            }
                        }
                        else
                        {
                            MoldBoxOrMetalSandRatio = 2;
                            // Without a mold box, the ratio alone sets the weight: casting weight
                            // 12, ratio 5 and 4 molds give 240.
                            _strSandWeight = Math.Floor(CastingWeight * PageConfiguration.MetalToSandRatio * Moldqty).ToString("f3");

                            obj.DTKEYVALUE = AddKeyValue(obj, "txtSandWeight", "Text", _strSandWeight);
                            obj.DTKEYVALUE = AddKeyValue(obj, "txtSandWeight", "BackColor", "Color.Empty");
                        }
                        if (_strSandWeight != string.Empty && obj.DTMOLDCONSUMPTION != null && obj.DTMOLDCONSUMPTION.Rows.Count > 0)
                        {
                            // The calculated weight becomes SANDWEIGHT before the rerun, and the
                            // rerun's KEYVALUE table replaces the current one.
                            obj.SANDWEIGHT = double.Parse(_strSandWeight);
                            dsconsumption = await MoldingMaterialConsumption(obj);
                            if (dsconsumption != null && dsconsumption.Tables.Count > 0 && dsconsumption.Tables.Contains("KEYVALUE"))
                            {
                                obj.DTKEYVALUE = dsconsumption.Tables["KEYVALUE"];
                            }
                        }

                        // POPUP keys carry the inputs of the calculation for display next to the
                        // result.
                        obj.DTKEYVALUE = AddKeyValue(obj, "CastingVolume", "POPUP", CastingVolume.ToString());
                        obj.DTKEYVALUE = AddKeyValue(obj, "CastingWeight", "POPUP", CastingWeight.ToString());
                        obj.DTKEYVALUE = AddKeyValue(obj, "SandDensity", "POPUP", SandDensity.ToString());
                        obj.DTKEYVALUE = AddKeyValue(obj, "BoxVolume", "POPUP", BoxVolume.ToString());
                        obj.DTKEYVALUE = AddKeyValue(obj, "CoreVolume", "POPUP", CoreVolume.ToString());
                        obj.DTKEYVALUE = AddKeyValue(obj, "Moldqty", "POPUP", Moldqty.ToString());
                        obj.DTKEYVALUE = AddKeyValue(obj, "MoldBoxOrMetalSandRatio", "POPUP", MoldBoxOrMetalSandRatio.ToString());
                    }
                    else
                    {
                        // On a net-weight basis, the sand weight is a sum over consumption rows
                        // that have a Qty and are not excluded. Percentage rows give Qty % of the
                        // total net weight, per-cavity rows Qty × molds × cavity, and per-mold
                        // rows Qty × molds. Qty 50 with net weight 90 gives 45.
                        double SandWeightTemp = 0;
                        if (obj.DTMOLDCONSUMPTION != null && obj.DTMOLDCONSUMPTION.Rows.Count > 0)
                        {
                            for (int i = 0; i < obj.DTMOLDCONSUMPTION.Rows.Count; i++)
                            {
                                if (obj.DTMOLDCONSUMPTION.Rows[i]["Qty"].ToString() != string.Empty)
                                {
                                    if (!Convert.ToBoolean(obj.DTMOLDCONSUMPTION.Rows[i]["Exclude"]))
                                    {
                                        if (!Convert.ToBoolean(obj.DTMOLDCONSUMPTION.Rows[i]["PerCavity"]) && !Convert.ToBoolean(obj.DTMOLDCONSUMPTION.Rows[i]["PerMold"]))
                                            SandWeightTemp = SandWeightTemp + (Convert.ToDouble(obj.DTMOLDCONSUMPTION.Rows[i]["Qty"]) * TotalNetWeight / 100);
                                        else
                                        if (Convert.ToBoolean(obj.DTMOLDCONSUMPTION.Rows[i]["PerCavity"]))
                                            SandWeightTemp = SandWeightTemp + (Convert.ToDouble(obj.DTMOLDCONSUMPTION.Rows[i]["Qty"]) * Convert.ToDouble(obj.MOLDQTY) * Convert.ToDouble(obj.CAVITY));
                                        else if (Convert.ToBoolean(obj.DTMOLDCONSUMPTION.Rows[i]["PerMold"]))
                                            SandWeightTemp = SandWeightTemp + (Convert.ToDouble(obj.DTMOLDCONSUMPTION.Rows[i]["Qty"]) * Convert.ToDouble((obj.MOLDQTY).ToString()));
                                    }
                                }
                            }
                        }
                        string SANDWEIGHT = "";
                        SANDWEIGHT = Math.Floor(SandWeightTemp).ToString("f3");
                        obj.DTKEYVALUE = AddKeyValue(obj, "txtSandWeight", "Text", SANDWEIGHT);
                        // The rerun here uses the SANDWEIGHT already on the context; the sum
                        // worked out above goes only to the text-box key.
                        if (obj.SANDWEIGHT.ToString() != string.Empty && obj.DTMOLDCONSUMPTION != null && obj.DTMOLDCONSUMPTION.Rows.Count > 0)
                        {
                            dsconsumption = await MoldingMaterialConsumption(obj);
                        }

                    }
                }
                else
                {
                    if (obj.SANDWEIGHT.ToString() != string.Empty && obj.DTMOLDCONSUMPTION != null && obj.DTMOLDCONSUMPTION.Rows.Count > 0)
                    {
                        dsconsumption = await MoldingMaterialConsumption(obj);
                    }
                    if (!string.IsNullOrEmpty((obj.MOLDQTY).ToString()))
                    {
                        int Moldqty = Convert.ToInt32((obj.MOLDQTY).ToString());

                    }

                }
            }
            // dsconsumption is an empty set unless a rerun happened. ERROR is always added, and
            // KEYVALUE only when the rerun did not already include it.
            ds = dsconsumption;
            ds.Tables.Add(dtError);
            if (!ds.Tables.Contains("KEYVALUE"))
            {
                if (obj.DTKEYVALUE == null) obj.DTKEYVALUE = new DataTable();
                obj.DTKEYVALUE.TableName = "KEYVALUE";
                ds.Tables.Add(obj.DTKEYVALUE);
            }

            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }

        public async Task<DataTable> SetCoreVisibilityAll(MoldingEntryContext obj)
        {
            // Both controls take RESULT as text, "True" or "False".
            obj.DTKEYVALUE = AddKeyValue(obj, "lnkCoreStockAll", "Visible", obj.RESULT.ToString());
            obj.DTKEYVALUE = AddKeyValue(obj, "ALertpicBoxCoreAll", "Visible", obj.RESULT.ToString());
            return obj.DTKEYVALUE;
        }

        public async Task<DataTable> setCoreConsumptionStatusAll(MoldingEntryContext obj)
        {
            // The alert picture and CoreStockStatusAll follow RESULT, which the caller sets first.
            if (obj.RESULT)
            {
                obj.DTKEYVALUE = AddKeyValue(obj, "ALertpicBoxCoreAll", "Image", "GreenSignal");
                obj.DTKEYVALUE = AddKeyValue(obj, "CoreStockStatusAll", "_MoldingInputParameters", obj.RESULT.ToString());
            }
            else
            {
                obj.DTKEYVALUE = AddKeyValue(obj, "ALertpicBoxCoreAll", "Image", "RedAlert");
                obj.DTKEYVALUE = AddKeyValue(obj, "CoreStockStatusAll", "_MoldingInputParameters", obj.RESULT.ToString());
            }
            return obj.DTKEYVALUE;
        }
        
        /// <summary>
        /// Works out core consumption from good castings. For each casting, core rows with the same
        /// CastingID get Qty × good quantity ÷ cores per casting, cut to two decimals. Rows are
        /// then collapsed to one per CoreBoxID, summing and rounding up when a box appears more
        /// than once, and compared with Stock. Returns CoreDetails and KEYVALUE and sets the core
        /// alert keys.
        /// </summary>
        private async Task<DataSet> CoreitemConsumption(DataTable DtTmpCore, DataTable dtStoreCasting, MoldingEntryContext obj)
        {
            DataSet ds = new DataSet();

            int ProductionQty = 0;
            int OkQtyprev = 0;
            int ActualProductionQtyForCore = 0;
            bool result = true;
            if (!DtTmpCore.Columns.Contains("CoreConsumption"))
                DtTmpCore.Columns.Add("CoreConsumption");

            if (!DtTmpCore.Columns.Contains("CoreConsumedQty"))
                DtTmpCore.Columns.Add("CoreConsumedQty");

            if (!DtTmpCore.Columns.Contains("CastingID"))
                DtTmpCore.Columns.Add("CastingID");

            for (int i = 0; i < dtStoreCasting.Rows.Count; i++)
            {
                ProductionQty = Convert.ToInt32(dtStoreCasting.Rows[i]["OkQnty"]);


                for (int j = 0; j < DtTmpCore.Rows.Count; j++)
                {
                    if (dtStoreCasting.Rows[i]["CastingID"].ToString() == DtTmpCore.Rows[j]["CastingID"].ToString())
                    {
                        ActualProductionQtyForCore = ProductionQty;
                        // For example, Qty 2, OkQnty 25 and CoreperCasting 3 give 16.666…, which
                        // is cut to 16.66 by flooring after multiplying by 100.
                        var Consm = Convert.ToDouble(DtTmpCore.Rows[j]["Qty"]) * ActualProductionQtyForCore / Convert.ToDouble((DtTmpCore.Rows[j]["CoreperCasting"]));

                        Consm = (Math.Floor(Consm * 100)) / 100;
                        DtTmpCore.Rows[j]["CoreConsumption"] = Consm.ToString();

                        // CoreConsumedQty is filled only for rows without a saved
                        // MoldingEntryMasterId (blank or the empty guid), or when the column is
                        // absent. An edit therefore keeps its saved figure.
                        if ((!DtTmpCore.Columns.Contains("MoldingEntryMasterId")) || ((((string.IsNullOrEmpty(Convert.ToString(DtTmpCore.Rows[j]["MoldingEntryMasterId"]))) || (Guid.Parse(Convert.ToString(DtTmpCore.Rows[j]["MoldingEntryMasterId"]))) == Guid.Empty))))
                            DtTmpCore.Rows[j]["CoreConsumedQty"] = Consm.ToString();
                    }

                }
            }
            List<int> QtyList = new List<int>();
            QtyList.Add(ProductionQty);
            QtyList.Add(ActualProductionQtyForCore);

            DataTable dtCore = DtTmpCore.Copy();
            DataTable dtTempCore = new DataTable();
            if (dtCore != null && dtCore.Rows.Count > 0)
            {
                dtTempCore = dtCore.Clone();
                List<string> lstCoreid = new List<string>();
                int rowAdd = 0;
                for (int row = 0; row < dtCore.Rows.Count; row++)
                {

                    string sCoreBoxName = dtCore.Rows[row]["CoreBoxName"].ToString();
                    string corbxid = dtCore.Rows[row]["CoreBoxID"].ToString();
                    string sQty = dtCore.Rows[row]["Qty"].ToString();
                    string sCoreperCasting = dtCore.Rows[row]["CoreperCasting"].ToString();
                    string sViewQty = dtCore.Rows[row]["ViewQty"].ToString();
                    string sstok = dtCore.Rows[row]["Stock"].ToString();
                    string sCoreConsumption = dtCore.Rows[row]["CoreConsumption"].ToString();
                    string sCoreConsumedQty = dtCore.Rows[row]["CoreConsumedQty"].ToString();
                    // lstCoreid keeps the first row of each core box in the output; later rows for
                    // the same box only feed the sums.
                    if (!lstCoreid.Contains(corbxid))
                    {
                        lstCoreid.Add(corbxid);
                        dtTempCore.Rows.Add();
                        dtTempCore.Rows[rowAdd]["CoreBoxName"] = sCoreBoxName;
                        dtTempCore.Rows[rowAdd]["CoreBoxID"] = corbxid;
                        dtTempCore.Rows[rowAdd]["Qty"] = sQty;
                        dtTempCore.Rows[rowAdd]["CoreperCasting"] = sCoreperCasting;
                        dtTempCore.Rows[rowAdd]["ViewQty"] = sViewQty;
                        dtTempCore.Rows[rowAdd]["Stock"] = sstok;
                        dtTempCore.Rows[rowAdd]["CoreConsumption"] = sCoreConsumption;
                        dtTempCore.Rows[rowAdd]["CoreConsumedQty"] = sCoreConsumedQty;
                        DataRow[] results = dtCore.Select("CoreBoxID = '" + corbxid + "'");
                        // For a repeated core box, consumption is summed across its rows with each
                        // step cut to two decimals, then rounded up: 16.66 and 8.33 give 24.99,
                        // stored as 25. CoreConsumedQty gets the same treatment only on SAVE. A
                        // box with a single row keeps its two-decimal value.
                        if (results.Count() > 1)
                        {
                            double FirstStock = 0;
                            double CunsmFirstStock = 0;
                            for (int rowUndr = 0; rowUndr < dtCore.Rows.Count; rowUndr++)
                            {
                                string corbxidUndr = dtCore.Rows[rowUndr]["CoreBoxID"].ToString();
                                double QtyUndr = Convert.ToDouble(dtCore.Rows[rowUndr]["CoreConsumption"].ToString() == "" ? "0" : dtCore.Rows[rowUndr]["CoreConsumption"].ToString());
                                double CunspQtyUndr = Convert.ToDouble(dtCore.Rows[rowUndr]["CoreConsumedQty"].ToString() == "" ? "0" : dtCore.Rows[rowUndr]["CoreConsumedQty"].ToString());
                                if (corbxidUndr == corbxid)
                                {
                                    FirstStock = Math.Floor((FirstStock + QtyUndr) * 100) / 100;
                                    CunsmFirstStock = Math.Floor((CunsmFirstStock + CunspQtyUndr) * 100) / 100;
                                }
                            }
                            dtTempCore.Rows[rowAdd]["CoreConsumption"] = Math.Ceiling(FirstStock);
                            if (obj.BTNSAVE == "SAVE")
                                dtTempCore.Rows[rowAdd]["CoreConsumedQty"] = Math.Ceiling(CunsmFirstStock);
                        }
                        rowAdd = rowAdd + 1;
                    }
                }
            }
            else
            {
                // With no cores, the output table still gets its columns, so the table returned
                // always has the same shape.
                dtTempCore.Columns.Add("CoreBoxName");
                dtTempCore.Columns.Add("CoreBoxID");
                dtTempCore.Columns.Add("Qty");
                dtTempCore.Columns.Add("CoreperCasting");
                dtTempCore.Columns.Add("ViewQty");
                dtTempCore.Columns.Add("Stock");
                dtTempCore.Columns.Add("CoreConsumption");
                dtTempCore.Columns.Add("CoreConsumedQty");
            }
            DtTmpCore = dtTempCore.Copy();
            

            for (int j = 0; j < DtTmpCore.Rows.Count; j++)
            {
                // Any core box whose consumption exceeds its Stock turns the status red.
                if (Convert.ToDouble(DtTmpCore.Rows[j]["CoreConsumption"]) > Convert.ToDouble(DtTmpCore.Rows[j]["Stock"]))
                    result = false;
            }

            // With core rows, the controls are shown and the status is applied; with none they are
            // hidden. RESULT on the context ends holding the stock outcome or false.
            if (DtTmpCore != null && DtTmpCore.Rows.Count > 0)
            {
                obj.RESULT = true;
                obj.DTKEYVALUE = await SetCoreVisibilityAll(obj);
                obj.RESULT = result;
                obj.DTKEYVALUE = await setCoreConsumptionStatusAll(obj);
            }
            else
            {
                obj.RESULT = false;
                obj.DTKEYVALUE = await SetCoreVisibilityAll(obj);
            }

            obj.DTKEYVALUE.TableName = "KEYVALUE";
            dtTempCore.TableName = "CoreDetails";

            ds.Tables.Add(dtTempCore);
            ds.Tables.Add(obj.DTKEYVALUE);


            return ds;
        }

        /// <summary>
        /// Builds the good-quantity-per-casting table and the core rows for the selected tab, then
        /// passes them to CoreitemConsumption. It returns null when the page's CoreConsumption flag
        /// is set. A blank or zero quantity, or an empty grid, only hides the core controls and
        /// sets dtCoreAll to null.
        /// </summary>
        public async Task<IEnumerable<object>> ManageCoreConsumption(MoldingEntryContext obj)
        {
            DataSet ds = new DataSet();
            PageConfiguration PageConfiguration = _commonService.GetPageConfiguration(obj.ENTITYID);
            if (PageConfiguration.CoreConsumption)
                return null;

            if (obj.SELECTEDTAB == "Molding")
            {
                if (String.IsNullOrEmpty(obj.OKQTY.ToString()) || (Convert.ToDecimal(Convert.ToString(obj.OKQTY.ToString())) == 0) || (obj.DTCASTING == null || obj.DTCASTING.Rows.Count == 0))
                {
                    obj.RESULT = false;
                    obj.DTKEYVALUE = await SetCoreVisibilityAll(obj);                    
                    obj.DTKEYVALUE = AddKeyValue(obj, "dtCoreAll", "_MoldingInputParameters", null);
                    obj.DTKEYVALUE.TableName = "KEYVALUE";
                    ds.Tables.Add(obj.DTKEYVALUE);

                    var response1 = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
                    return await Task.FromResult(response1);
                }
            }
            if (obj.SELECTEDTAB == "Assembled Core")
            {
                // The Assembled Core tab tests ASSEMBLEDQTY here, while the per-casting quantities
                // further down are built from OKQTY.
                if (String.IsNullOrEmpty(obj.ASSEMBLEDQTY.ToString()) || (Convert.ToDecimal(Convert.ToString(obj.ASSEMBLEDQTY.ToString())) == 0) || (obj.DTCASTING == null || obj.DTCASTING.Rows.Count == 0))
                {
                    obj.RESULT = false;
                    obj.DTKEYVALUE = await SetCoreVisibilityAll(obj);                    
                    obj.DTKEYVALUE = AddKeyValue(obj, "dtCoreAll", "_MoldingInputParameters", null);
                    obj.DTKEYVALUE.TableName = "KEYVALUE";
                    ds.Tables.Add(obj.DTKEYVALUE);

                    var response1 = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
                    return await Task.FromResult(response1);
                }
            }
            string CastingId = string.Empty;
            string MyPatternId = string.Empty;
            // OKQTY must convert to a decimal for either tab.
            decimal TtlPourdQty = Convert.ToDecimal((obj.OKQTY).ToString());

            DataTable dtCastingmold = new DataTable();

            if (obj.DTCASTING != null && obj.DTCASTING.Rows.Count > 0)
            {
                // dtCastingmold is the context's own grid, so AcceptChanges commits the row states
                // of the caller's table.
                dtCastingmold = obj.DTCASTING;
                dtCastingmold.AcceptChanges();
            }
            DataTable dtCasting = new DataTable();
            dtCasting.Columns.Add("CastingID");
            dtCasting.Columns.Add("OkQnty");

            int PatternType = 0;
            PouringRequestContext context = new PouringRequestContext();
            // The pattern type is taken from the first grid row's PatternId; every branch below
            // queries with that same context.
            context.PatternId = Guid.Parse(Convert.ToString(dtCastingmold.Rows[0]["PatternId"]));
            if (!obj.ISASSEMLEDCORE)
            {
                if ((Guid.TryParse(Convert.ToString(obj.PATTERNID), out _)) && ((Guid.Parse(Convert.ToString(obj.PATTERNID)) != Guid.Empty)))
                    PatternType = await _PouringDataProvider.CheckPatternIsLooseOrNotAsync(context);
                else PatternType = await _PouringDataProvider.CheckPatternIsLooseOrNotAsync(context);
            }
            else
            {
                if ((Guid.TryParse(Convert.ToString(obj.ASSEMLEDPATTERNID), out _)) && ((Guid.Parse(Convert.ToString(obj.ASSEMLEDPATTERNID)) != Guid.Empty)))
                    PatternType = await _PouringDataProvider.CheckPatternIsLooseOrNotAsync(context);
                else PatternType = await _PouringDataProvider.CheckPatternIsLooseOrNotAsync(context);
            }

            // For a loose pattern, each id in the first row's MultiCastingID gets good quantity ×
            // that row's Qty. OKQTY 10 with Qty 2 and ids A and B gives two rows of 20. The id
            // filter grows as ",'A','B'", starting with a comma.
            if (PatternType == (int)DAL.PatternType.Loose)
            {
                string MultiCastingID = Convert.ToString(dtCastingmold.Rows[0]["MultiCastingID"]);
                decimal TmpCast = Convert.ToDecimal(Convert.ToString(dtCastingmold.Rows[0]["Qty"]));
                if (!string.IsNullOrEmpty(MultiCastingID))
                {
                    string[] strary_CastingId = MultiCastingID.Split(',');
                    foreach (string item in strary_CastingId)
                    {
                        if (!string.IsNullOrEmpty(item))
                        {
                            Guid itemCastingId = Guid.Parse(item);
                            CastingId = CastingId + ",'" + itemCastingId.ToString() + "'";
                            DataRow dr = dtCasting.NewRow();
                            dr["CastingID"] = itemCastingId;
                            dr["OkQnty"] = TtlPourdQty * Convert.ToDecimal(TmpCast);
                            dtCasting.Rows.Add(dr);

                        }
                    }
                }
                MyPatternId = ",'" + context.PatternId.ToString() + "'";
            }
            else if (PatternType == (int)DAL.PatternType.Mounted || PatternType == (int)DAL.PatternType.Assembled)
            {
                bool IsEnter = false;
                for (int i = 0; i < dtCastingmold.Rows.Count; i++)
                {
                    // On the Assembled Core tab, every pass reads the first grid row's
                    // MultiCastingID and Qty.
                    if (obj.SELECTEDTAB == "Assembled Core")
                    {
                        string MultiCastingID = Convert.ToString(dtCastingmold.Rows[0]["MultiCastingID"]);

                        decimal TmpCast = Convert.ToDecimal(Convert.ToString(dtCastingmold.Rows[0]["Qty"]));

                        if (!string.IsNullOrEmpty(MultiCastingID))
                        {
                            string[] strary_CastingId = MultiCastingID.Split(',');
                            foreach (string item in strary_CastingId)
                            {
                                if (!string.IsNullOrEmpty(item))
                                {
                                    Guid itemCastingId = Guid.Parse(item);
                                    CastingId = CastingId + ",'" + itemCastingId.ToString() + "'";
                                    DataRow dr = dtCasting.NewRow();
                                    dr["CastingID"] = itemCastingId;
                                    dr["OkQnty"] = TtlPourdQty * Convert.ToDecimal(TmpCast);
                                    dtCasting.Rows.Add(dr);
                                }
                            }
                        }
                    }

                    else
                    {
                        // On the Molding tab, each row's CastingId is appended to the filter text.
                        // A casting id is written into the new row only when dtCasting has no row
                        // for it yet. OkQnty is good quantity × the row's Qty, so 10 × 3 gives 30.
                        DataRow dr = dtCasting.NewRow();
                        if (dtCastingmold.Columns.Contains("CastingId"))
                        {
                            string TmpCast = dtCastingmold.Rows[i]["CastingId"].ToString();
                            Guid castingGuid;
                            if (!string.IsNullOrEmpty(TmpCast) && Guid.TryParse(TmpCast, out castingGuid))
                            {
                                CastingId = CastingId + ",'" + castingGuid.ToString() + "'";
                                if (!dtCasting.Select("CastingID = '" + TmpCast + "'").Any())
                                {
                                    dr["CastingID"] = TmpCast;
                                    IsEnter = true;
                                }
                            }
                        }
                        if (IsEnter)
                        {
                            string TmpCast = dtCastingmold.Rows[i]["Qty"].ToString().Trim();
                            if (TmpCast == "") TmpCast = "0";
                            decimal TmpQQty = TtlPourdQty * Convert.ToDecimal(TmpCast);
                            dr["OkQnty"] = TmpQQty;
                            dtCasting.Rows.Add(dr);
                        }
                    }

                    // Patterns come from PatternId, or from PatternIDGrid when the grid has no
                    // PatternId column. Empty ids are left out.
                    if (dtCastingmold.Columns.Contains("PatternId"))
                    {
                        if (dtCastingmold.Rows[i]["PatternId"] != null && dtCastingmold.Rows[i]["PatternId"].ToString() != "" && (Guid.Parse(dtCastingmold.Rows[i]["PatternId"].ToString())) != Guid.Empty)
                            MyPatternId = MyPatternId + ",'" + Guid.Parse(dtCastingmold.Rows[i]["PatternId"].ToString()).ToString() + "'";
                    }
                    else if (dtCastingmold.Columns.Contains("PatternIDGrid"))
                    {
                        if (dtCastingmold.Rows[i]["PatternIDGrid"] != null && dtCastingmold.Rows[i]["PatternIDGrid"].ToString() != "" && (Guid.Parse(dtCastingmold.Rows[i]["PatternIDGrid"].ToString())) != Guid.Empty)
                            MyPatternId = MyPatternId + ",'" + Guid.Parse(dtCastingmold.Rows[i]["PatternIDGrid"].ToString()).ToString() + "'";
                    }
                }
            }


            DataTable dtCore = new DataTable();
            // Cores are reloaded only when DTCOREALL is missing, or when it is empty on SAVE.
            // Otherwise the DTCORE sent by the client is used as it stands.
            if (obj.DTCOREALL == null || (obj.DTCOREALL.Rows.Count == 0 && obj.BTNSAVE == "SAVE"))
            {
                obj.DTCORE = _ProductionDataProvider.FetchCoreByCastingIdByPouring(CastingId, MyPatternId, 0, obj.PLANTID);
            }
            DataSet dsResult = new DataSet();
            dsResult = await CoreitemConsumption(obj.DTCORE, dtCasting, obj);
            ds = dsResult;

            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }


        /// <summary>
        /// AddErrorData Proper
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="Result"></param>
        /// <param name="Message"></param>
        /// <returns></returns>
        public DataTable AddErrorData(MoldingEntryContext obj, string Result, string Message)
        {
            DataRow dr;
            DataSet ds = new DataSet();
            // Creates DTERROR, named ERROR, on first use and appends one RESULT/MESSAGE row.
            // Earlier rows stay, so errors from several calls on one context pile up.
            if (obj.DTERROR == null)
            {
                obj.DTERROR = new DataTable();
                obj.DTERROR.TableName = "ERROR";
            }
            if (!obj.DTERROR.Columns.Contains("RESULT"))
                obj.DTERROR.Columns.Add("RESULT");

            if (!obj.DTERROR.Columns.Contains("MESSAGE"))
                obj.DTERROR.Columns.Add("MESSAGE");

            dr = obj.DTERROR.NewRow();
            dr["RESULT"] = Result;
            dr["MESSAGE"] = Message;
            obj.DTERROR.Rows.Add(dr);

            return obj.DTERROR;

        }
        /// <summary>
        /// AddErrorData Proper
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="Message"></param>
        /// <returns></returns>
        public DataTable AddErrorData(MoldingEntryContext obj, string Message)
        {
            DataRow dr;
            DataSet ds = new DataSet();
            // Same as the overload above, but writes only MESSAGE; this overload does not add a
            // RESULT column.
            if (obj.DTERROR == null)
            {
                obj.DTERROR = new DataTable();
                obj.DTERROR.TableName = "ERROR";
            }
            if (!obj.DTERROR.Columns.Contains("MESSAGE"))
                obj.DTERROR.Columns.Add("MESSAGE");

            dr = obj.DTERROR.NewRow();
            dr["MESSAGE"] = Message;
            obj.DTERROR.Rows.Add(dr);

            return obj.DTERROR;

        }
        /// <summary>
        /// AddKeyValue Proper
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="Key"></param>
        /// <param name="Type"></param>
        /// <param name="Value"></param>
        /// <returns></returns>
        public DataTable AddKeyValue(MoldingEntryContext obj, string Key, string Type, string Value)
        {
            DataSet ds = new DataSet();
            // Keeps one row per key and type: rows with the upper-cased key and the same TYPE are
            // removed before the new row is added. Setting txtSandWeight Text to 288 and then 300
            // leaves a single Text row holding 300, while its BackColor row stays. Creates the
            // KEYVALUE table and its three columns on first use.
            if (obj.DTKEYVALUE == null)
            {
                obj.DTKEYVALUE = new DataTable();
                obj.DTKEYVALUE.TableName = "KEYVALUE";
            }
            if (!obj.DTKEYVALUE.Columns.Contains("KEY"))
                obj.DTKEYVALUE.Columns.Add("KEY");
            if (!obj.DTKEYVALUE.Columns.Contains("VALUE"))
                obj.DTKEYVALUE.Columns.Add("VALUE");
            if (!obj.DTKEYVALUE.Columns.Contains("TYPE"))
                obj.DTKEYVALUE.Columns.Add("TYPE");

            DataRow dr;
            DataRow[] drarr = obj.DTKEYVALUE.Select("KEY = '" + Key.ToUpper() + "' AND TYPE = '" + Type + "'");
            foreach (DataRow dr1 in drarr)
            {
                obj.DTKEYVALUE.Rows.Remove(dr1);
            }
            dr = obj.DTKEYVALUE.NewRow();
            dr["KEY"] = Key.ToUpper();
            dr["VALUE"] = Value;
            dr["TYPE"] = Type;
            obj.DTKEYVALUE.Rows.Add(dr);

            return obj.DTKEYVALUE;

        }

        /// <summary>
        /// The image value is "Green" or "Red", and BOQStockStatus is RESULT as text; the caller
        /// sets RESULT first.
        /// </summary>
        public DataTable setBOQConsumptionStatus(MoldingEntryContext obj)
        {
            obj.DTKEYVALUE = AddKeyValue(obj, "AlertBOQPicbox", "Image", obj.RESULT ? "Green" : "Red");
            obj.DTKEYVALUE = AddKeyValue(obj, "BOQStockStatus", "_MoldingInputParameters", obj.RESULT.ToString());
            return obj.DTKEYVALUE;
        }

        /// <summary>
        /// Fills pattern BOQ consumption. Each DTPATTERNBOQ row gets Qty × good quantity, with a
        /// blank Qty as 0, and the status turns false when any row's Consumption exceeds its Stock.
        /// The table must already carry Consumption and ConsumedQty columns, plus BatchDetails when
        /// inward stock is batch-wise. Returns PATTERNBOQ and KEYVALUE.
        /// </summary>
        public async Task<IEnumerable<object>> checkStockStatusofPatternBOQ(MoldingEntryContext obj)
        {
            DataSet ds = new DataSet();
            DataSet dsBatchQty = new DataSet();
            ApplicationConfiguration applicationConfiguration = _commonService.GetAppConfiguration();
            DataTable dt = obj.DTPATTERNBOQ;
            bool result = true;

            // A blank good quantity is stored back on the context as 0.
            if (((obj.OKQTY).ToString()) == "") obj.OKQTY = 0;

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // For example, Qty 1.5 with OKQTY 40 gives 60. ConsumedQty keeps its current value
                // while BOQINSERTOREDIT is set.
                dt.Rows[i]["Consumption"] = Convert.ToDouble(Convert.ToString(dt.Rows[i]["Qty"]) == "" ? "0" : dt.Rows[i]["Qty"]) * Convert.ToDouble(obj.OKQTY);
                if (!obj.BOQINSERTOREDIT)
                    dt.Rows[i]["ConsumedQty"] = Convert.ToDouble(Convert.ToString(dt.Rows[i]["Qty"]) == "" ? "0" : dt.Rows[i]["Qty"]) * Convert.ToDouble(obj.OKQTY);

                if (Convert.ToDouble(Convert.ToString(dt.Rows[i]["Consumption"]) == "" ? "0" : dt.Rows[i]["Consumption"]) > Convert.ToDouble(Convert.ToString(dt.Rows[i]["Stock"]) == "" ? "0" : dt.Rows[i]["Stock"])) result = false;

                // With batch-wise inward stock, each row is allocated through AssignBatchQty, and
                // its batches are stored as XML, in the same way as in CheckConsumptionDoWork.
                if (applicationConfiguration.IsInwardBatchWise)
                {
                    obj.REASSIGNSTOCK = true;
                    obj.CURRENTROW = i;
                    obj.DTASSIGN = dt;

                    dsBatchQty = await AssignBatchQty(obj);
                    if (dsBatchQty.Tables.Contains("BATCHSTOCK") && dsBatchQty.Tables["BATCHSTOCK"] != null && dsBatchQty.Tables["BATCHSTOCK"].Rows.Count > 0)
                    {
                        DataTable dtBatchDetails = new DataTable();
                        dtBatchDetails = dsBatchQty.Tables["BATCHSTOCK"].Copy();
                        dtBatchDetails.TableName = "BatchDetails";

                        using (StringWriter sw = new StringWriter())
                        {
                            dtBatchDetails.WriteXml(sw);
                            dt.Rows[obj.CURRENTROW]["BatchDetails"] = sw.ToString();
                        }
                    }

                    if (dsBatchQty.Tables.Contains("BATCHWISESTOCK") && dsBatchQty.Tables["BATCHWISESTOCK"] != null && dsBatchQty.Tables["BATCHWISESTOCK"].Rows.Count > 0)
                    {
                        obj.DTBATCHWISESTOCK = dsBatchQty.Tables["BATCHWISESTOCK"];
                    }
                }

            }

            dt.TableName = "PATTERNBOQ";
            obj.DTKEYVALUE = AddKeyValue(obj, "lnkBOQStock", "Visible", "true");
            obj.RESULT = result;
            obj.DTKEYVALUE = setBOQConsumptionStatus(obj);
            ds.Tables.Add(dt);
            ds.Tables.Add(obj.DTKEYVALUE);

            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }
        private async Task<DataTable> SandStockShowHide(MoldingEntryContext obj)
        {
            // An assembled core hides seven sand controls. Otherwise four are shown, plus either
            // the stock value and unit (with the sand production module) or the new-sand box
            // (without it). Controls not named keep their earlier keys.
            PageConfiguration PageConfiguration = _commonService.GetPageConfiguration(obj.ENTITYID);
            if (obj.SELECTEDTAB == "Assembled Core" || obj.ISASSEMLEDCORE)
            {
                obj.DTKEYVALUE = AddKeyValue(obj, "label19", "Visible", "false");
                obj.DTKEYVALUE = AddKeyValue(obj, "txtSandWeight", "Visible", "false");
                obj.DTKEYVALUE = AddKeyValue(obj, "button1", "Visible", "false");
                obj.DTKEYVALUE = AddKeyValue(obj, "lblNewSand", "Visible", "false");
                obj.DTKEYVALUE = AddKeyValue(obj, "txtAvailStockValue", "Visible", "false");
                obj.DTKEYVALUE = AddKeyValue(obj, "txtNewSandConsumption", "Visible", "false");
                obj.DTKEYVALUE = AddKeyValue(obj, "lblItemUOM", "Visible", "false");
            }
            else
            {
                obj.DTKEYVALUE = AddKeyValue(obj, "label19", "Visible", "true");
                obj.DTKEYVALUE = AddKeyValue(obj, "txtSandWeight", "Visible", "true");
                obj.DTKEYVALUE = AddKeyValue(obj, "button1", "Visible", "true");
                obj.DTKEYVALUE = AddKeyValue(obj, "lblNewSand", "Visible", "true");
                if (PageConfiguration.SandProductionModule)
                {
                    obj.DTKEYVALUE = AddKeyValue(obj, "txtAvailStockValue", "Visible", "true");
                    obj.DTKEYVALUE = AddKeyValue(obj, "lblItemUOM", "Visible", "true");
                }
                else
                {
                    obj.DTKEYVALUE = AddKeyValue(obj, "txtNewSandConsumption", "Visible", "true");
                }
            }
            return obj.DTKEYVALUE;
        }

        /// <summary>
        /// Initialize CastingTable
        /// </summary>
        /// <returns></returns>
        private DataTable InitializeCastingTable()
        {
            // Casting-grid schema shared by AddUpdateMolding, AddUpdateAssembly and
            // InsertMoldingEntry. PatternId, Qty, LooseOrMounted and GrossWt are typed columns, so
            // values assigned to them must convert to those types.
            DataTable dtCastingGrid = new DataTable();
            dtCastingGrid.Columns.Add("PatternCode");
            dtCastingGrid.Columns.Add("Castings");
            dtCastingGrid.Columns.Add("CastingId");
            dtCastingGrid.Columns.Add("PatternId", typeof(Guid));
            dtCastingGrid.Columns.Add("Qty", typeof(int));
            dtCastingGrid.Columns.Add("MoldingEntryTransID");
            dtCastingGrid.Columns.Add("MoldingFrom");
            dtCastingGrid.Columns.Add("MatchPlateId");
            dtCastingGrid.Columns.Add("InnerXMLCore");
            dtCastingGrid.Columns.Add("LooseOrMounted", typeof(int));
            dtCastingGrid.Columns.Add("GrossWt", typeof(double));
            dtCastingGrid.Columns.Add("MultiCastingID");
            ApplicationConfiguration applicationConfiguration = _commonService.GetAppConfiguration();
            // OrderDetails exists only for order-wise pouring that starts from molding without
            // single-piece traceability. The code that writes OrderDetails tests the same three
            // flags.
            if (applicationConfiguration.ProcessEntryStartFromMolding && applicationConfiguration.OrderWisePouring
                               && !applicationConfiguration.SinglePieceCastingTraceability)
            {
                dtCastingGrid.Columns.Add("OrderDetails");
            }

            return dtCastingGrid;
        }

        /// <summary>
        /// Calculate BunchWeight Async
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public async Task<double> CalculateBunchWeightAsync(MoldingEntryContext obj)
        {
            // Adds to the BUNCHWT already on the context, so a second call counts the casting
            // again.
            obj.BUNCHWT = CalculateBunchWeight(obj);
            return obj.BUNCHWT;
        }
        /// <summary>
        /// Calculate BunchWeight Sync
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public double CalculateBunchWeight(MoldingEntryContext obj)
        {
            // Accumulates: BUNCHWT 10 with GROSSWT 2.5 and CAVITY 4 becomes 20.
            // CalculateBunchWeightOnSave sets BUNCHWT to 0 before its loop, while AddUpdateMolding
            // and AddUpdateAssembly do not.
            obj.BUNCHWT = obj.BUNCHWT + (obj.GROSSWT * obj.CAVITY);
            return obj.BUNCHWT;
        }

        /// <summary>
        /// CheckForCasting_Plan Async
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public async Task<IEnumerable<object>> CheckForCasting_PlanAsync(MoldingEntryContext context)
        {
            // Adds an unplanned row to the planning records for each grid casting that has none,
            // so Check_Diff will ask for a reason for it. With ISSHOWMESSAGE set, missing planning
            // records or an empty grid return only an error list.
            ApplicationConfiguration applicationConfiguration = _commonService.GetAppConfiguration();
            if (context.ISSHOWMESSAGE && (context.DTREASONMASTER == null || !(context.DTREASONMASTER.Rows.Count > 0)))
            {
                context.DTERROR = AddErrorData(context, "Planning record not found.");
                var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(context.DTERROR);
                return await Task.FromResult(response);
            }

            // The table is filled in place, so the caller's DTREASONMASTER gains the new rows.
            DataTable dtReasonMaster = context.DTREASONMASTER ?? new DataTable();
            string AddCastingCode = "";
            string AddCastingName = "";

            DataTable dtCastingList = context.DTSTOCKCASTING;

            if (context.DTCASTING != null && context.DTCASTING.Rows.Count > 0)
            {
                for (int gdRow = 0; gdRow < context.DTCASTING.Rows.Count; gdRow++)
                {
                    string Cvt = "0";
                    if (context.DTCASTING.Rows[gdRow]["Qty"] != null)
                        Cvt = context.DTCASTING.Rows[gdRow]["Qty"].ToString();

                    String PtnIId = Guid.Empty.ToString();
                    if (context.DTCASTING.Rows[gdRow]["PatternId"] != null && (context.DTCASTING.Rows[gdRow]["PatternId"]).ToString() != string.Empty && ((Guid.Parse(Convert.ToString(context.DTCASTING.Rows[gdRow]["PatternId"])) != Guid.Empty)))
                    {
                        PtnIId = context.DTCASTING.Rows[gdRow]["PatternId"].ToString();
                    }

                    String Csstid = Guid.Empty.ToString();
                    if (context.DTCASTING.Rows[gdRow]["CastingId"] != null)
                        Csstid = context.DTCASTING.Rows[gdRow]["CastingId"].ToString();

                    if ((Csstid == "") || (Guid.Parse(Csstid) == Guid.Empty))
                    {
                        if (context.DTCASTING.Rows[gdRow]["MultiCastingID"] != null)
                            Csstid = context.DTCASTING.Rows[gdRow]["MultiCastingID"].ToString();
                    }
                    List<string> MyFoundString = new List<string>();

                    if (Csstid.Contains(","))
                    {
                        string[] mycc = Csstid.Split(',');
                        for (int aa = 0; aa < mycc.Count(); aa++)
                        {
                            string MHCas = mycc[aa].ToString();
                            if (!MyFoundString.Contains(MHCas))
                            {
                                MyFoundString.Add(MHCas);
                            }
                        }
                    }
                    else
                    {
                        MyFoundString.Add(Csstid);
                    }

                    int LSArr = 0;
                    while (LSArr < MyFoundString.Count)
                    {
                        String TCsstid = Guid.Empty.ToString();
                        TCsstid = MyFoundString[LSArr].ToString();

                        // The casting code and name come from DTSTOCKCASTING. When an id is not
                        // found there, the code and name found for the previous id are kept.
                        if (dtCastingList != null && dtCastingList.Select("CastingId = '" + TCsstid + "'").Any())
                        {
                            DataTable dtTmpCasting = dtCastingList.Select("CastingId = '" + TCsstid + "'").CopyToDataTable();
                            if (dtTmpCasting != null && dtTmpCasting.Rows.Count > 0)
                            {
                                AddCastingCode = dtTmpCasting.Rows[0]["CastingCode"].ToString();
                                AddCastingName = dtTmpCasting.Rows[0]["CastingName"].ToString();
                            }
                        }

                        string PtrnCvty = "0";
                        if (PtnIId != null)
                        {
                            if (PtnIId.ToString() != "" && (Guid.Parse(PtnIId.ToString())) != Guid.Empty)
                            {
                                // PATTERNID on the context is set to this row's pattern for the
                                // lookup and stays set afterwards.
                                context.PATTERNID = Guid.Parse(PtnIId.ToString());
                                DataTable dtPatternQty = await objMoldingEntryRepository.FetchPatternCodeQtyAsync(context);
                                if (dtPatternQty != null && dtPatternQty.Rows.Count > 0)
                                    PtrnCvty = dtPatternQty.Rows[0]["NoOfPatternOnMatchPlate"].ToString();
                                PtrnCvty = PtrnCvty.Trim();
                                if (PtrnCvty == "")
                                {
                                    PtrnCvty = "0";
                                }
                            }
                        }

                        // Rows are added only when the entry is marked according to plan, and only
                        // for a casting id that has no planning row yet.
                        if (context.BTNACCORDINGTOPLANTEXT != "Not According to Plan")
                            if (!dtReasonMaster.Select("castingid = '" + TCsstid + "'").Any())
                            {
                                if (!dtReasonMaster.Columns.Contains("GridCavity"))
                                    dtReasonMaster.Columns.Add("GridCavity");

                                DataRow dr = dtReasonMaster.NewRow();
                                dr["CastingCode"] = AddCastingCode;
                                dr["CastingName"] = AddCastingName;
                                // PlanDate comes from the mold-plan date (blank when it is null)
                                // or otherwise from the melt-plan date.
                                if (applicationConfiguration.FromMoldPlan)
                                    dr["PlanDate"] = context.MOLDPLANDATE == null ? "" : ((DateTime)context.MOLDPLANDATE).ToString("dd MMM yyyy");
                                else
                                    dr["PlanDate"] = context.MELTPLANDATE.ToString("dd MMM yyyy");
                                dr["ActualDate"] = context.DATE.ToString("dd MMM yyyy");
                                // The new row has PlanQty 0 and Result 0, with its actual
                                // quantities taken from TXTMOLDQTY. Check_Diff therefore finds a
                                // difference and asks for a reason. Cavity is the pattern count
                                // looked up above.
                                dr["PlanQty"] = "0";
                                dr["ActualQty"] = context.TXTMOLDQTY;
                                dr["CastingId"] = TCsstid;
                                dr["PatternId"] = PtnIId;
                                dr["PlanMasterID"] = context.PLANMASTERID;
                                dr["Result"] = 0;
                                dr["MyReasonId"] = "";
                                dr["NotMatchedDate"] = "0";
                                dr["NotMatchedQty"] = "1";
                                dr["OldActualQty"] = context.TXTMOLDQTY;
                                dr["Cavity"] = PtrnCvty;
                                dr["ReqMoldQty"] = "0";
                                dr["ActualMoldQty"] = context.TXTMOLDQTY;
                                dr["PlanId"] = Guid.Empty;
                                dr["GridCavity"] = Guid.Empty;
                                dr["OrderNo"] = "";
                                dr["IsFromMoldPlan"] = (applicationConfiguration.FromMoldPlan == true) ? 1 : 0;
                                dr["MoldPlanningDetailID"] = 0;
                                dtReasonMaster.Rows.Add(dr);
                            }
                        LSArr = LSArr + 1;
                    }

                }
            }
            else
            {
                if (context.ISSHOWMESSAGE)
                {
                    context.DTERROR = AddErrorData(context, "Enter at least one molding entry.");
                    var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(context.DTERROR);
                    return await Task.FromResult(response);
                }
            }
            dtReasonMaster.TableName = "REASONMASTER";
            var successResponse = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dtReasonMaster);
            return await Task.FromResult(successResponse);
        }
        /// <summary>
        /// Reloads the planning records for the grid's castings. Nothing is loaded, and an empty
        /// table with no columns is returned, when PLANMASTERID is not positive or the grid yields
        /// no casting id. The mold-plan query is used only when FromMoldPlan and ISLOADPLANNINGWISE
        /// are both set.
        /// </summary>
        public async Task<IEnumerable<object>> Reset_Reason_MasterAsync(MoldingEntryContext context)
        {
            try
            {
                ApplicationConfiguration applicationConfiguration = _commonService.GetAppConfiguration();
                PageConfiguration PAGECONFIG = _commonService.GetPageConfiguration(context.ENTITYID);

                DataTable dtReasonMaster = new DataTable();


                if (context.PLANMASTERID > 0)
                {
                    string CastingId = GetCasting(context);
                    if (CastingId != "")
                    {
                        // STRCASTINGID carries the comma-joined ids to the query.
                        context.STRCASTINGID = CastingId;
                        if (!context.ISASSEMLEDCORE)
                        {
                            if (context.PATTERNID != Guid.Empty)
                                context.PATTERNID = context.PATTERNID;
                            else
                                context.PATTERNID = Guid.Empty;

                        }
                        else
                        {
                            // An assembled core queries with the assembled pattern; an empty one
                            // leaves PATTERNID as the empty guid.
                            if (context.ASSEMLEDPATTERNID != Guid.Empty)
                                context.PATTERNID = context.ASSEMLEDPATTERNID;
                            else
                                context.PATTERNID = Guid.Empty;
                        }

                        context.PRINTORDERNO = PAGECONFIG.PrintOrderNo;
                        if (!applicationConfiguration.FromMoldPlan || !context.ISLOADPLANNINGWISE)
                        {                            
                            dtReasonMaster = await objMoldingEntryRepository.FetchPlanningRecordMoldProductionAsync(context);
                        }
                        else
                        {
                            dtReasonMaster = await objMoldingEntryRepository.FetchPlanningRecordFromMoldPlanAsync(context);
                        }

                    }
                }

                var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dtReasonMaster);
                return await Task.FromResult(response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// GetCasting
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public String GetCasting(MoldingEntryContext context)
        {
            // Joins the distinct casting ids of the grid with commas, skipping blanks and the
            // empty guid. A blank or empty CastingId falls back to MultiCastingID, whose parts are
            // trimmed. Rows "A", a blank id with "B, C", and "A" again give "A,B,C".
            String CastingId = "";
            List<String> MyFoundString = new List<String>();

            if (context.DTCASTING != null && context.DTCASTING.Rows.Count > 0)
            {
                for (int gdRow = 0; gdRow < context.DTCASTING.Rows.Count; gdRow++)
                {
                    String Csstid = Guid.Empty.ToString();
                    if ((context.DTCASTING.Rows[gdRow]["CastingId"] != null) && (!string.IsNullOrEmpty(Convert.ToString(context.DTCASTING.Rows[gdRow]["CastingId"]))))
                    {
                        Csstid = context.DTCASTING.Rows[gdRow]["CastingId"].ToString();
                    }

                    // The empty guid is caught both as text and by parsing, so any spelling of it
                    // that parses also falls back.
                    if ((string.IsNullOrEmpty(Csstid)) || (Csstid == Guid.Empty.ToString()) || (Guid.TryParse(Csstid, out Guid g) && (g == Guid.Empty)))
                    {
                        if ((context.DTCASTING.Rows[gdRow]["MultiCastingID"] != null) && (!string.IsNullOrEmpty(Convert.ToString(context.DTCASTING.Rows[gdRow]["MultiCastingID"]))))
                        {
                            Csstid = context.DTCASTING.Rows[gdRow]["MultiCastingID"].ToString();
                        }
                    }
                    if ((!string.IsNullOrEmpty(Csstid)) && (Csstid.Contains(",")))
                    {
                        String[] mycc = Csstid.Split(',');
                        foreach (String MHCas in mycc)
                        {
                            if ((!string.IsNullOrEmpty(MHCas)) && (!MyFoundString.Contains(MHCas.Trim())))
                            {
                                MyFoundString.Add(MHCas.Trim());
                            }
                        }
                    }
                    else if ((!string.IsNullOrEmpty(Csstid)) && (!MyFoundString.Contains(Csstid)))
                    {
                        MyFoundString.Add(Csstid);
                    }
                }
            }

            if (MyFoundString != null && MyFoundString.Count > 0)
            {
                for (int minCS = 0; minCS < MyFoundString.Count; minCS++)
                {
                    string myCastid = MyFoundString[minCS];
                    if ((!string.IsNullOrEmpty(myCastid)) && (myCastid != Guid.Empty.ToString()))
                    {
                        if (CastingId == "")
                        {
                            CastingId = myCastid;
                        }
                        else
                        {
                            CastingId = CastingId + "," + myCastid;
                        }
                    }
                }
            }
            return CastingId;
        }

        /// <summary>
        /// Get_Casing_Wise_Order_Table
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private async Task<DataTable> GetCastingWiseOrderTable(MoldingEntryContext obj)
        {
            // Builds the per-casting order table on a worker thread. In edit mode (ISFROMEDIT 1)
            // only grid rows whose casting id matches EDITCASTINGID, ignoring case, are kept, with
            // their OrderDetails as OrderXml. Otherwise every row is kept with blank order data.
            // There, a row with several MultiCastingID ids gets the empty guid.
            return await Task.Run(() =>
            {
                DataTable DtCastingWiseOrder = new DataTable();

                DtCastingWiseOrder.Columns.Add("CastingId", typeof(Guid));
                DtCastingWiseOrder.Columns.Add("CastingName", typeof(string));
                DtCastingWiseOrder.Columns.Add("CastingCode", typeof(string));
                DtCastingWiseOrder.Columns.Add("AvailablePourQty", typeof(string));
                DtCastingWiseOrder.Columns.Add("OrderXml", typeof(string));
                DtCastingWiseOrder.Columns.Add("OrderNo", typeof(string));
                DtCastingWiseOrder.Columns.Add("PouredQty", typeof(string));
                DtCastingWiseOrder.Columns.Add("PlanQty", typeof(string));
                DtCastingWiseOrder.Columns.Add("OldPouredQty", typeof(string));


                if (obj.ISFROMEDIT == 1)
                {
                    for (int i = 0; i < obj.DTCASTING.Rows.Count; i++)
                    {
                        string castingId = null;
                        string multiCastingId = Convert.ToString(obj.DTCASTING.Rows[i]["MultiCastingID"]);

                        if (!string.IsNullOrEmpty(obj.DTCASTING.Rows[i]["CastingId"].ToString()))
                            castingId = obj.DTCASTING.Rows[i]["CastingId"].ToString();
                        else
                            if (multiCastingId.Split(',').Length == 1)
                            castingId = multiCastingId;
                        if (castingId != null && castingId.ToLower() == obj.EDITCASTINGID.ToLower())
                        {
                            DataRow dr = DtCastingWiseOrder.NewRow();
                            dr["CastingId"] = castingId.ToLower();
                            if (!string.IsNullOrEmpty(obj.DTCASTING.Rows[i]["Castings"].ToString()))
                            {
                                // Castings holds a code and a name joined by '-': "C100-Bracket"
                                // gives code C100 and name Bracket. A name containing '-' keeps
                                // only its first part, and text without '-' makes the index throw.
                                dr["CastingName"] = obj.DTCASTING.Rows[i]["Castings"].ToString().Split('-')[1].ToString();
                                dr["CastingCode"] = obj.DTCASTING.Rows[i]["Castings"].ToString().Split('-')[0].ToString();
                            }
                            else
                            {
                                dr["CastingCode"] = "";
                                dr["CastingName"] = "";
                            }
                            dr["AvailablePourQty"] = Convert.ToString(obj.DTCASTING.Rows[i]["Qty"]);
                            dr["OrderXml"] = Convert.ToString(obj.DTCASTING.Rows[i]["OrderDetails"]);
                            dr["OrderNo"] = "";
                            dr["PouredQty"] = 0;
                            dr["OldPouredQty"] = 0;
                            DtCastingWiseOrder.Rows.Add(dr);
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < obj.DTCASTING.Rows.Count; i++)
                    {
                        DataRow dr = DtCastingWiseOrder.NewRow();

                        if (!string.IsNullOrEmpty(Convert.ToString(obj.DTCASTING.Rows[i]["CastingId"])))
                            dr["CastingId"] = Guid.Parse(obj.DTCASTING.Rows[i]["CastingId"].ToString());
                        else if (!string.IsNullOrEmpty(Convert.ToString(obj.DTCASTING.Rows[i]["MultiCastingID"])))
                        {
                            string multiCastingId = Convert.ToString(obj.DTCASTING.Rows[i]["MultiCastingID"]);
                            if (multiCastingId.Split(',').Length == 1)
                                dr["CastingId"] = Guid.Parse(multiCastingId);
                            else
                                dr["CastingId"] = Guid.Empty;
                        }
                        else
                            dr["CastingId"] = Guid.Empty;


                        if (!string.IsNullOrEmpty(obj.DTCASTING.Rows[i]["Castings"].ToString()))
                        {
                            dr["CastingName"] = obj.DTCASTING.Rows[i]["Castings"].ToString().Split('-')[1].ToString();
                            dr["CastingCode"] = obj.DTCASTING.Rows[i]["Castings"].ToString().Split('-')[0].ToString();
                        }
                        else
                        {
                            dr["CastingCode"] = "";
                            dr["CastingName"] = "";
                        }
                        dr["AvailablePourQty"] = Convert.ToString(obj.DTCASTING.Rows[i]["Qty"]);
                        dr["OrderXml"] = "";
                        dr["OrderNo"] = "";
                        dr["PouredQty"] = 0;
                        dr["OldPouredQty"] = 0;
                        DtCastingWiseOrder.Rows.Add(dr);
                    }
                }
                return DtCastingWiseOrder;
            });
        }
        /// <summary>
        /// Get AddedCastings Data
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private async Task<DataTable> GetAddedCastingsData(MoldingEntryContext obj)
        {
            // Copies CastingId and OrderDetails from each grid row on a worker thread. The grid
            // must have an OrderDetails column. With no grid rows, the table returned has no
            // columns.
            return await Task.Run(() =>
            {
                DataTable DtAddedCastingsData = new DataTable();
                if (obj.DTCASTING != null && obj.DTCASTING.Rows.Count > 0)
                {
                    DataTable dtCasting = obj.DTCASTING.Copy();
                    DtAddedCastingsData.Columns.Add("CastingId", typeof(string));
                    DtAddedCastingsData.Columns.Add("OrderDetails", typeof(string));

                    for (int i = 0; i < dtCasting.Rows.Count; i++)
                    {
                        DataRow dr = DtAddedCastingsData.NewRow();
                        dr["CastingId"] = dtCasting.Rows[i]["CastingId"];
                        dr["OrderDetails"] = dtCasting.Rows[i]["OrderDetails"];
                        DtAddedCastingsData.Rows.Add(dr);
                    }
                    return DtAddedCastingsData;
                }
                else return DtAddedCastingsData;
            });
        }

        /// <summary>
        /// AddUpdateMolding Async
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public async Task<IEnumerable<object>> AddUpdateMolding(MoldingEntryContext obj)
        {
            // Adds a pattern's castings to the molding grid, or updates the quantity of one row,
            // after checking that the pattern has a casting mapped. Returns KEYVALUE, ERROR,
            // CASTING, CASTINGWISEORDER and ADDEDCASTINGSDATA, or only ERROR and KEYVALUE when a
            // check fails.
            ApplicationConfiguration applicationConfiguration = _commonService.GetAppConfiguration();
            PageConfiguration PageConfiguration = _commonService.GetPageConfiguration(obj.ENTITYID);
            DataSet dsRet = new DataSet();
            int PatternType = 0;
            DataTable dtCastingGrid = new DataTable();

            DataTable DtCastingWiseOrder = new DataTable();
            DataTable DtAddedCastingsData = new DataTable();

            DataTable dt = new DataTable();
            dt.Columns.Add("PatternId");
            dt.Columns.Add("CastingId");
            dt.Columns.Add("Qty");
            DataRow drM = dt.NewRow();

            // DTPATTERNID gets one row for the weight lookup: the pattern, the casting for a loose
            // pattern only, and QTY.
            drM["PatternID"] = obj.PATTERNID.ToString();

            PouringRequestContext context = new PouringRequestContext();
            context.PatternId = obj.PATTERNID;

            // The pattern type is looked up only for a non-empty PATTERNID. Otherwise it stays 0
            // and the pattern is handled as not loose.
            if ((Guid.TryParse(Convert.ToString(obj.PATTERNID), out _)) && (Guid.Parse(Convert.ToString(obj.PATTERNID)) != Guid.Empty))
                PatternType = await _PouringDataProvider.CheckPatternIsLooseOrNotAsync(context);

            if (PatternType == (int)DAL.PatternType.Loose)
            {
                string CastingId = Convert.ToString(obj.CASTINGID);
                if (!string.IsNullOrEmpty(CastingId) && CastingId != Guid.Empty.ToString())
                    drM["CastingId"] = CastingId.ToString();
                else
                    drM["CastingId"] = Guid.Empty.ToString();
            }
            else
                drM["CastingId"] = Guid.Empty.ToString();

            drM["Qty"] = obj.QTY;
            dt.Rows.Add(drM);
            obj.DTPATTERNID = dt;

            DataSet dtCastingCore = await objMoldingEntryRepository.FetchWeightDensityAsync(obj);
            DataTable dtWeightDensity = dtCastingCore.Tables[0];

            // No weight rows, or a blank GrossWeight in the first row, means no casting is mapped;
            // the entry stops with error -1.
            if (dtWeightDensity != null && dtWeightDensity.Rows.Count > 0)
            {
                if (dtWeightDensity.Rows[0]["GrossWeight"].ToString() == string.Empty)
                {
                    obj.DTKEYVALUE = AddKeyValue(obj, "IsCastingPatternMappingFound", "_MoldingInputParameters", "false");
                    obj.DTERROR = AddErrorData(obj, "-1", "Casting is not associated with this pattern so sand consumption can not be calculated. Please map casting with this pattern.");
                    dsRet.Tables.Add(obj.DTERROR);

                    dsRet.Tables.Add(obj.DTKEYVALUE);

                    var response1 = GlobleFunctionsHelper.ConvertDataSetToDynamicList(dsRet);
                    return await Task.FromResult(response1);
                }
            }
            else
            {
                obj.DTKEYVALUE = AddKeyValue(obj, "IsCastingPatternMappingFound", "_MoldingInputParameters", "false");
                obj.DTERROR = AddErrorData(obj, "-1", "Casting is not associated with this pattern so sand consumption can not be calculated. Please map casting with this pattern.");

                dsRet.Tables.Add(obj.DTERROR);

                dsRet.Tables.Add(obj.DTKEYVALUE);

                var response1 = GlobleFunctionsHelper.ConvertDataSetToDynamicList(dsRet);
                return await Task.FromResult(response1);
            }
            obj.DTKEYVALUE = await SandStockShowHide(obj);

            // On update the grid holds the castings already entered. Otherwise it is rebuilt
            // empty, so only the castings just added are returned.
            if (obj.BTNADD == "UPDATE" && obj.DTCASTING != null)
                dtCastingGrid = obj.DTCASTING;
            if (dtCastingGrid == null || dtCastingGrid.Columns.Count == 0)
                dtCastingGrid = InitializeCastingTable();
            DataRow dr;

            // UPDATE edits row CASTINGGROWFOREDIT of the grid sent back, which must be a valid
            // index. MoldingFrom becomes 0 and the match plate is cleared.
            if (obj.BTNADD == "UPDATE")
            {

                dtCastingGrid.Rows[obj.CASTINGGROWFOREDIT]["Qty"] = obj.QTY;
                dtCastingGrid.Rows[obj.CASTINGGROWFOREDIT]["MoldingFrom"] = 0;
                dtCastingGrid.Rows[obj.CASTINGGROWFOREDIT]["MatchPlateId"] = Guid.Empty;
            }
            else
            {
                // For any pattern that is not loose, the casting filter is cleared so the detail
                // query is not limited to one casting.
                if (PatternType == (int)DAL.PatternType.Loose)
                {
                    if (String.IsNullOrEmpty(Convert.ToString(obj.CASTINGID)) && Guid.Parse(obj.CASTINGID.ToString()) == Guid.Empty)
                    {
                        obj.CASTINGID = Guid.Empty;
                    }
                }
                else
                    obj.CASTINGID = Guid.Empty;

                DataTable dtCastingDetail = await objMoldingEntryRepository.FetchPatternCastingDetailForMoldingAsync(obj);
                if (obj.DTCASTING == null || obj.DTCASTING.Rows.Count == 0)
                {
                    obj.DTKEYVALUE = AddKeyValue(obj, "IsMatchPlateMolding", "_MoldingInputParameters", "false");
                }
                if (dtCastingDetail != null && dtCastingDetail.Rows.Count > 0)
                {
                    if (obj.DTCASTING != null)
                    {
                        for (int i = 0; i < obj.DTCASTING.Rows.Count; i++)
                        {
                            // The same pattern cannot be added twice outside a match plate (error
                            // -2). MatchPlateId in each grid row must parse as a guid.
                            if (obj.PATTERNID.ToString() == obj.DTCASTING.Rows[i]["PatternId"].ToString() && Guid.Parse(obj.DTCASTING.Rows[i]["MatchPlateId"].ToString()) == Guid.Empty)
                            {
                                obj.DTERROR = AddErrorData(obj, "-2", "Pattern already exist");

                                dsRet.Tables.Add(obj.DTERROR);

                                dsRet.Tables.Add(obj.DTKEYVALUE);

                                var response1 = GlobleFunctionsHelper.ConvertDataSetToDynamicList(dsRet);
                                return await Task.FromResult(response1);
                            }
                        }
                    }

                    // A mounted pattern cannot join a grid that already has rows (error -3).
                    if (Convert.ToInt32(dtCastingDetail.Rows[0]["LooseOrMounted"].ToString()) == (int)DAL.PatternType.Mounted && obj.DTCASTING != null && obj.DTCASTING.Rows.Count > 0)
                    {
                        obj.DTERROR = AddErrorData(obj, "-3", "Molding on Loose and mounted can not be done to gether.");

                        dsRet.Tables.Add(obj.DTERROR);

                        dsRet.Tables.Add(obj.DTKEYVALUE);

                        var response1 = GlobleFunctionsHelper.ConvertDataSetToDynamicList(dsRet);
                        return await Task.FromResult(response1);
                    }
                    for (int i = 0; i < dtCastingDetail.Rows.Count; i++)
                    {
                        if (dtCastingDetail != null && dtCastingDetail.Rows.Count > 0)
                        {

                            if (Convert.ToInt32(dtCastingDetail.Rows[i]["LooseOrMounted"].ToString()) == (int)DAL.PatternType.Loose)
                            {
                                // Each detail row adds GrossWt × QTY to BUNCHWT without resetting
                                // it, and CAVITY is set to QTY.
                                obj.GROSSWT = Convert.ToDouble(dtCastingDetail.Rows[i]["GrossWt"].ToString());
                                obj.CAVITY = obj.QTY;
                                obj.BUNCHWT = CalculateBunchWeight(obj);
                            }
                            else
                            {
                                obj.GROSSWT = Convert.ToDouble(dtCastingDetail.Rows[i]["GrossWt"].ToString());
                                obj.CAVITY = obj.QTY;
                                obj.BUNCHWT = CalculateBunchWeight(obj);
                            }
                        }
                        else
                        {
                            obj.DTERROR = AddErrorData(obj, "-4", "Weight for this casting(s) are not found. Please check in master.");
                            dsRet.Tables.Add(obj.DTERROR);

                            dsRet.Tables.Add(obj.DTKEYVALUE);

                            var response1 = GlobleFunctionsHelper.ConvertDataSetToDynamicList(dsRet);
                            return await Task.FromResult(response1);
                        }
                        if (!dtCastingGrid.Columns.Contains("MultiCastingID"))
                            dtCastingGrid.Columns.Add("MultiCastingID");
                        dr = dtCastingGrid.NewRow();
                        dr["Castings"] = dtCastingDetail.Rows[i]["Castings"].ToString();
                        dr["CastingId"] = dtCastingDetail.Rows[i]["CastingId"].ToString();
                        dr["MultiCastingID"] = dtCastingDetail.Rows[i]["MultiCastingID"].ToString();
                        dr["PatternCode"] = obj.PATTERNCODE;
                        dr["PatternId"] = obj.PATTERNID;
                        // Loose rows take the entered QTY. Mounted rows take the cavity from the
                        // master and mark the entry as match-plate molding.
                        if (Convert.ToInt32(dtCastingDetail.Rows[i]["LooseOrMounted"].ToString()) == (int)DAL.PatternType.Loose)
                        {
                            dr["Qty"] = obj.QTY;
                        }
                        else
                        {
                            dr["Qty"] = dtCastingDetail.Rows[i]["Cavity"].ToString();
                            obj.DTKEYVALUE = AddKeyValue(obj, "IsMatchPlateMolding", "_MoldingInputParameters", "true");
                        }
                        dr["MoldingEntryTransID"] = obj.LBLHIDDENMOLDINGENTRYTRANSID;
                        // MoldingFrom is 1 for rows added here, 3 in AddUpdateAssembly, and 0
                        // after an update.
                        dr["MoldingFrom"] = 1;
                        dr["MatchPlateId"] = Guid.Empty;
                        dr["LooseOrMounted"] = Convert.ToInt32(dtCastingDetail.Rows[i]["LooseOrMounted"].ToString());
                        dr["GrossWt"] = Convert.ToDouble(dtCastingDetail.Rows[i]["GrossWt"].ToString());
                        if (applicationConfiguration.ProcessEntryStartFromMolding && applicationConfiguration.OrderWisePouring && !applicationConfiguration.SinglePieceCastingTraceability)
                        {
                            dr["OrderDetails"] = "";
                        }
                        dtCastingGrid.Rows.Add(dr);
                    }
                }
            }
            // AcceptChanges commits the row states before the grid replaces DTCASTING.
            dtCastingGrid.AcceptChanges();
            obj.DTCASTING = dtCastingGrid;
            if (applicationConfiguration.ProcessEntryStartFromMolding)
            {
                // Each fetch replaces DtAddedCastingsData, so after the loop it holds the result
                // for the last grid row, and CASTINGID is left at that row's casting.
                for (int i = 0; i < dtCastingGrid.Rows.Count; i++)
                {
                    if (!string.IsNullOrEmpty(dtCastingGrid.Rows[i]["CastingId"].ToString()))
                        obj.CASTINGID = Guid.Parse(dtCastingGrid.Rows[i]["CastingId"].ToString());
                    else if (dtCastingGrid.Rows[i]["MultiCastingID"].ToString().Split(',').Length == 1)
                        obj.CASTINGID = Guid.Parse(dtCastingGrid.Rows[i]["MultiCastingID"].ToString());
                    else
                        obj.CASTINGID = Guid.Empty;
                    DtAddedCastingsData = await objMoldingEntryRepository.FetchCustomerOrderDetailsForMoldingAsync(obj);
                }
                // With the order pop-up, the casting-wise order table is built from the grid and
                // the added-castings table is rebuilt from it, replacing the fetched result.
                if (applicationConfiguration.OrderWisePouring && applicationConfiguration.IsOrderPopUp
                                && !applicationConfiguration.SinglePieceCastingTraceability)
                {

                    DtCastingWiseOrder = await GetCastingWiseOrderTable(obj);

                    DtAddedCastingsData = await GetAddedCastingsData(obj);
                }
            }
            obj.DTCASTING.TableName = "CASTING";
            DtCastingWiseOrder.TableName = "CASTINGWISEORDER";
            DtAddedCastingsData.TableName = "ADDEDCASTINGSDATA";

            if (obj.DTERROR == null)
            {
                obj.DTERROR = new DataTable();
                obj.DTERROR.TableName = "ERROR";
            }
            dsRet.Tables.Add(obj.DTKEYVALUE);
            dsRet.Tables.Add(obj.DTERROR);
            dsRet.Tables.Add(obj.DTCASTING);
            dsRet.Tables.Add(DtCastingWiseOrder);
            dsRet.Tables.Add(DtAddedCastingsData);

            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(dsRet);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// AddUpdateAssembly Async
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public async Task<IEnumerable<object>> AddUpdateAssembly(MoldingEntryContext obj)
        {
            // Adds an assembled-core pattern to the grid, or updates one row, and stores the row's
            // core list as XML in InnerXMLCore. Returns KEYVALUE, ERROR and CASTING.
            ApplicationConfiguration applicationConfiguration = _commonService.GetAppConfiguration();
            PageConfiguration PageConfiguration = _commonService.GetPageConfiguration(obj.ENTITYID);
            DataSet dsRet = new DataSet();
            int PatternType = 0;
            DataTable dtCastingGrid = new DataTable();
            int CastingrowForEdit = obj.CASTINGGROWFOREDIT;

            DataTable DtCastingWiseOrder = new DataTable();
            DataTable DtAddedCastingsData = new DataTable();

            obj.DTKEYVALUE = await SandStockShowHide(obj);

            if (obj.BTNADD == "UPDATE" && obj.DTCASTING != null)
                dtCastingGrid = obj.DTCASTING;
            if (dtCastingGrid == null || dtCastingGrid.Columns.Count == 0)
                dtCastingGrid = InitializeCastingTable();
            DataRow dr;
            DataRow drInnerXMLCore;

            if (obj.BTNADD == "ADD")
            {
                if (!dtCastingGrid.Columns.Contains("InnerXMLCore"))
                    dtCastingGrid.Columns.Add("InnerXMLCore");

                if (obj.DTCASTING != null && obj.DTCASTING.Rows.Count > 0)
                {
                    for (int i = 0; i < obj.DTCASTING.Rows.Count; i++)
                    {
                        // A duplicate assembled pattern outside a match plate returns an error row
                        // whose RESULT is empty.
                        if (obj.ASSEMLEDPATTERNID.ToString() == obj.DTCASTING.Rows[i]["PatternId"].ToString() && Guid.Parse(obj.DTCASTING.Rows[i]["MatchPlateId"].ToString()) == Guid.Empty)
                        {
                            obj.DTERROR = AddErrorData(obj, "", "Patternalready exist");

                            dsRet.Tables.Add(obj.DTERROR);

                            dsRet.Tables.Add(obj.DTKEYVALUE);

                            var response1 = GlobleFunctionsHelper.ConvertDataSetToDynamicList(dsRet);
                            return await Task.FromResult(response1);
                        }
                    }
                }
                dr = dtCastingGrid.NewRow();
                obj.PATTERNID = obj.ASSEMLEDPATTERNID;
                // The pattern type comes from the context here, not from a lookup.
                PatternType = obj.PATTERNTYPE;

                if (PatternType == (int)DAL.PatternType.Loose)
                {
                    if (obj.ASSEMBLEDCASTINGID != Guid.Empty)
                    {
                        obj.CASTINGID = obj.ASSEMBLEDCASTINGID;
                    }
                }
                DataSet ds = await objMoldingEntryRepository.FetchPatternsCastingAsync(obj);

                if (ds.Tables[0].Rows.Count > 0)
                {
                    dr["Castings"] = ds.Tables[0].Rows[0]["Castings"].ToString();
                    // The column is added when missing, so the read below returns an empty value
                    // instead of failing.
                    if (!ds.Tables[0].Columns.Contains("MultiCastingID"))
                        ds.Tables[0].Columns.Add("MultiCastingID");
                    dr["MultiCastingID"] = ds.Tables[0].Rows[0]["MultiCastingID"].ToString();
                }
                dr["PatternId"] = Guid.Parse(obj.ASSEMLEDPATTERNID.ToString());
                dr["PatternCode"] = obj.ASSEMLEDPATTERNCODE;
                dr["Qty"] = obj.ASSEMBLEDQTY;
                dr["MoldingEntryTransID"] = obj.LBLHIDDENMOLDINGENTRYTRANSID;
                dr["MoldingFrom"] = 3;
                dr["MatchPlateId"] = Guid.Empty;

                // Table 1 of the set gives the gross weight. With none, the row is not added and
                // error -1 comes back. BUNCHWT grows by GrossWt × the CAVITY already on the
                // context.
                if (ds.Tables[1] != null && ds.Tables[1].Rows.Count > 0)
                {
                    dr["GrossWt"] = Convert.ToDouble(ds.Tables[1].Rows[0]["GrossWt"].ToString());
                    obj.GROSSWT = Convert.ToDouble(ds.Tables[1].Rows[0]["GrossWt"].ToString());
                    obj.BUNCHWT = CalculateBunchWeight(obj);
                }
                else
                {
                    obj.DTERROR = AddErrorData(obj, "-1", "Weight for this casting(s) are not found. Please check in master.");
                    if (obj.DTKEYVALUE == null) obj.DTKEYVALUE = new DataTable();
                    dsRet.Tables.Add(obj.DTERROR);
                    dsRet.Tables.Add(obj.DTKEYVALUE);

                    var response1 = GlobleFunctionsHelper.ConvertDataSetToDynamicList(dsRet);
                    return await Task.FromResult(response1);
                }

                DataTable dtInnerXMLCore = new DataTable();
                dtInnerXMLCore.Columns.Add("CoreBoxID");
                dtInnerXMLCore.Columns.Add("ConsumedCore");
                dtInnerXMLCore.Columns.Add("CoreBoxName");
                dtInnerXMLCore.Columns.Add("AvailStock");
                dtInnerXMLCore.Columns.Add("NoofCoreperCasting");
                dtInnerXMLCore.Columns.Add("tempConsumedCore");

                // DTCORE must be present with the six core columns. Each row is copied as text,
                // and the table is written as XML named CoreDetail.
                for (int i = 0; i < obj.DTCORE.Rows.Count; i++)
                {
                    drInnerXMLCore = dtInnerXMLCore.NewRow();
                    drInnerXMLCore["CoreBoxID"] = obj.DTCORE.Rows[i]["CoreBoxID"].ToString();
                    drInnerXMLCore["ConsumedCore"] = obj.DTCORE.Rows[i]["ConsumedCore"].ToString();
                    drInnerXMLCore["CoreBoxName"] = obj.DTCORE.Rows[i]["CoreBoxName"].ToString();
                    drInnerXMLCore["AvailStock"] = obj.DTCORE.Rows[i]["AvailStock"].ToString();
                    drInnerXMLCore["NoofCoreperCasting"] = obj.DTCORE.Rows[i]["NoofCoreperCasting"].ToString();
                    drInnerXMLCore["tempConsumedCore"] = obj.DTCORE.Rows[i]["tempConsumedCore"].ToString();
                    dtInnerXMLCore.Rows.Add(drInnerXMLCore);
                }
                using (StringWriter sw = new StringWriter())
                {
                    dtInnerXMLCore.TableName = "CoreDetail";
                    dtInnerXMLCore.WriteXml(sw);
                    dr["InnerXMLCore"] = sw.ToString();
                }

                dtCastingGrid.Rows.Add(dr);

            }
            else if (obj.BTNADD == "UPDATE")
            {
                if (!dtCastingGrid.Columns.Contains("InnerXMLCore"))
                    dtCastingGrid.Columns.Add("InnerXMLCore");

                dtCastingGrid.Rows[CastingrowForEdit]["PatternCode"] = obj.ASSEMLEDPATTERNCODE;
                dtCastingGrid.Rows[CastingrowForEdit]["PatternId"] = obj.ASSEMLEDPATTERNID;
                dtCastingGrid.Rows[CastingrowForEdit]["Qty"] = obj.ASSEMBLEDQTY;
                dtCastingGrid.Rows[CastingrowForEdit]["MatchPlateId"] = Guid.Empty;

                DataTable dtInnerXMLCore = new DataTable();
                dtInnerXMLCore.Columns.Add("CoreBoxID");
                dtInnerXMLCore.Columns.Add("ConsumedCore");
                dtInnerXMLCore.Columns.Add("CoreBoxName");
                dtInnerXMLCore.Columns.Add("AvailStock");
                dtInnerXMLCore.Columns.Add("NoofCoreperCasting");
                dtInnerXMLCore.Columns.Add("tempConsumedCore");
                for (int i = 0; i < obj.DTCORE.Rows.Count; i++)
                {
                    int Temp = 0;
                    if (obj.DTCORE.Rows[i]["tempConsumedCore"] != null && obj.DTCORE.Rows[i]["tempConsumedCore"].ToString() != string.Empty)
                        Temp = Convert.ToInt32(obj.DTCORE.Rows[i]["tempConsumedCore"]);

                    drInnerXMLCore = dtInnerXMLCore.NewRow();
                    drInnerXMLCore["CoreBoxID"] = obj.DTCORE.Rows[i]["CoreBoxID"].ToString();
                    // On UPDATE, the stored consumption leaves out the row's tempConsumedCore,
                    // with a blank as 0: 12 less 4 gives 8.
                    if (obj.BTNSAVE == "UPDATE")
                        drInnerXMLCore["ConsumedCore"] = (Convert.ToDouble(obj.DTCORE.Rows[i]["ConsumedCore"]) - Temp).ToString();
                    else
                        drInnerXMLCore["ConsumedCore"] = obj.DTCORE.Rows[i]["ConsumedCore"].ToString();

                    drInnerXMLCore["CoreBoxName"] = obj.DTCORE.Rows[i]["CoreBoxName"].ToString();
                    drInnerXMLCore["AvailStock"] = obj.DTCORE.Rows[i]["AvailStock"].ToString();
                    drInnerXMLCore["NoofCoreperCasting"] = obj.DTCORE.Rows[i]["NoofCoreperCasting"].ToString();
                    drInnerXMLCore["tempConsumedCore"] = obj.DTCORE.Rows[i]["tempConsumedCore"].ToString();
                    dtInnerXMLCore.Rows.Add(drInnerXMLCore);
                }
                using (StringWriter sw = new StringWriter())
                {
                    dtInnerXMLCore.TableName = "CoreDetail";
                    dtInnerXMLCore.WriteXml(sw);
                    dtCastingGrid.Rows[CastingrowForEdit]["InnerXMLCore"] = sw.ToString();
                }
            }

            dtCastingGrid.TableName = "CASTING";
            DtCastingWiseOrder.TableName = "CASTINGWISEORDER";
            DtAddedCastingsData.TableName = "ADDEDCASTINGSDATA";

            if (obj.DTERROR == null)
            {
                obj.DTERROR = new DataTable();
                obj.DTERROR.TableName = "ERROR";
            }

            dsRet.Tables.Add(obj.DTKEYVALUE);
            dsRet.Tables.Add(obj.DTERROR);
            dsRet.Tables.Add(dtCastingGrid);


            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(dsRet);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Calculate BunchWeight On Save
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private double CalculateBunchWeightOnSave(MoldingEntryContext obj)
        {
            // Recomputes the bunch weight from 0 as the sum of GrossWt × Qty over the grid rows,
            // with blanks as 0: rows 2.5 × 4 and 1.2 × 10 give 22. GROSSWT and CAVITY are left at
            // the last row's values. With no grid rows, BUNCHWT is returned unchanged.
            if (obj.DTCASTING != null && obj.DTCASTING.Rows.Count > 0)
            {
                obj.BUNCHWT = 0;
                for (int i = 0; i < obj.DTCASTING.Rows.Count; i++)
                {
                    string GrossWt = "0";
                    if (obj.DTCASTING.Rows[i]["GrossWt"] != null && obj.DTCASTING.Rows[i]["GrossWt"].ToString() != string.Empty)
                        GrossWt = obj.DTCASTING.Rows[i]["GrossWt"].ToString();
                    string Qty = "0";
                    if (obj.DTCASTING.Rows[i]["Qty"] != null && obj.DTCASTING.Rows[i]["Qty"].ToString() != string.Empty)
                        Qty = obj.DTCASTING.Rows[i]["Qty"].ToString();
                    obj.GROSSWT = Convert.ToDouble(GrossWt);
                    obj.CAVITY = Convert.ToDouble(Qty);
                    obj.BUNCHWT = CalculateBunchWeight(obj);
                }

            }
            return obj.BUNCHWT;
        }
        /// <summary>
        /// Check Mold Type
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private Guid checkMoldType(MoldingEntryContext obj)
        {
            // Picks the mold type that fits the whole pattern set. DTMOLDTYPE rows whose SrNo
            // equals the number of mapping rows are passed with the mapping to getLinq. The first
            // non-empty MoldTypeID that appears as many times as there are mapping rows is
            // returned; with two mappings and ids X, X, Y, that is X. Otherwise the empty guid is
            // returned.
            if (obj.DTMOLDTYPE != null && obj.DTMOLDTYPE.Rows.Count > 0)
            {
                DataTable dt = new DataTable();
                // The filter compares SrNo with the mapping row count, for example SrNo=3 for
                // three patterns. MOLDINGENTRYPATTERNMAPPINGTABLE must be set first.
                DataRow[] drarr = obj.DTMOLDTYPE.Select("SrNo=" + obj.MOLDINGENTRYPATTERNMAPPINGTABLE.Rows.Count);
                if (drarr != null && drarr.Length > 0)
                {
                    dt = drarr.CopyToDataTable();
                }
                if (dt != null && dt.Rows.Count > 0)
                {


                    DataTable dtTmpPatternMappins = GlobleFunctionsHelper.getLinq(dt, obj.MOLDINGENTRYPATTERNMAPPINGTABLE);

                    DataView dvTmpPatternMappins = obj.MOLDINGENTRYPATTERNMAPPINGTABLE.DefaultView;
                    dvTmpPatternMappins.Sort = "PatternID ASC";
                    DataTable dtTmpPatternMappins1 = dvTmpPatternMappins.ToTable();
                    int count;
                    string matchemId = string.Empty;
                    for (int i = 0; i < dtTmpPatternMappins.Rows.Count; i++)
                    {
                        count = 0;
                        matchemId = dtTmpPatternMappins.Rows[i]["MoldTypeID"].ToString();
                        for (int j = 0; j < dtTmpPatternMappins.Rows.Count; j++)
                        {
                            if (matchemId == dtTmpPatternMappins.Rows[j]["MoldTypeID"].ToString())
                            {
                                count = count + 1;
                            }
                        }
                        if (count == obj.MOLDINGENTRYPATTERNMAPPINGTABLE.Rows.Count)
                        {
                            if (dtTmpPatternMappins.Columns.Contains("MoldTypeID") && dtTmpPatternMappins.Rows[i]["MoldTypeID"] != null && dtTmpPatternMappins.Rows[i]["MoldTypeID"].ToString() != "" && (Guid.Parse(dtTmpPatternMappins.Rows[i]["MoldTypeID"].ToString())) != Guid.Empty)
                            {
                                Guid Result = Guid.Parse(dtTmpPatternMappins.Rows[i]["MoldTypeID"].ToString());
                                return Result;
                            }
                        }
                    }
                }
            }
            return Guid.Empty;
        }
        /// <summary>
        /// InsertMoldingEntry Async 
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public async Task<Int32> InsertMoldingEntry(MoldingEntryContext obj)
        {
            // Prepares the context for saving, then calls the provider's insert when ISINSERT is
            // set and its update otherwise. The order matters: bunch weight first, then the
            // pattern mapping table, then the mold type that reads it, then the consumption and
            // top-bottom tables and the configuration flags.
            ApplicationConfiguration applicationConfiguration = _commonService.GetAppConfiguration();
            PageConfiguration PageConfiguration = _commonService.GetPageConfiguration(obj.ENTITYID);
            DataSet dsRet = new DataSet();

            double BunchWeight = 0;

            obj.BUNCHWT = CalculateBunchWeightOnSave(obj);


            // The per-mold bunch weight is multiplied by the mold count: 22 × 5 = 110. MOLDQTY
            // must convert to an int.
            BunchWeight = obj.BUNCHWT * Convert.ToInt32(obj.MOLDQTY);
            obj.BUNCHWT = BunchWeight;
            DataTable dtMoldingEntryPatternMapping = InitializeCastingTable();
            dtMoldingEntryPatternMapping.Columns.Add("SrNo");
            // One mapping row per grid row, with SrNo from 1. CastingId is the row's own id, a
            // single MultiCastingID, or the empty guid.
            for (int i = 0; i < obj.DTCASTING.Rows.Count; i++)
            {
                DataRow dr = dtMoldingEntryPatternMapping.NewRow();
                dr["PatternId"] = Guid.Parse(obj.DTCASTING.Rows[i]["PatternId"].ToString());
                if (!string.IsNullOrEmpty(Convert.ToString(obj.DTCASTING.Rows[i]["CastingId"])))
                    dr["CastingId"] = Guid.Parse(obj.DTCASTING.Rows[i]["CastingId"].ToString());
                else if (!string.IsNullOrEmpty(Convert.ToString(obj.DTCASTING.Rows[i]["MultiCastingID"])))
                {
                    string MultiCastingId = Convert.ToString(obj.DTCASTING.Rows[i]["MultiCastingID"]);
                    if (MultiCastingId.Split(',').Length == 1)
                        dr["CastingId"] = Guid.Parse(MultiCastingId);
                    else
                        dr["CastingId"] = Guid.Empty;
                }
                else
                    dr["CastingId"] = Guid.Empty;

                dr["Qty"] = Convert.ToInt32(obj.DTCASTING.Rows[i]["Qty"].ToString());
                dr["MoldingEntryTransID"] = obj.DTCASTING.Rows[i]["MoldingEntryTransID"].ToString();
                dr["MatchPlateId"] = obj.DTCASTING.Rows[i]["MatchPlateId"].ToString();
                dr["MoldingFrom"] = obj.DTCASTING.Rows[i]["MoldingFrom"].ToString();
                dr["InnerXMLCore"] = obj.DTCASTING.Rows[i]["InnerXMLCore"].ToString();
                dr["SrNo"] = i + 1;
                dtMoldingEntryPatternMapping.Rows.Add(dr);
            }
            obj.MOLDINGENTRYPATTERNMAPPINGTABLE = dtMoldingEntryPatternMapping;
            obj.MOLDTYPEID = checkMoldType(obj);

            // With batch-wise inward stock, each BatchDetails XML string is passed through
            // RemoveZeroQtyData together with the table and quantity column names.
            if (applicationConfiguration.IsInwardBatchWise)
            {
                if (obj.DTACTUALMOLDCONSUMPTIONFORSAVE != null && obj.DTACTUALMOLDCONSUMPTIONFORSAVE.Rows.Count > 0)
                {
                    for (int row = 0; row < obj.DTACTUALMOLDCONSUMPTIONFORSAVE.Rows.Count; row++)
                    {
                        obj.DTACTUALMOLDCONSUMPTIONFORSAVE.Rows[row]["BatchDetails"] = GlobleFunctionsHelper.RemoveZeroQtyData(obj.DTACTUALMOLDCONSUMPTIONFORSAVE.Rows[row]["BatchDetails"].ToString(), "BatchDetails", "TransactionQty", "ConsumptionQty");
                    }
                }
            }

            // The sand consumption saved is the merged table from CheckConsumptionDoWork; the BOQ
            // consumption saved is DTPATTERNBOQ as sent.
            obj.DTSANDCONSUMPTION = obj.DTACTUALMOLDCONSUMPTIONFORSAVE;

            if (applicationConfiguration.IsInwardBatchWise)
            {
                if (obj.DTPATTERNBOQ != null && obj.DTPATTERNBOQ.Rows.Count > 0)
                {
                    for (int row = 0; row < obj.DTPATTERNBOQ.Rows.Count; row++)
                    {
                        obj.DTPATTERNBOQ.Rows[row]["BatchDetails"] = GlobleFunctionsHelper.RemoveZeroQtyData(obj.DTPATTERNBOQ.Rows[row]["BatchDetails"].ToString(), "BatchDetails", "TransactionQty", "ConsumptionQty");
                    }
                }
            }

            obj.DTMOLDBOQCONSUMPTION = obj.DTPATTERNBOQ;

            // Top-bottom details: each detail row adds a top entry with flag 0, then each adds a
            // bottom entry with flag 1. Every entry reads its values from the first detail row. A
            // blank machine id is stored as the empty guid. TOPBOTTOMDETAILS is set only when
            // detail rows exist.
            if (applicationConfiguration.IsTopBottomDetail)
            {
                DataTable dtTopBottomDetails = new DataTable();
                dtTopBottomDetails.Columns.Add("Date", typeof(DateTime));
                dtTopBottomDetails.Columns.Add("StartTime", typeof(DateTime));
                dtTopBottomDetails.Columns.Add("EndTime", typeof(DateTime));
                dtTopBottomDetails.Columns.Add("OperatorId");
                dtTopBottomDetails.Columns.Add("MachineId");
                dtTopBottomDetails.Columns.Add("MoldQty");
                dtTopBottomDetails.Columns.Add("OkQty");
                dtTopBottomDetails.Columns.Add("RejQty");
                dtTopBottomDetails.Columns.Add("RejReasonId");
                dtTopBottomDetails.Columns.Add("TopBottomFlag");

                if (obj.TOPBOTTOMDETAIL != null && obj.TOPBOTTOMDETAIL.Rows.Count > 0)
                {
                    for (int i = 0; i < obj.TOPBOTTOMDETAIL.Rows.Count; i++)
                    {
                        DataRow drTopDetails = dtTopBottomDetails.NewRow();
                        drTopDetails["Date"] = Convert.ToDateTime(obj.TOPBOTTOMDETAIL.Rows[0]["DateTop"]);
                        drTopDetails["StartTime"] = Convert.ToDateTime(obj.TOPBOTTOMDETAIL.Rows[0]["StartTimeTop"]);
                        drTopDetails["EndTime"] = Convert.ToDateTime(obj.TOPBOTTOMDETAIL.Rows[0]["EndTimeTop"]);
                        drTopDetails["OperatorId"] = obj.TOPBOTTOMDETAIL.Rows[0]["OperatorIdTop"].ToString();
                        if (obj.TOPBOTTOMDETAIL.Rows[0]["MachineIdTop"] == null || obj.TOPBOTTOMDETAIL.Rows[0]["MachineIdTop"].ToString() == string.Empty)
                            drTopDetails["MachineId"] = Guid.Empty;
                        else
                            drTopDetails["MachineId"] = obj.TOPBOTTOMDETAIL.Rows[0]["MachineIdTop"].ToString();

                        drTopDetails["MoldQty"] = obj.TOPBOTTOMDETAIL.Rows[0]["MoldQtyTop"].ToString();
                        drTopDetails["OkQty"] = obj.TOPBOTTOMDETAIL.Rows[0]["OkQtyTop"].ToString();
                        drTopDetails["RejQty"] = obj.TOPBOTTOMDETAIL.Rows[0]["RejQtyTop"].ToString();
                        drTopDetails["RejReasonId"] = obj.TOPBOTTOMDETAIL.Rows[0]["RejReasonTop"].ToString();
                        drTopDetails["TopBottomFlag"] = 0;
                        dtTopBottomDetails.Rows.Add(drTopDetails);
                    }
                    for (int i = 0; i < obj.TOPBOTTOMDETAIL.Rows.Count; i++)
                    {
                        DataRow drTopDetails = dtTopBottomDetails.NewRow();
                        drTopDetails["Date"] = Convert.ToDateTime(obj.TOPBOTTOMDETAIL.Rows[0]["DateBottom"]);
                        drTopDetails["StartTime"] = Convert.ToDateTime(obj.TOPBOTTOMDETAIL.Rows[0]["StartTimeBottom"]);
                        drTopDetails["EndTime"] = Convert.ToDateTime(obj.TOPBOTTOMDETAIL.Rows[0]["EndTimeBottom"]);
                        drTopDetails["OperatorId"] = obj.TOPBOTTOMDETAIL.Rows[0]["OperatorIdBottom"].ToString();
                        if (obj.TOPBOTTOMDETAIL.Rows[0]["MachineIdBottom"] == null || obj.TOPBOTTOMDETAIL.Rows[0]["MachineIdBottom"].ToString() == string.Empty)
                            drTopDetails["MachineId"] = Guid.Empty;
                        else
                            drTopDetails["MachineId"] = obj.TOPBOTTOMDETAIL.Rows[0]["MachineIdBottom"].ToString();

                        drTopDetails["MoldQty"] = obj.TOPBOTTOMDETAIL.Rows[0]["MoldQtyBottom"].ToString();
                        drTopDetails["OkQty"] = obj.TOPBOTTOMDETAIL.Rows[0]["OkQtyBottom"].ToString();
                        drTopDetails["RejQty"] = obj.TOPBOTTOMDETAIL.Rows[0]["RejQtyBottom"].ToString();
                        drTopDetails["RejReasonId"] = obj.TOPBOTTOMDETAIL.Rows[0]["RejReasonBottom"].ToString();
                        drTopDetails["TopBottomFlag"] = 1;
                        dtTopBottomDetails.Rows.Add(drTopDetails);
                    }
                    obj.TOPBOTTOMDETAILS = dtTopBottomDetails;
                }
            }
            // Configuration flags are copied onto the context so the provider receives them with
            // the entry.
            obj.PROCESSENTRYSTARTFROMMOLDING = applicationConfiguration.ProcessEntryStartFromMolding;
            obj.ORDERWISEPOURING = applicationConfiguration.OrderWisePouring;
            obj.SINGLEPEICECASTINGTRACEABILITY = applicationConfiguration.SinglePieceCastingTraceability;
            obj.ISINWARDBATCHWISE = applicationConfiguration.IsInwardBatchWise;
            obj.CONSUMPTIONMETHOD = applicationConfiguration.IsConsumptionMethod;
            if (obj.ISINSERT) return await objMoldingEntryRepository.InsertMoldingEntryMasterAsync(obj);
            return await objMoldingEntryRepository.UpdateMoldingEntryMasterAsync(obj);
        }

        /// <summary>
        /// InsertMoldingEntryMasterAsync Async
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public async Task<Int32> InsertMoldingEntryMasterAsync(MoldingEntryContext obj)
        {
            // Inserts without the preparation that InsertMoldingEntry does first.
            return await objMoldingEntryRepository.InsertMoldingEntryMasterAsync(obj);
        }

        /// <summary>
        /// GetBlockPattern Async
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public async Task<IEnumerable<object>> GetBlockPattern(MoldingEntryContext obj)
        {
            // Passes the empty guid and zeros for the fixed arguments, together with the context's
            // casting, plant, plan and pattern-only values.
            DataTable dt = _patternDataProvider.GetBlockPattern(Guid.Empty, obj.CASTINGNAME, obj.CASTINGID, obj.ENTITYID, obj.PLANTIDSTRING, obj.PLANMASTERID,
                obj.FROMPLANTID, 0, 0, obj.ISONLYPATTERN);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Get_Casing_Wise_Order_TableAsync
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public async Task<IEnumerable<object>> GetCastingWiseOrderTableAsync(MoldingEntryContext obj)
        {
            DataTable DtCastingWiseOrder = new DataTable();
            // Exposes the casting-wise order table; ISFROMEDIT and EDITCASTINGID on the context
            // choose which rows come back.
            DtCastingWiseOrder = await GetCastingWiseOrderTable(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(DtCastingWiseOrder);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// GetAddedCastingsDataAsync
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public async Task<IEnumerable<object>> GetAddedCastingsDataAsync(MoldingEntryContext obj)
        {
            DataTable dtAddedCastings = new DataTable();
            // Exposes the added-castings table built from the grid on the context.
            dtAddedCastings = await GetAddedCastingsData(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dtAddedCastings);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// FetchMaxAndDuplicateHeatCodeAsync
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public async Task<IEnumerable<object>> FetchMaxAndDuplicateHeatCodeAsync(MoldingEntryContext obj)
        {
            DataTable dt = await objMoldingEntryRepository.FetchMaxAndDuplicateHeatCodeAsync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        #endregion
    }
}
