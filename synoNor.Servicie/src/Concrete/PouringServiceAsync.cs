/*
 * Serves the pouring and production-entry screens by turning request values into data-provider
 * calls and reshaping the results for callers. Most methods follow one path: read a DataTable or
 * DataSet from a provider, convert it either to typed response objects with ToList or to dynamic
 * rows with GlobleFunctionsHelper, and return it through an already completed task. The heavier
 * methods first pack request lists into DataTables and copy application and page configuration
 * flags onto the PouringRequestContext, so that the provider or CommonService sees them. The only
 * fields here are the providers and services handed to the constructor.
 */
using AutoMapper;
using DAL;
using DAL.DataProviders.ProductionModule;
using DAL.Models;
using DAL.Models.Request;
using synoNor.Common;
using synoNor.Common.Models;
using synoNor.Servicie.Concrete;
using synoNor.Servicie.Interface;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

using CommonData = synoNor.Common.Models.Response;
using synoNor.Common.Helper;
using CommonUtilities;

  
namespace synoNor.Servicie.Concrete
{
    public partial class PouringServiceAsync : ServiceBase, IPouringServiceAsync
    {

        #region Protected/Private Fields

        // Declaring variables.
        private IGenericQueryServiceAsync _QueryService;
        /// <summary>
        /// Production queries used by the typed fetch methods and by the context-based mold, cavity
        /// and batch lookups; its calls return tables synchronously and are not awaited.
        /// </summary>
        private ProductionDataProvider _ProductionDataProvider;
        /// <summary>
        /// Read by FetchCastingFromCastingMaster for casting master details.
        /// </summary>
        private CastingDataProvider _CastingDataProvider;
        /// <summary>
        /// Used by GetEntryNo to build the next entry number.
        /// </summary>
        private CommonDataProvider _commonDataProvider;
        /// <summary>
        /// Read by GetMetalGradeFromMetalId.
        /// </summary>
        private MetalDataProvider _metalDataProvider;
        private MoldingEntryDataProvider _MoldingEntryDataProvider;
        /// <summary>
        /// Serves most context-based reads and the entry insert; its calls are awaited.
        /// </summary>
        private PouringDataProvider _PouringDataProvider;

        /// <summary>
        /// Supplies application and page configuration, and the SetCalculatedData call used by
        /// SetCalculation.
        /// </summary>
        private CommonService _commonService;

        #endregion

        #region Constructor

        /// <summary>
        /// Stores the injected dependencies without null checks, so a null argument only shows up
        /// when a method first uses that field.
        /// </summary>
        public PouringServiceAsync(IMapper mapper, IGenericQueryServiceAsync QueryService, ProductionDataProvider productionDataProvider, CastingDataProvider castingDataProvider, CommonDataProvider commonDataProvider, MetalDataProvider metalDataProvider, MoldingEntryDataProvider moldingEntryDataProvider, PouringDataProvider pouringDataProvider, CommonService commonService) : base(mapper)
        {
            //Set reference variables.
            _QueryService = QueryService;
            _ProductionDataProvider = productionDataProvider;
            _CastingDataProvider = castingDataProvider;
            _commonDataProvider = commonDataProvider;
            _metalDataProvider = metalDataProvider;
            _PouringDataProvider = pouringDataProvider;
            _commonService = commonService;
            _MoldingEntryDataProvider = moldingEntryDataProvider;
        }

        #endregion

        #region Public methods
        /// <summary>
        /// Method to get production Batch No
        /// </summary>
        public async Task<IEnumerable<CommonData.ProductionBatch>> FetchProductionbatchno(long entityId, string plantId)
        {
            //Calling &  Getting Data from DataProvider
            DataTable dt = _ProductionDataProvider.FetchProductionBatchNo(entityId, plantId);
            var response = dt.ToList<CommonData.ProductionBatch>();
            // Awaiting Task.FromResult completes at once, so the method returns as soon as the
            // synchronous provider call and the mapping finish.
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Method to get GetEntryNo
        /// </summary>
        public async Task<string> GetEntryNo(long entityId, int financialMonth, DateTime ProductionDate, int p_EditId = 0)
        {
            // EntryNumber carries the fixed module name, module code and PaddingZeros value for
            // production entries, plus the date, month and edit state that the provider uses to
            // build the number.
            EntryNumber objEntryNo = new EntryNumber();
            objEntryNo.DateOldForTC = DateTime.Now;
            // Convert.ToInt32 throws OverflowException when entityId is outside the int range,
            // before any provider call is made.
            objEntryNo.EntityId = Convert.ToInt32(entityId);
            objEntryNo.Module = "Production Entry";
            objEntryNo.ModuleCode = "05";
            objEntryNo.PaddingZeros = "5";
            objEntryNo.Date = ProductionDate;
            // A nonzero p_EditId switches to edit mode and passes that id on. For example, 42
            // gives EditMode true and EditIdInt 42, while the default 0 gives EditMode false and
            // EditIdInt 0.
            if (p_EditId != 0)
            {
                objEntryNo.EditMode = true;
                objEntryNo.EditIdInt = p_EditId;
            }
            else
            {
                objEntryNo.EditMode = false;
                objEntryNo.EditIdInt = 0;
            }
            objEntryNo.Month = financialMonth;
            objEntryNo.CheckDuplicate = false;

            //Calling &  Getting Data from DataProvider
            var dt = await _commonDataProvider.GetEntryNumber(objEntryNo);
            string response = "";
            // Only the EntryNo column of the first row is read. With no rows the method returns an
            // empty string, not null.
            if (dt.Rows.Count > 0)
                response = dt.Rows[0]["EntryNo"].ToString();
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Method to get Fetch MoldType And Available Mold
        /// </summary>
        public async Task<IEnumerable<CommonData.SetMoldType>> FetchMoldTypeAndAvailableMold(int incldPlan, long entityId, long batchId, Guid patternId, Guid castingId)
        {
            //Calling &  Getting Data from DataProvider
            DataTable dt = _ProductionDataProvider.GetPatternWiseMold(Convert.ToInt32(batchId), patternId, castingId, Convert.ToInt32(entityId), 0, incldPlan, 0);
            // In the call above, batchId and entityId are narrowed with Convert.ToInt32, which
            // throws on overflow. The two zeros sit in the positions where
            // GetPatternWiseMold(PouringRequestContext) passes SandTypeId and PlantId.
            var response = dt.ToList<CommonData.SetMoldType>();
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Method to get GetMetalGradeFromMetalId
        /// </summary>
        public async Task<CommonData.SetMetalDetail> GetMetalGradeFromMetalId(long metalId, long entityId)
        {
            //Calling &  Getting Data from DataProvider
            DataTable dt = _metalDataProvider.GetMetalGradeFromMetalId(metalId, entityId);
            // FirstOrDefault keeps only the first mapped row, so the result is null when the metal
            // id matches nothing.
            var response = dt.ToList<CommonData.SetMetalDetail>().FirstOrDefault();
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Method to get GetBatchWisePorductionDetail
        /// </summary>
        public async Task<IEnumerable<CommonData.SetProductionDetails>> GetBatchWisePorductionDetail(long batchId)
        {
            //Calling &  Getting Data from DataProvider
            DataTable dt = _ProductionDataProvider.GetBatchWisePorductionDetail(batchId);
            // Runs the same provider query as the PouringRequestContext overload further down, but
            // maps the rows to typed objects instead of dynamic ones.
            var response = dt.ToList<CommonData.SetProductionDetails>();
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Method to get FetchMoldCavity
        /// </summary>
        public async Task<IEnumerable<CommonData.SetMoldCavity>> FetchMoldCavity(int incldPlan, long batchId, Guid moldTypeId, long metalId, Guid castingId)
        {
            //Calling &  Getting Data from DataProvider
            DataTable dt = _ProductionDataProvider.FetchMoldCavity(incldPlan, batchId, moldTypeId, metalId, castingId, 0, 0);

            // The call above passes 0 in the two trailing positions, which GetMoldCavity fills
            // with PlantId and IsEdit from the request.
            var response = dt.ToList<CommonData.SetMoldCavity>();
            return await Task.FromResult(response);
        }


        /// <summary>
        /// Method to get FetchCastingFromCastingMaster
        /// </summary>
        public async Task<IEnumerable<CommonData.SetCastingDetailFromMaster>> FetchCastingFromCastingMaster(Guid castingId, string castingName, long entityId)
        {
            //Calling &  Getting Data from DataProvider
            DataTable dt = _CastingDataProvider.GetCastingDetailsFromCastingId(castingId, Convert.ToInt32(entityId));
            // entityId is narrowed with Convert.ToInt32 in the call above and throws
            // OverflowException if it does not fit in an int.
            var response = dt.ToList<CommonData.SetCastingDetailFromMaster>();
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Method to get FetchCoreByCastingIdByPouring
        /// </summary>
        public async Task<IEnumerable<CommonData.SetCoreByCastingId>> FetchCoreByCastingIdByPouring(string castingIdString, string patternIdString, long batchId)
        {
            //Calling &  Getting Data from DataProvider
            DataTable dt = _ProductionDataProvider.FetchCoreByCastingIdByPouring(castingIdString, patternIdString, batchId, 0);
            var response = dt.ToList<CommonData.SetCoreByCastingId>();
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Rows are returned as dynamic objects built by ConvertDataTableToDynamicList, so the
        /// shape of each item follows the provider's result columns rather than a declared type.
        /// </summary>
        public async Task<IEnumerable<object>> GetCastingNameFromMetal(PouringRequestContext obj)
        {
            DataTable dt = await _PouringDataProvider.GetCastingNameFromMetal(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Follows the same path as GetCastingNameFromMetal and differs only in the provider query.
        /// </summary>
        public async Task<IEnumerable<object>> GetCastingCodeFromMetal(PouringRequestContext obj)
        {
            DataTable dt = await _PouringDataProvider.GetCastingCodeFromMetal(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Reads the first column of the first row. A null or empty table gives 0.
        /// </summary>
        public async Task<int> GetPlantIdByType(PouringRequestContext obj)
        {
            DataTable dt = await _PouringDataProvider.GetPlantIdByType(obj);
            if (dt != null && dt.Rows.Count > 0)
                return Convert.ToInt16(dt.Rows[0][0]);
            return 0;

        }
        /// <summary>
        /// Overloads the typed GetBatchWisePorductionDetail. It uses only obj.BatchId from the
        /// context and returns dynamic rows.
        /// </summary>
        public async Task<IEnumerable<object>> GetBatchWisePorductionDetail(PouringRequestContext obj)
        {
            //Calling &  Getting Data from DataProvider
            DataTable dt = _ProductionDataProvider.GetBatchWisePorductionDetail(obj.BatchId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Method to get GetFurnaceCapacityForProduction.
        /// </summary>
        /// <param name="obj"></param>
        public async Task<IEnumerable<object>> GetFurnaceCapacityForProduction(PouringRequestContext obj)
        {
            //Calling &  Getting Data from DataProvider
            DataTable dt = await _PouringDataProvider.GetFurnaceCapacityForProduction(obj);
            // The provider call is awaited here, unlike the ProductionDataProvider calls, which
            // return their tables directly.
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Method to GetPatternWiseMold.
        /// </summary>
        /// <param name="obj"></param>
        public async Task<IEnumerable<object>> GetPatternWiseMold(PouringRequestContext obj)
        {
            //Calling &  Getting Data from DataProvider
            DataTable dt = _ProductionDataProvider.GetPatternWiseMold(obj.BatchId, obj.PatternId, obj.CastingId, obj.EntityId, obj.SandTypeId, obj.IncldPlan, obj.PlantId);
            // Passes the request's SandTypeId, IncldPlan and PlantId, where
            // FetchMoldTypeAndAvailableMold passes 0 for sand type and plant.
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Method to generate FetchMoldCavity.
        /// </summary>
        /// <param name="obj"></param>
        public async Task<IEnumerable<object>> GetMoldCavity(PouringRequestContext obj)
        {
            //Calling &  Getting Data from DataProvider
            DataTable dt = _ProductionDataProvider.FetchMoldCavity(obj.IncldPlan, obj.BatchId, obj.MoldTypeId, (long)obj.MetalId, obj.CastingId, obj.PlantId, obj.IsEdit);

            // In the call above, obj.MetalId is cast to long, and unlike FetchMoldCavity, PlantId
            // and IsEdit come from the request instead of being fixed at 0.
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// The provider returns a DataSet, so ConvertDataSetToDynamicList is used instead of the
        /// DataTable converter.
        /// </summary>
        public async Task<IEnumerable<object>> GetCoreStockDetails(PouringRequestContext obj)
        {
            // obj.CoreConsumption is passed here as the caller sent it. GetBOQStockDetails is the
            // method that overwrites it from page configuration.
            DataSet ds = await _PouringDataProvider.GetCoreStockDetails(obj.RowIndex, obj.EditBatchID, obj.CoreConsumption, obj.PouredQty, obj.MoldTypeId, obj.CastingId, obj.BatchId, obj.MetalId, obj.PlantId);
            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);

        }
        /// <summary>
        /// Prepares the BOQ stock lookup. It converts request lists to DataTables, copies
        /// configuration flags onto obj, then hands everything to GetBOQDetails and flattens the
        /// returned DataSet.
        /// </summary>
        public async Task<IEnumerable<object>> GetBOQStockDetails(PouringRequestContext obj)
        {
            var ApplicationConfiguration = _commonService.GetAppConfiguration();
            var PageConfiguration = _commonService.GetPageConfiguration(obj.EntityId);

            // The helper table always gets OperatorID and OperatorName columns, so GetBOQDetails
            // receives this schema even when ModingHelper is null or empty and the table has no
            // rows.
            DataTable DtSelectedHelperList = new DataTable();
            DtSelectedHelperList.Columns.Add("OperatorID", typeof(int));
            DtSelectedHelperList.Columns.Add("OperatorName", typeof(String));

            if (obj.ModingHelper != null && obj.ModingHelper.Count > 0)
            {
                foreach (var helper in obj.ModingHelper)
                {
                    DtSelectedHelperList.Rows.Add(new object[] { helper.OperatorID, helper.OperatorName });
                }
            }

            // These assignments overwrite whatever the caller sent for these flags, and they must
            // run before GetBOQDetails reads obj. Because obj is the caller's own object, the
            // caller also sees the new values after the call.
            obj.CoreConsumption = PageConfiguration.CoreConsumption;
            obj.OrderWisePouring = ApplicationConfiguration.OrderWisePouring;
            obj.IsOrderPopUp = ApplicationConfiguration.IsOrderPopUp;
            obj.SinglePieceCastingTraceability = ApplicationConfiguration.SinglePieceCastingTraceability;
            obj.IsConsumptionMethod = ApplicationConfiguration.IsConsumptionMethod;
            obj.PLANV2 = ApplicationConfiguration.PLANV2;
            obj.MeltPouring = PageConfiguration.MeltPouring;
            obj.IsInwardBatchWise = ApplicationConfiguration.IsInwardBatchWise;
            obj.SandProductionModule = PageConfiguration.SandProductionModule;
            obj.ItemInvMethod = PageConfiguration.ItemInvMethod;

            // The edit consumption, item entry and production casting tables stay null when their
            // lists are null. The batch and mold type tables below fall back to empty DataTables
            // instead.
            DataTable dtBOQConsumptionForEdit = obj.bOQsConsumptionEdit != null ? ApplicationHelper.ToDataTable(obj.bOQsConsumptionEdit) : null;
            DataTable dgvitementry = obj.dgvitementry != null ? ApplicationHelper.ToDataTable(obj.dgvitementry) : null;
            DataTable dgvbatch = new DataTable();
            // Only the first batch entry's CastingID is checked. If the first entry has no
            // CastingID, the whole list is sent as an empty table with no columns, even when later
            // entries have one.
            if (obj.batch != null && obj.batch.Count > 0 && !obj.batch[0].CastingID.IsNullOrEmpty())
            {
                dgvbatch = ApplicationHelper.ToDataTable(obj.batch);
            }
            DataTable dtProductionCasting = obj.ProductionCasting != null ? ApplicationHelper.ToDataTable(obj.ProductionCasting) : null;


            DataTable dtMoldTypeIdXML = new DataTable();
            // Applies the same first-entry rule as the batch table, this time on MoldTypeId.
            if (obj.moldTypeIdXMLs != null && obj.moldTypeIdXMLs.Count > 0 && !obj.moldTypeIdXMLs[0].MoldTypeId.IsNullOrEmpty())
            {
                dtMoldTypeIdXML = ApplicationHelper.ToDataTable(obj.moldTypeIdXMLs);
            }
            // GetBOQDetails takes the item entry, batch, mold type, edit consumption, helper and
            // production casting tables in that order, so swapping arguments of the same DataTable
            // type would still compile.
            var ds = await GetBOQDetails(obj, dgvitementry, dgvbatch, dtMoldTypeIdXML, dtBOQConsumptionForEdit, DtSelectedHelperList, dtProductionCasting);

            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }



        /// <summary>
        /// Builds the batch and casting tables that CommonService.SetCalculatedData needs. Which
        /// request lists are used depends on obj.FORMNAME.
        /// </summary>
        public async Task<IEnumerable<object>> SetCalculation(PouringRequestContext obj)
        {
            DataTable dtdgvbatch = new DataTable();
            DataTable dtdgvcasting = new DataTable();
            // The comparison is exact and case-sensitive, so "Production" or a null FORMNAME takes
            // the else branch.
            if (obj.FORMNAME == "PRODUCTION")
            {
                // When the list is null, an empty table with one column per dt_casting_detail
                // property is built, so the calculation still receives the expected schema.
                if (obj.Diedt_casting_detail == null)
                {
                    Type dgvcastingType = typeof(dt_casting_detail);
                    System.Reflection.PropertyInfo[] properties = dgvcastingType.GetProperties();
                    foreach (System.Reflection.PropertyInfo property in properties)
                    {
                        // Nullable property types are unwrapped because DataTable columns cannot
                        // use Nullable<T>. For example, an int? property becomes an Int32 column.
                        dtdgvcasting.Columns.Add(
                            property.Name,
                            System.Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType
                        );
                    }
                }
                else
                {
                    dtdgvcasting = ApplicationHelper.ToDataTable(obj.Diedt_casting_detail);
                }

                // The same schema fallback is applied to dt_batch.
                if (obj.Diedt_batch == null)
                {
                    Type dgvbatchType = typeof(dt_batch);
                    System.Reflection.PropertyInfo[] properties = dgvbatchType.GetProperties();
                    foreach (System.Reflection.PropertyInfo property in properties)
                    {
                        dtdgvbatch.Columns.Add(
                            property.Name,
                            System.Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType
                        );
                    }
                }
                else
                {
                    dtdgvbatch = ApplicationHelper.ToDataTable(obj.Diedt_batch);
                }
            }
            else
            {
                // Outside PRODUCTION only the batch table is built, either from obj.batch or from
                // the dgvbatch schema, and dtdgvcasting stays empty with no columns.
                if (obj.batch == null)
                {
                    Type dgvbatchType = typeof(dgvbatch);
                    System.Reflection.PropertyInfo[] properties = dgvbatchType.GetProperties();
                    foreach (System.Reflection.PropertyInfo property in properties)
                    {
                        dtdgvbatch.Columns.Add(
                            property.Name,
                            System.Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType
                        );
                    }
                }
                else
                {
                    dtdgvbatch = ApplicationHelper.ToDataTable(obj.batch);
                }
            }
            // dt_RR is always passed to SetCalculatedData empty from this method.
            DataTable dt_RR = new DataTable();
            var ds = await _commonService.SetCalculatedData(obj, dt_RR, dtdgvbatch, dtdgvcasting, obj.FORMNAME);
            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);



        }
        /// <summary>
        /// Packs the request's lists into DataTables and saves the entry through one provider call,
        /// returning the provider's integer result.
        /// </summary>
        public async Task<int> InsertPouringEntry(PouringRequestContext obj)
        {
            // bOQs, rRs, batch and coreAlls are converted without a null check, unlike the lists
            // below, which fall back to empty tables.
            DataTable dtBOQ = ApplicationHelper.ToDataTable(obj.bOQs);
            DataTable dtRR = ApplicationHelper.ToDataTable(obj.rRs);
            DataTable dtdgvbatch = ApplicationHelper.ToDataTable(obj.batch);
            DataTable dtCoreAll = ApplicationHelper.ToDataTable(obj.coreAlls);
            DataTable dtMoldType = obj.moldTypes != null ? ApplicationHelper.ToDataTable(obj.moldTypes) : new DataTable();
            DataTable dtMoldTypeIdXML = obj.moldTypeIdXMLs != null ? ApplicationHelper.ToDataTable(obj.moldTypeIdXMLs) : new DataTable();
            DataTable dtHeatCodeDetails = obj.HeatCodeDetail != null ? ApplicationHelper.ToDataTable(obj.HeatCodeDetail) : new DataTable();
            // DTREASONMASTER already arrives as a DataTable, so it is passed on as it is, or
            // replaced by an empty table when null.
            DataTable dtReasonMaster = obj.DTREASONMASTER != null ? obj.DTREASONMASTER : new DataTable();
            DataTable dt_Image = new DataTable();
            // The image table is built only for a non-empty list. Otherwise an empty table with no
            // columns goes to the provider.
            if (obj.ImagePathDetails != null && obj.ImagePathDetails.Count > 0)
            {
                dt_Image = ApplicationHelper.ToDataTable(obj.ImagePathDetails);
            }
            // The argument order differs from the order of the conversions above: the RR table
            // comes before batch and BOQ, and the reason table comes before the mold type id and
            // heat code tables.
            var response = await _PouringDataProvider.InsertPouringEntry(obj, dtRR, dtdgvbatch, dtBOQ, dtCoreAll, dtMoldType, dtReasonMaster, dtMoldTypeIdXML, dtHeatCodeDetails, dt_Image);

            return await Task.FromResult(response);
        }
        /// <summary>
        /// Returns the provider's boolean result unchanged.
        /// </summary>
        public async Task<Boolean> CheckHeatCode(PouringRequestContext obj)
        {
            var response = await _PouringDataProvider.CheckHeatCode(obj);

            return await Task.FromResult(response);
        }
        /// <summary>
        /// Like the fetch methods that follow, this sends the whole context to PouringDataProvider
        /// and returns its table as dynamic rows without further changes.
        /// </summary>
        public async Task<IEnumerable<object>> GetMoldProductionEntryList(PouringRequestContext obj)
        {
            var dt = await _PouringDataProvider.GetMoldProductionEntryList(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetChargeNameRecord(PouringRequestContext obj)
        {
            var dt = await _PouringDataProvider.GetChargeNameRecord(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetDataForRREditQtyMeltingPouring(PouringRequestContext obj)
        {
            var dt = await _PouringDataProvider.GetDataForRREditQtyMeltingPouring(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// The provider receives obj.PrintOrderNo, which is replaced with the entity's page
        /// configuration value just before the call.
        /// </summary>
        public async Task<IEnumerable<object>> GetCustomerOrderdetailsPouringForMelting(PouringRequestContext obj, bool PrintOrderNo)
        {
            var ApplicationConfiguration = _commonService.GetAppConfiguration();
            var PageConfiguration = _commonService.GetPageConfiguration(obj.EntityId);
            obj.PrintOrderNo = PageConfiguration.PrintOrderNo;

            var dt = await _PouringDataProvider.GetCustomerOrderdetailsPouringForMelting(obj,obj.PrintOrderNo);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetIsTestBarByCastingId(PouringRequestContext obj)
        {
            var dt = await _PouringDataProvider.GetIsTestBarByCastingId(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// From here on, each method maps to a single PouringDataProvider call of the same name, so
        /// changes to filtering belong in the provider.
        /// </summary>
        public async Task<IEnumerable<object>> FetchRRValueForMeltingPouringAsync(PouringRequestContext  obj)
        {
            var dt = await _PouringDataProvider.FetchRRValueForMeltingPouringAsync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> FetchProductionEditDataSandPouringForMeltingAsync(PouringRequestContext obj)
        {
            var dt = await _PouringDataProvider.FetchProductionEditDataSandPouringForMeltingAsync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> FetchHeatCodeHistoryEditAsync(PouringRequestContext obj)
        {
            var dt = await _PouringDataProvider.FetchHeatCodeHistoryEditAsync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Passes the context through to the provider and returns the rows as dynamic objects.
        /// </summary>
        public async Task<IEnumerable<object>> FetchPourQtyLaddlePouringForMeltingAsync(PouringRequestContext obj)
        {
            var dt = await _PouringDataProvider.FetchPourQtyLaddlePouringForMeltingAsync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> FetchPourQtyLaddleMappingAsync(PouringRequestContext obj)
        {
            var dt = await _PouringDataProvider.FetchPourQtyLaddleMappingAsync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Passes the context through to the provider and returns the rows as dynamic objects.
        /// </summary>
        public async Task<IEnumerable<object>> FetchAllMoldTypeDetailForEditByBatchIdPouringForMeltingAsync(PouringRequestContext obj)
        {
            var dt = await _PouringDataProvider.FetchAllMoldTypeDetailForEditByBatchIdPouringForMeltingAsync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> FetchBOQDetailAsync(PouringRequestContext obj)
        {
            var dt = await _PouringDataProvider.FetchBOQDetailAsync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> FetchCoreDetailPouringForMeltingAsync(PouringRequestContext obj)
        {
            var dt = await _PouringDataProvider.FetchCoreDetailPouringForMeltingAsync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> FetchPouringPlanReasonAsync(PouringRequestContext obj)
        {
            var dt = await _PouringDataProvider.FetchPouringPlanReasonAsync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Passes the context through to the provider and returns the rows as dynamic objects.
        /// </summary>
        public async Task<IEnumerable<object>> FetchDataForRREditQtyAsync(PouringRequestContext obj)
        {
            var dt = await _PouringDataProvider.FetchDataForRREditQtyAsync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        #endregion
    }
}
