/*
 * Serves core production screens: thin read methods pass requests to the core production data
 * provider and turn each returned DataTable into a list of column-to-value dictionaries. The
 * heavier methods compute sand consumption per stock line, split it greedily across inventory
 * batches, and merge or subtract returned sand wastage. Insert and update run a fixed pipeline:
 * validate, check the combined batch stock, merge wastage into the core lines, check batch sums,
 * serialize to XML, then call the provider. Request objects are changed in place along the way,
 * and the batch-stock check also writes NewSandConsumptionWeight, which the save later sends as
 * NewSandWeight.
 */
using AutoMapper;
using CommonUtilities;
using DAL;
using synoNor.Common.Helper;
using synoNor.Common.Models;
using synoNor.Common.Models.Request.CoreProduction;
using static synoNor.Common.Models.Request.CoreProduction.CommonRequest;
using synoNor.Common.Models.Response;
using synoNor.Common.Models.Response.CoreProduction;
using CommonResponse = synoNor.Common.Models.Response.CommonResponse;
using synoNor.Servicie.Interface;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace synoNor.Servicie.Concrete
{
    /// <summary>
    /// Implements ICoreProductionRegisterServiceAsync on top of ServiceBase, which receives the
    /// mapper. Between calls it keeps only the injected providers and the helper service, so each
    /// request's data lives in the request objects it is given.
    /// </summary>
    public class CoreProductionRegisterServiceAsync : ServiceBase, ICoreProductionRegisterServiceAsync
    {
        /// <summary>
        /// The data providers do all database work, and this class shapes requests and results
        /// around them. The die production provider is used only to reload saved batch consumption,
        /// and the production provider only for item-wise batch stock lookups.
        /// </summary>
        private CoreProductionRegisterDataProvider _coreProductionRegisterDataProvider;
        private CommonDataProvider _commonDataProvider;
        private MeltingDataProvider _meltingDataProvider;
        private PlantDataProvider _plantDataProvider;
        private ProductionDataProvider _productionDataProvider;
        private DieProductionDataProvider _dieProductionDataProvider;
        /// <summary>
        /// Message templates for ErrorDetail, with {0} filled by string.Format with a field name or
        /// label. For example, NULL_VALIDATION_MESSAGE with CoreDetails gives "CoreDetails Can not
        /// be Null or Empty".
        /// </summary>
        private const string NULL_VALIDATION_MESSAGE = "{0} Can not be Null or Empty";
        private const string NUMBER_VALIDATION_MESSAGE = "{0} should be greater than zero";
        private const string VALIDATION_MESSAGE = "Please provide valid {0}";
        /// <summary>
        /// Supplies the application configuration that DeleteCoreProductionDetails reads.
        /// </summary>
        private CommonService _commonService;

        /// <summary>
        /// Stores each dependency as given. None is checked for null, so a missing one only shows
        /// up when a method that uses it runs.
        /// </summary>
        public CoreProductionRegisterServiceAsync(IMapper mapper, CoreProductionRegisterDataProvider coreProductionRegisterDataProvider,
            CommonDataProvider commonDataProvider, MeltingDataProvider meltingDataProvider, PlantDataProvider plantDataProvider, ProductionDataProvider productionDataProvider
            , CommonService commonService, DieProductionDataProvider dieProductionDataProvider
            ) : base(mapper)
        {
            _coreProductionRegisterDataProvider = coreProductionRegisterDataProvider;
            _commonService = commonService;
            this._commonDataProvider = commonDataProvider;
            this._meltingDataProvider = meltingDataProvider;
            this._plantDataProvider = plantDataProvider;
            this._productionDataProvider = productionDataProvider;
            this._dieProductionDataProvider = dieProductionDataProvider;
        }

        /// <summary>
        /// The read methods below share one shape. The provider returns a DataTable, and
        /// ConvertDataTableToDynamicList turns it into one dictionary per row, keyed by column
        /// name, so the response columns are whatever the provider query returns. This one passes
        /// the whole request context on.
        /// </summary>
        public async Task<IEnumerable<object>> GetCoreEntryDetails(DAL.Models.Request.CoreProductionRegisterRequestContext obj)
        {
            DataTable dt = await _coreProductionRegisterDataProvider.GetCoreEntryDetails(obj);
            List<Dictionary<string, object>> response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }


        /// <summary>
        /// Returns the provider's count for the same context as is, with no conversion.
        /// </summary>
        public async Task<int> GetTotalRecords(DAL.Models.Request.CoreProductionRegisterRequestContext obj)
        {
            return await _coreProductionRegisterDataProvider.GetTotalRecords(obj);
        }
        /// <summary>
        /// Pattern and die codes for the given context, one dictionary per row.
        /// </summary>
        public async Task<IEnumerable<object>> GetPatternDieCode(DAL.Models.Request.CoreProductionRegisterRequestContext obj)
        {
            DataTable dt = await _coreProductionRegisterDataProvider.GetPatternDieCode(obj);
            List<Dictionary<string, object>> response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Reason rows for the whole context. FetchReasonByDepartment below narrows them by
        /// department instead.
        /// </summary>
        public async Task<IEnumerable<object>> GetReason(DAL.Models.Request.CoreProductionRegisterRequestContext obj)
        {
            DataTable dt = await _coreProductionRegisterDataProvider.GetReason(obj);
            List<Dictionary<string, object>> response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Only EntityId and DepartmentCode reach the provider; other request fields are ignored.
        /// </summary>
        public async Task<IEnumerable<object>> FetchReasonByDepartment(ReasonByDepartmentRequest obj)
        {
            DataTable dt = await _coreProductionRegisterDataProvider.FetchReasonByDepartment(obj.EntityId, obj.DepartmentCode);
            List<Dictionary<string, object>> response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Helper rows for the context, in the same dictionary-per-row form.
        /// </summary>
        public async Task<IEnumerable<object>> GetCoreHelper(DAL.Models.Request.CoreProductionRegisterRequestContext obj)
        {
            DataTable dt = await _coreProductionRegisterDataProvider.GetCoreHelper(obj);
            List<Dictionary<string, object>> response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        /// <summary>
        /// All casting details the provider returns for the identifiers in the context.
        /// </summary>
        public async Task<IEnumerable<object>> GetCastingAllDetailsById(DAL.Models.Request.CoreProductionRegisterRequestContext obj)
        {
            DataTable dt = await _coreProductionRegisterDataProvider.GetCastingAllDetailsById(obj);
            List<Dictionary<string, object>> response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Report rows, one dictionary per row, with columns as the provider's report defines them.
        /// </summary>
        public async Task<IEnumerable<object>> GetCoreProductionReport(DAL.Models.Request.CoreProductionRegisterRequestContext obj)
        {
            DataTable dt = await _coreProductionRegisterDataProvider.GetCoreProductionReport(obj);
            List<Dictionary<string, object>> response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Unlike its neighbours, this passes four separate fields (CastingId, PatternID, EntityId,
        /// UsedForProduction) rather than the context, and calls the provider's FetchAllCoreBox.
        /// </summary>
        public async Task<IEnumerable<object>> GetAllCoreBox(DAL.Models.Request.CoreProductionRegisterRequestContext obj)
        {
            DataTable dt = await _coreProductionRegisterDataProvider.FetchAllCoreBox(obj.CastingId, obj.PatternID, obj.EntityId, obj.UsedForProduction);
            List<Dictionary<string, object>> response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Available core stock for the context, shaped like the other reads.
        /// </summary>
        public async Task<IEnumerable<object>> FetchCoreAvailableStock(DAL.Models.Request.CoreProductionRegisterRequestContext obj)
        {
            DataTable dt = await _coreProductionRegisterDataProvider.FetchCoreAvailableStock(obj);
            List<Dictionary<string, object>> response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Deletion needs the same two switches as saving (batch-wise inward and consumption
        /// method). They are read here from the application configuration, not from the request,
        /// and the provider's integer result is returned unchanged.
        /// </summary>
        public async Task<int> DeleteCoreProductionDetails(DAL.Models.Request.CoreProductionRegisterRequestContext obj)
        {
            var applicationConfiguration = _commonService.GetAppConfiguration();
            return await _coreProductionRegisterDataProvider.DeleteCoreProductionDetails(obj, applicationConfiguration.IsInwardBatchWise, applicationConfiguration.IsConsumptionMethod);
        }

        /// <summary>
        /// Entry detail rows for the context, one dictionary per row.
        /// </summary>
        public async Task<IEnumerable<object>> FetchCoreEntryDetails(DAL.Models.Request.CoreProductionRegisterRequestContext obj)
        {
            DataTable dt = await _coreProductionRegisterDataProvider.FetchCoreEntryDetails(obj);
            List<Dictionary<string, object>> response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Consumption rows for one core production, filtered by the sand production module value
        /// in the request.
        /// </summary>
        public async Task<IEnumerable<object>> FetchSandConsumption(FetchSandConsumption requestModel)
        {
            DataTable dt = await _coreProductionRegisterDataProvider.FetchConsumptionDetail(requestModel.CoreProductionId, requestModel.SandProductionModule);
            List<Dictionary<string, object>> response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Planning rows looked up by CoreProductionId alone.
        /// </summary>
        public async Task<IEnumerable<object>> FetchPlanningDetails(FetchPlanningDetail requestModel)
        {
            DataTable dt = await _coreProductionRegisterDataProvider.FetchPlanningDetails(requestModel.CoreProductionId);
            List<Dictionary<string, object>> response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Master-level sand consumption rows, keyed by the core production master id and the sand
        /// production module.
        /// </summary>
        public async Task<IEnumerable<object>> FetchCoreSandConsumptionMaster(FetchCoreSandConsumptionMaster requestModel)
        {
            DataTable dt = await _coreProductionRegisterDataProvider.FetchCoreSandConsumptionMaster(requestModel.CoreProductionMasterId, requestModel.SandProductionModule);
            List<Dictionary<string, object>> response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Builds an entry-number query for the Core Production module and returns the number the
        /// provider generates. Callers can set month, module code, padding and series, and can pass
        /// edit identifiers and a duplicate-check flag for an existing entry. Empty values fall
        /// back to the same defaults the private overload uses.
        /// </summary>
        public async Task<EntryNumberResponse> FetchEntryNumber(DAL.Models.EntryNumber requestModel)
        {
            int financeYearMonth = requestModel.Month;
            // A month of 0 means none was supplied, so the entity's financial-year month is looked
            // up instead. That lookup itself falls back to 1 when no row comes back.
            if (financeYearMonth == 0)
            {
                financeYearMonth = await GetFinancialYearMonth(requestModel.EntityId);
            }
            DAL.Models.EntryNumber entryNumberObject = new DAL.Models.EntryNumber()
            {
                Module = "Core Production",
                Date = requestModel.Date,
                Month = financeYearMonth,
                ModuleCode = string.IsNullOrEmpty(requestModel.ModuleCode) ? "26" : requestModel.ModuleCode,
                PaddingZeros = string.IsNullOrEmpty(requestModel.PaddingZeros) ? "5" : requestModel.PaddingZeros,
                DateOldForTC = System.DateTime.Now,
                EditMode = requestModel.EditMode,
                EditIdInt = requestModel.EditIdInt,
                EditIdGuid = requestModel.EditIdGuid,
                EditIdString = requestModel.EditIdString,
                EntityId = requestModel.EntityId,
                CheckDuplicate = requestModel.CheckDuplicate,
                SeriesId = requestModel.SeriesId,
            };
            // When the provider yields no row, the response carries an empty string.
            string entryNumber = await GetEntryNumber(entryNumberObject);
            return new EntryNumberResponse()
            {
                EntryNumber = entryNumber
            };

        }


        /// <summary>
        /// Entity, date, plant and the plant-wise-user flag are passed as separate arguments, not
        /// as a context.
        /// </summary>
        public async Task<IEnumerable<object>> FetchCoreEntryDetailsByDate(FetchCoreEntryDetail requestModel)
        {
            DataTable dt = await _coreProductionRegisterDataProvider.FetchCoreEntryDetailsByDate(requestModel.EntityId, requestModel.Date, requestModel.PlantId, requestModel.IsPOPlantWiseUser);
            List<Dictionary<string, object>> response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Looks up core box rows by core master id only.
        /// </summary>
        public async Task<IEnumerable<object>> FetchCoreBoxDetails(System.Guid coreMasterId)
        {
            DataTable dt = await _coreProductionRegisterDataProvider.FetchCoreBoxDetails(coreMasterId);
            List<Dictionary<string, object>> response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Returns the plan master id the provider finds for the context, unchanged.
        /// </summary>
        public async Task<int> FetchPlanMasterIdByCoreProduction(DAL.Models.Request.CoreProductionRegisterRequestContext obj)
        {
            return await _coreProductionRegisterDataProvider.FetchPlanMasterIdByCoreProduction(obj);
        }

        /// <summary>
        /// Core detail rows for the context.
        /// </summary>
        public async Task<IEnumerable<object>> FetchCoreDetails(DAL.Models.Request.CoreProductionRegisterRequestContext obj)
        {
            DataTable dt = await _coreProductionRegisterDataProvider.FetchCoreDetails(obj);
            List<Dictionary<string, object>> response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Passes the four identifiers in the order the provider expects: plan master, casting,
        /// core master, print order number.
        /// </summary>
        public async Task<IEnumerable<object>> FetchPlanningRecord(FetchPlanningRecord requestModel)
        {
            DataTable dt = await _coreProductionRegisterDataProvider.FetchPlanningRecord(requestModel.planMasterId, requestModel.castingId, requestModel.coreMasterId, requestModel.printOrderNumber);
            List<Dictionary<string, object>> response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Floor stock is filtered by entity, item, raw batch, material issue transaction and
        /// plant.
        /// </summary>
        public async Task<IEnumerable<object>> FetchOnFloorStock(FetchOnFloorStock requestModel)
        {
            DataTable dt = await _coreProductionRegisterDataProvider.FetchOnFloorStock(requestModel.EntityId, requestModel.PurchaseItemId, requestModel.RawBatchId, requestModel.MaterialIssueTransId, requestModel.PlantId);
            List<Dictionary<string, object>> response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Both lists are checked before returning, so one response can report both missing lists.
        /// On success, the ReturnStockDetails list itself has the matching wastage values added and
        /// is returned as Data.
        /// </summary>
        public async Task<CommonResponse> MergeStockData(MergeStockDataRequest requestModel)
        {
            CommonResponse response = new CommonResponse();
            var errors = new List<ErrorDetail>();
            if (requestModel.ReturnStockDetails == null || !requestModel.ReturnStockDetails.Any())
            {
                errors.Add(new ErrorDetail()
                {
                    FieldName = nameof(requestModel.ReturnStockDetails),
                    Message = string.Format(NULL_VALIDATION_MESSAGE, nameof(requestModel.ReturnStockDetails))
                });
            }

            if (requestModel.ReturnSandWastages == null || !requestModel.ReturnSandWastages.Any())
            {
                errors.Add(new ErrorDetail()
                {
                    FieldName = nameof(requestModel.ReturnSandWastages),
                    Message = string.Format(NULL_VALIDATION_MESSAGE, nameof(requestModel.ReturnSandWastages))
                });
            }
            if (errors.Any())
            {
                response.ErrorDetails = errors;
                return await Task.FromResult(response);
            }
            // The private overload does the work and takes its lists in the opposite order,
            // wastages first.
            List<StockDetail> mergedStockData = await Task.FromResult(MergeStockData(requestModel.ReturnSandWastages, requestModel.ReturnStockDetails));
            response.Data = mergedStockData;
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Uses the same validation pattern as MergeStockData. On success, the sand wastage core
        /// line in CoreDetails receives the matching wastage values.
        /// </summary>
        public async Task<CommonResponse> MergeSandWastage(MergeSandWastageRequest requestModel)
        {
            CommonResponse response = new CommonResponse();
            var errors = new List<ErrorDetail>();
            if (requestModel.CoreDetails == null || !requestModel.CoreDetails.Any())
            {
                errors.Add(new ErrorDetail()
                {
                    FieldName = nameof(requestModel.CoreDetails),
                    Message = string.Format(NULL_VALIDATION_MESSAGE, nameof(requestModel.CoreDetails))
                });
            }

            if (requestModel.ReturnSandWastages == null || !requestModel.ReturnSandWastages.Any())
            {
                errors.Add(new ErrorDetail()
                {
                    FieldName = nameof(requestModel.ReturnSandWastages),
                    Message = string.Format(NULL_VALIDATION_MESSAGE, nameof(requestModel.ReturnSandWastages))
                });
            }
            if (errors.Any())
            {
                response.ErrorDetails = errors;
                return await Task.FromResult(response);
            }
            List<CoreDetail> mergedSandWastage = await Task.FromResult(MergeSandWastage(requestModel.CoreDetails, requestModel.ReturnSandWastages));
            response.Data = mergedSandWastage;
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Wraps the core details in a fresh create request because the private aggregator writes
        /// NewSandConsumptionWeight onto that request. The weight is read back after the call and
        /// returned next to the combined stock rows.
        /// </summary>
        public async Task<CommonResponse> ReturnAllCoreSandConsumed(CoreSandConsumedRequest requestModel)
        {
            CommonResponse response = new CommonResponse();
            if (requestModel.CoreDetails == null || !requestModel.CoreDetails.Any())
            {
                response.ErrorDetails = new List<ErrorDetail>() { new ErrorDetail()
                {
                    FieldName = nameof(requestModel.CoreDetails),
                    Message = string.Format(NULL_VALIDATION_MESSAGE, nameof(requestModel.CoreDetails))
                } };
                return response;
            }
            CoreProductionCreateRequest request = new CoreProductionCreateRequest()
            {
                CoreDetails = requestModel.CoreDetails
            };
            // The combined rows are null when no core line carries stock lines, so MyReturnStocks
            // can be null even on success.
            List<StockDetail> allCoreSandConsumedData = await Task.FromResult(ReturnAllCoreSandConsumed(request));
            var coreSandConsumed = new CoreSandConsumedResponse()
            {
                MyReturnStocks = allCoreSandConsumedData,
                NewSandConsumptionWeight = request.NewSandConsumptionWeight
            };
            response.Data = coreSandConsumed;
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Both lists must be non-empty. The result is SandDetails with each matching item's
        /// wastage consumption subtracted.
        /// </summary>
        public async Task<CommonResponse> ReturnSandDeduction(ReturnSandDeductionRequest requestModel)
        {
            CommonResponse response = new CommonResponse();
            List<ErrorDetail> errorDetails = new List<ErrorDetail>();
            if (requestModel.SandDetails == null || !requestModel.SandDetails.Any())
            {
                errorDetails.Add(new ErrorDetail()
                {
                    FieldName = nameof(requestModel.SandDetails),
                    Message = string.Format(NULL_VALIDATION_MESSAGE, nameof(requestModel.SandDetails))
                });
            }
            if (requestModel.ReturnSandWastages == null || !requestModel.ReturnSandWastages.Any())
            {
                errorDetails.Add(new ErrorDetail()
                {
                    FieldName = nameof(requestModel.ReturnSandWastages),
                    Message = string.Format(NULL_VALIDATION_MESSAGE, nameof(requestModel.ReturnSandWastages))
                });
            }
            if (errorDetails.Count > 0)
            {
                response.ErrorDetails = errorDetails;
                return response;
            }
            response.Data = ReturnSandDeduction(requestModel.SandDetails, requestModel.ReturnSandWastages);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Only SandDetails is required. When SandWastages is null or empty, the batch rows come
        /// back unchanged.
        /// </summary>
        public async Task<CommonResponse> ReturnSandDeductionBatchWise(ReturnSandDeductionBatchWiseRequest requestModel)
        {
            CommonResponse response = new CommonResponse();
            if (requestModel.SandDetails == null || requestModel.SandDetails.Count == 0)
            {
                response.ErrorDetails = new List<ErrorDetail>() { new ErrorDetail()
                {
                    FieldName = nameof(requestModel.SandDetails),
                    Message = string.Format(NULL_VALIDATION_MESSAGE, nameof(requestModel.SandDetails))
                } };
                return response;
            }
            var sandDeductionBatchWise = CalculateSandDeductionBatchWise(requestModel);
            response.Data = sandDeductionBatchWise;
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Splits the stock line's consumption across batches; AssignBatchQtyAndGetStockDetail
        /// decides where the batch rows come from. Only a null StockDetail is rejected.
        /// </summary>
        public async Task<CommonResponse> AssignBatchQty(AssignBatchQuantityRequest requestModel)
        {
            CommonResponse response = new CommonResponse();
            List<ErrorDetail> errorDetails = new List<ErrorDetail>();
            // An empty or zero-consumption line still goes through. On the stock-lookup path, zero
            // consumption yields no batches, so the line keeps its current BatchDetails.
            if (requestModel.StockDetail is null)
            {
                errorDetails.Add(new ErrorDetail()
                {
                    FieldName = nameof(requestModel.StockDetail),
                    Message = string.Format(NULL_VALIDATION_MESSAGE, nameof(requestModel.StockDetail))
                });
                response.ErrorDetails = errorDetails;
                return response;
            }
            response.Data = await AssignBatchQtyAndGetStockDetail(requestModel).ConfigureAwait(false);
            return response;
        }

        /// <summary>
        /// Returns current batch stock for one item and plant, overlaid with the quantities the
        /// client already holds, matched by RawBatchNo. Database rows without a client match keep
        /// their stored values, and client rows without a database match are dropped.
        /// </summary>
        public async Task<CommonResponse> FetchItemWiseBatchWiseStock(ItemWiseBatchWiseStockRequest requestModel)
        {
            var _dbBatchStocks = await GetItemwiseBatchStock(requestModel.purchaseItemId, requestModel.PlantId).ConfigureAwait(false);
            if (_dbBatchStocks != null)
            {
                foreach (var dbBatchStock in _dbBatchStocks)
                {
                    // When the client sends no batch rows, every database row is returned as
                    // loaded.
                    var batchRow = requestModel.BatchDetails?.FirstOrDefault(x => x.RawBatchNo == dbBatchStock.RawBatchNo);
                    if (batchRow != null)
                    {
                        dbBatchStock.ConsumptionQty = batchRow.ConsumptionQty;
                        // A non-empty ConsumptionBatchId marks a batch this entry already consumed
                        // from. Its stock is shown with that consumption added back so it can be
                        // reallocated: stored stock 8 and consumption 2 gives 10. A positive
                        // BatchStock sent by the client wins over that sum.
                        if (batchRow.ConsumptionBatchId != Guid.Empty)
                        {
                            if (batchRow.BatchStock > 0)
                                dbBatchStock.BatchStock = batchRow.BatchStock;
                            else
                                dbBatchStock.BatchStock = dbBatchStock.BatchStock + batchRow.ConsumptionQty;
                        }
                        // ConsumptionBatchId and ActualQty are copied over even when the id is
                        // empty.
                        dbBatchStock.ConsumptionBatchId = batchRow.ConsumptionBatchId;
                        dbBatchStock.ActualQty = batchRow.ActualQty;

                    }
                }
            }
            // Data carries the overlaid list exactly as the lookup returned it.
            return new CommonResponse()
            {
                Data = _dbBatchStocks ?? null
            };
        }

        /// <summary>
        /// Computes each sand line's share of the total sand weight and checks it against stock.
        /// Quantities is read by position before any validation, so it must hold at least three
        /// values: total sand weight, actual consumed weight, and a flag where 1 means all-core
        /// stock.
        /// </summary>
        public async Task<CommonResponse> FetchSandMaterialConsumption(FetchSandMaterialConsumptionRequest requestModel)
        {
            CommonResponse response = new CommonResponse();
            List<ErrorDetail> errorDetails = new List<ErrorDetail>();
            var SandWeight = requestModel.Quantities;
            decimal sandWeight = SandWeight[0];
            decimal ActualConsumptionQty = SandWeight[1];
            decimal IsAllCoreStock = SandWeight[2];
            bool result = true;
            // Validation runs after Quantities has been read, so it covers only the two lists.
            if (requestModel.SandConsumptions == null || requestModel.SandConsumptions.Count == 0)
            {
                errorDetails.Add(new ErrorDetail()
                {
                    FieldName = nameof(requestModel.SandConsumptions),
                    Message = string.Format(NULL_VALIDATION_MESSAGE, nameof(requestModel.SandConsumptions))
                });
            }
            if (requestModel.CoreDetails == null || requestModel.CoreDetails.Count == 0)
            {
                errorDetails.Add(new ErrorDetail()
                {
                    FieldName = nameof(requestModel.CoreDetails),
                    Message = string.Format(NULL_VALIDATION_MESSAGE, nameof(requestModel.CoreDetails))
                });
            }
            if (errorDetails.Count > 0)
            {
                response.ErrorDetails = errorDetails;
                return response;
            }
            decimal ReturnSandConsume = 0;
            var responseData = new synoNor.Common.Models.Response.CoreProduction.CommonCoreProductionResponse.SandMaterialConsumptionResponse
            {
                Results = new List<object>()
            };
            foreach (var sandConsumption in requestModel.SandConsumptions)
            {
                // Qty is a percentage, so Qty 40 with sand weight 250 gives Consumption 100.
                // ConsumedQty takes the same share of the actual consumed weight, but keeps the
                // value the client sent while BOQInsertOrEdit is set.
                sandConsumption.Consumption = sandConsumption.Qty * sandWeight / 100;
                if (!requestModel.BOQInsertOrEdit)
                    sandConsumption.ConsumedQty = (sandConsumption.Qty * ActualConsumptionQty / 100);
                // Batch allocation reads Consumption, so it must run after the line above has set
                // it.
                if (requestModel.IsInwardBatchWise)
                    sandConsumption.BatchDetails = await AssignBatchQty(requestModel, sandConsumption).ConfigureAwait(false);
                // Only lines marked NewOrReturn count toward the returned total and the stock
                // check. A single line whose ConsumedQty exceeds its Stock makes the overall
                // result false, and the remaining lines are still processed.
                if (sandConsumption.NewOrReturn)
                {
                    if (sandConsumption.ConsumedQty > 0)
                    {
                        ReturnSandConsume += sandConsumption.ConsumedQty;
                    }
                    if (sandConsumption.ConsumedQty > sandConsumption.Stock)
                    {
                        result = false;
                    }
                }
            }
            // The caller reads Results by position: pass/fail flag, total sand weight, all-core
            // flag, then the returned sand total, in that order.
            responseData.SandConsumptions = requestModel.SandConsumptions;
            var resultList = new List<object>();
            ((List<object>)responseData.Results).Add(result);
            ((List<object>)responseData.Results).Add(sandWeight);
            ((List<object>)responseData.Results).Add(IsAllCoreStock);
            ((List<object>)responseData.Results).Add(ReturnSandConsume);
            // New sand is totalled over the core lines only in the all-core case; otherwise
            // NewSandConsumption keeps its default.
            if (IsAllCoreStock == 1)
            {
                responseData.NewSandConsumption = SetNewSandCalculation(requestModel.CoreDetails);
            }
            response.Data = responseData;
            return response;
        }
        /// <summary>
        /// Works on a combined copy of the stock: one row per item across all core lines, plus any
        /// returned sand wastage. It fails if any batch's consumption exceeds its batch stock, and
        /// returns true when no core line has stock at all. As a side effect of the aggregation,
        /// calling it also sets NewSandConsumptionWeight on the request.
        /// </summary>
        private bool CheckBatchStock(CoreProductionCreateRequest requestModel)
        {
            var allCoreSandConsumedData = ReturnAllCoreSandConsumed(requestModel);
            if (allCoreSandConsumedData == null) return true;
            if (requestModel.ReturnSandWastages != null && requestModel.ReturnSandWastages.Any())
            {
                // MergeStockData adds wastage consumption to each batch but leaves BatchStock
                // alone, so wastage raises the amount compared against stock.
                allCoreSandConsumedData = MergeStockData(requestModel.ReturnSandWastages, allCoreSandConsumedData);
            }
            foreach (var sandDetail in allCoreSandConsumedData)
            {
                if (sandDetail.BatchDetails == null || !sandDetail.BatchDetails.Any())
                    continue;
                foreach (var batch in sandDetail.BatchDetails)
                {
                    decimal ActualQty = batch.BatchStock;
                    decimal ConsumptionQty = batch.ConsumptionQty;
                    // Zero or negative consumption never fails the check, whatever the stock.
                    if (ConsumptionQty > 0 && ConsumptionQty > ActualQty)
                    {
                        return false;
                    }
                }

            }
            return true;
        }

        /// <summary>
        /// Combines the stock lines of all core lines into one list per item. The first core line
        /// with stock lines is deep-copied to seed the list, so later additions do not touch the
        /// request's own objects. Later core lines only add to items already present, so an item
        /// first seen in a later core line is left out. Returns null when no core line has stock
        /// lines.
        /// </summary>
        private List<StockDetail> ReturnAllCoreSandConsumed(CoreProductionCreateRequest requestModel)
        {
            List<StockDetail> allReturnStocks = null;
            if (requestModel.CoreDetails != null)
            {
                // New sand is summed over every core line, including lines without stock lines,
                // and written back to the request at the end.
                decimal newSandConsumptionWeight = 0;
                foreach (var coreDetail in requestModel.CoreDetails)
                {
                    newSandConsumptionWeight += coreDetail.NewSand;
                    if (coreDetail.StockDetails != null && coreDetail.StockDetails.Any())
                    {
                        // The first core line with stock lines seeds the list; later ones take the
                        // else branch and only add into it.
                        if (allReturnStocks == null)
                        {
                            allReturnStocks = coreDetail.StockDetails.Select(s => new StockDetail()
                            {
                                PurchaseItemID = s.PurchaseItemID,
                                Consumption = s.Consumption,
                                ConsumedQty = s.ConsumedQty,
                                NewOrReturn = s.NewOrReturn,
                                BatchDetails = s.BatchDetails == null ? null : s.BatchDetails.Select(b => new BatchDetail()
                                {
                                    PurchaseItemID = b.PurchaseItemID,
                                    RawBatchId = b.RawBatchId,
                                    BatchStock = b.BatchStock,
                                    ConsumptionQty = b.ConsumptionQty,
                                    TransactionQty = b.TransactionQty,
                                    ActualQty = b.ActualQty,
                                    ReferenceId = b.ReferenceId
                                }).ToList()
                            }).ToList();
                        }
                        else if (allReturnStocks != null)
                        {
                            foreach (var myReturn in allReturnStocks)
                            {
                                // Example: core line A uses item X with Consumption 10 and core
                                // line B uses X with 5, so the combined row for X ends at 15.
                                if (myReturn.PurchaseItemID != Guid.Empty)
                                {
                                    var sand = coreDetail.StockDetails.FirstOrDefault(x => x.PurchaseItemID == myReturn.PurchaseItemID);
                                    if (sand != null)
                                    {
                                        myReturn.Consumption += sand.Consumption;
                                        myReturn.ConsumedQty += sand.ConsumedQty;
                                        if (myReturn.BatchDetails != null)
                                        {
                                            foreach (var returnBatchStock in myReturn.BatchDetails)
                                            {
                                                if (sand.BatchDetails != null)
                                                {
                                                    // Batch rows are matched on both item and raw batch
                                                    // id. Batches that appear only in a later core line
                                                    // are not added.
                                                    var dBatchStock = sand.BatchDetails.FirstOrDefault(x => x.PurchaseItemID == returnBatchStock.PurchaseItemID && x.RawBatchId == returnBatchStock.RawBatchId);
                                                    if (dBatchStock != null)
                                                    {
                                                        returnBatchStock.ConsumptionQty += dBatchStock.ConsumptionQty;
                                                        returnBatchStock.TransactionQty += dBatchStock.TransactionQty;
                                                        returnBatchStock.ActualQty += dBatchStock.ActualQty;
                                                        // On edit, for items flagged NewOrReturn, the later
                                                        // line's ActualQty is added back to BatchStock so
                                                        // the quantity already booked by the saved entry
                                                        // counts as available.
                                                        if (!requestModel.IsInsert && myReturn.NewOrReturn)
                                                            returnBatchStock.BatchStock = Convert.ToDecimal(returnBatchStock.BatchStock) + Convert.ToDecimal(dBatchStock.ActualQty);
                                                    }

                                                }
                                            }
                                        }
                                    }

                                }
                            }
                        }
                    }
                }
                // Set only when CoreDetails is not null; otherwise the request keeps whatever
                // value it had.
                requestModel.NewSandConsumptionWeight = newSandConsumptionWeight;
            }
            return allReturnStocks;
        }

        /// <summary>
        /// Adds returned sand wastage onto the stock rows in place. For each item in both lists,
        /// Consumption and ConsumedQty are summed, and each batch row matched on item and raw batch
        /// id gets its ConsumptionQty, TransactionQty and ActualQty increased. Wastage items
        /// missing from myReturnStockDetails are ignored. Callers make sure the wastage list is
        /// non-empty first.
        /// </summary>
        private List<StockDetail> MergeStockData(List<StockDetail> returnSandWastageDetails, List<StockDetail> myReturnStockDetails)
        {
            foreach (var myReturn in myReturnStockDetails)
            {
                var myConsumption = myReturn.Consumption;
                var myActualConsumptionQty = myReturn.ConsumedQty;
                var myBatch = myReturn.BatchDetails;
                // Rows with an empty PurchaseItemID cannot be matched and are skipped.
                if (myReturn.PurchaseItemID != Guid.Empty)
                {
                    var s = returnSandWastageDetails.FirstOrDefault(x => x.PurchaseItemID == myReturn.PurchaseItemID);
                    if (s != null)
                    {
                        var PPur = s.PurchaseItemID;
                        var consumption = s.Consumption;
                        var actualConsumptionQty = s.ConsumedQty;
                        var batch = s.BatchDetails;
                        myReturn.Consumption = myReturn.Consumption + s.Consumption;
                        myReturn.ConsumedQty = myReturn.ConsumedQty + s.ConsumedQty;
                        if (myReturn.BatchDetails != null)
                        {
                            foreach (var returnBatchDetail in myReturn.BatchDetails)
                            {
                                if (s.BatchDetails != null && s.BatchDetails.Any())
                                {
                                    var batch_stock = s.BatchDetails.FirstOrDefault(m => m.PurchaseItemID == returnBatchDetail.PurchaseItemID && m.RawBatchId == returnBatchDetail.RawBatchId);
                                    if (batch_stock != null)
                                    {
                                        returnBatchDetail.ConsumptionQty = returnBatchDetail.ConsumptionQty + batch_stock.ConsumptionQty;
                                        returnBatchDetail.TransactionQty = returnBatchDetail.TransactionQty + batch_stock.TransactionQty;
                                        returnBatchDetail.ActualQty = returnBatchDetail.ActualQty + batch_stock.ActualQty;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return myReturnStockDetails;

        }
        /// <summary>
        /// Entry number for a new record: fixed module code and padding plus the entity's
        /// financial-year month. No edit or duplicate-check fields are set.
        /// </summary>
        private async Task<string> FetchEntryNumber(int entityId, DateTime coreDate)
        {

            int financeYearMonth = await GetFinancialYearMonth(entityId);
            DAL.Models.EntryNumber entryNumber = new DAL.Models.EntryNumber()
            {
                Module = "Core Production",
                Date = coreDate,
                Month = financeYearMonth,
                ModuleCode = "26",
                PaddingZeros = "5",
                DateOldForTC = System.DateTime.Now,
                EntityId = entityId
            };

            return await GetEntryNumber(entryNumber);
        }

        /// <summary>
        /// Reads the EntryNo column of the first row. An empty string comes back when the provider
        /// returns null or no rows, and callers pass it on as is.
        /// </summary>
        private async Task<string> GetEntryNumber(DAL.Models.EntryNumber entryNumber)
        {
            string entryNo = "";
            DataTable dtEntryResult = await this._commonDataProvider.GetEntryNumber(entryNumber);
            if (dtEntryResult != null && dtEntryResult.Rows.Count > 0)
            {
                entryNo = dtEntryResult.Rows[0]["EntryNo"].ToString();
            }
            return entryNo;
        }
        /// <summary>
        /// Reads the first column of the first row as the month, and defaults to 1 when nothing
        /// comes back.
        /// </summary>
        private async Task<int> GetFinancialYearMonth(int entityId)
        {
            DataTable dtFinancialYearResult = await this._meltingDataProvider.GetFinancialYearMonth(entityId).ConfigureAwait(false);
            int financeYearMonth = 1;
            if (dtFinancialYearResult != null && dtFinancialYearResult.Rows.Count > 0)
            {
                financeYearMonth = Convert.ToInt32(dtFinancialYearResult.Rows[0][0].ToString());
            }
            return financeYearMonth;
        }

        /// <summary>
        /// Collects every rule failure instead of stopping at the first, so the caller sees all
        /// problems at once; insert and update both use it. Header checks cover core box, shots,
        /// core maker, sand type and core plant. Each core line needs a positive CoreQty, a
        /// positive OkQty or RejectedQty, and a ReasonXML whenever anything is rejected. A rule
        /// failing on several lines adds one error per line.
        /// </summary>
        private List<ErrorDetail> ValidateCoreProductionCreateRequest(CoreProductionCreateRequest requestModel)
        {
            List<ErrorDetail> errors = new List<ErrorDetail>();
            if (requestModel.CoreBoxId == Guid.Empty)
            {
                errors.Add(new ErrorDetail()
                {
                    FieldName = "CoreId",
                    Message = string.Format(NULL_VALIDATION_MESSAGE, "CoreId")
                });
            }

            if (requestModel.ShotsNumber <= 0)
            {
                errors.Add(new ErrorDetail()
                {
                    FieldName = nameof(requestModel.ShotsNumber),
                    Message = string.Format(NUMBER_VALIDATION_MESSAGE, "No. of Shots")
                });
            }

            if (requestModel.CoreMakerId <= 0)
            {
                errors.Add(new ErrorDetail()
                {
                    FieldName = "CoreMakerId",
                    Message = string.Format(VALIDATION_MESSAGE, nameof(requestModel.CoreMakerId))
                });
            }

            if (requestModel.SandTypeId <= 0)
            {
                errors.Add(new ErrorDetail()
                {
                    FieldName = "SandTypeId",
                    Message = string.Format(VALIDATION_MESSAGE, nameof(requestModel.SandTypeId))
                });
            }

            // A null or empty CoreDetails list gives a single "not found" error and skips the
            // per-line checks.
            if (requestModel.CoreDetails?.Any() == true)
            {
                foreach (var coreDetail in requestModel.CoreDetails)
                {
                    if (coreDetail.CoreQty <= 0)
                    {
                        errors.Add(new ErrorDetail()
                        {
                            FieldName = "CoreQty",
                            Message = string.Format(NUMBER_VALIDATION_MESSAGE, "CoreQty")
                        });
                    }
                    // A line with OkQty 0 and RejectedQty 3 passes, while 0 and 0 fails.
                    if (coreDetail.OkQty <= 0 && coreDetail.RejectedQty <= 0)
                    {
                        errors.Add(new ErrorDetail()
                        {
                            FieldName = "OkQty, RejectedQty",
                            Message = "Provide OkQty or RejectedQty"
                        });
                    }

                    if (coreDetail.RejectedQty > 0 && string.IsNullOrEmpty(coreDetail.ReasonXML))
                    {
                        errors.Add(new ErrorDetail()
                        {
                            FieldName = nameof(coreDetail.ReasonXML),
                            Message = $"{string.Format(NULL_VALIDATION_MESSAGE, nameof(coreDetail.ReasonXML))} when RejectedQty is greater than 0."
                        });
                    }

                }
            }
            else
            {
                errors.Add(new ErrorDetail()
                {
                    FieldName = nameof(requestModel.CoreDetails),
                    Message = "CoreDetails not found"
                });
            }

            if (requestModel.CorePlantId <= 0)
            {
                errors.Add(new ErrorDetail()
                {
                    FieldName = "CorePlantId",
                    Message = string.Format(VALIDATION_MESSAGE, nameof(requestModel.CorePlantId))
                });
            }
            return errors;
        }


        /// <summary>
        /// Adds returned sand wastage to the core line that stands for sand wastage. Only the first
        /// line with IsSandWastage equal to 1 changes, because the loop breaks after it. Its stock
        /// rows gain the matching wastage Consumption and ConsumedQty by item. Batch rows with a
        /// positive RawBatchId gain ConsumptionQty and TransactionQty from the wastage batch with
        /// the same id, but ActualQty is not added, unlike MergeStockData. The list is changed in
        /// place and returned.
        /// </summary>
        private List<CoreDetail> MergeSandWastage(List<CoreDetail> coreDetails, List<StockDetail> returnSandWastages)
        {
            if (coreDetails != null)
            {
                foreach (var corePart in coreDetails)
                {
                    if (corePart.IsSandWastage == 1)
                    {
                        //core, mold wastage
                        var _stockDetails = corePart.StockDetails;
                        if (_stockDetails != null && _stockDetails.Any())
                        {
                            foreach (var sand in _stockDetails)
                            {
                                Guid PPur = sand.PurchaseItemID;
                                if (returnSandWastages != null && returnSandWastages.Any())
                                {
                                    var s = returnSandWastages.FirstOrDefault(m => m.PurchaseItemID == PPur);
                                    if (s != null)
                                    {
                                        var batch = s.BatchDetails;
                                        sand.Consumption = sand.Consumption + s.Consumption;
                                        sand.ConsumedQty = sand.ConsumedQty + s.ConsumedQty;
                                        DataTable BatchJson = new DataTable();
                                        if (sand.BatchDetails != null)
                                        {
                                            foreach (var _sBatchDetail in sand.BatchDetails)
                                            {
                                                if (_sBatchDetail.RawBatchId > 0)
                                                {
                                                    if (s.BatchDetails != null && s.BatchDetails.Any())
                                                    {
                                                        // Matched by raw batch id only, since the item is
                                                        // already fixed by the enclosing stock row.
                                                        var dt = s.BatchDetails.FirstOrDefault(m => m.RawBatchId == _sBatchDetail.RawBatchId);
                                                        if (dt != null)
                                                        {
                                                            _sBatchDetail.ConsumptionQty = _sBatchDetail.ConsumptionQty + dt.ConsumptionQty;
                                                            _sBatchDetail.TransactionQty = _sBatchDetail.TransactionQty + dt.TransactionQty;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    }
                }
            }
            return coreDetails;
        }
        /// <summary>
        /// Cleans and checks batch allocations for each core line. Zero-quantity batch rows are
        /// removed first. Then, for each stock line with batches, the rounded batch consumptions
        /// must add up to the line total: ConsumedQty on insert, Consumption on update. A batch
        /// consuming more than its stock also fails. Processing stops at the first error, which is
        /// returned with the already cleaned list.
        /// </summary>
        private (List<CoreDetail> coreDetails, ErrorDetail error) ProcessCoreDetails(List<CoreDetail> coreDetails, bool isInsert = false)
        {
            ErrorDetail errorDetail = null;
            foreach (var coreDetail in coreDetails)
            {
                if (coreDetail.StockDetails != null && coreDetail.StockDetails.Any())
                {
                    coreDetail.StockDetails = RemoveZeroQtyData(coreDetail.StockDetails);
                }

                if (coreDetail.StockDetails != null && coreDetail.StockDetails.Any())
                {
                    foreach (var stockDetail in coreDetail.StockDetails)
                    {
                        decimal batchStockQty = 0;
                        var itemName = stockDetail.ItemName;
                        if (stockDetail.BatchDetails != null && stockDetail.BatchDetails.Any())
                        {
                            foreach (var batchDetail in stockDetail.BatchDetails)
                            {
                                // Unlike CheckBatchStock, which looks at combined totals, this
                                // compares each core line's batch rows on their own.
                                if (batchDetail.ConsumptionQty > batchDetail.BatchStock)
                                {
                                    errorDetail = new ErrorDetail()
                                    {
                                        FieldName = "BatchDetail",
                                        Message = "Consumption qty and batch qty is not matching for Batch_ItemName: " + stockDetail.ItemName
                                    };
                                    break;
                                }
                                // Each batch is rounded to three decimals before summing: 4.0004
                                // and 5.9996 become 4.000 and 6.000, totalling 10.000, which
                                // matches a line total of 10.
                                batchStockQty += Math.Round(batchDetail.ConsumptionQty, 3);
                            }
                            // The inner break only leaves the batch loop. This check and the later
                            // ones carry the error out of the stock and core loops.
                            if (errorDetail != null)
                            {
                                break;
                            }
                            var compareStock = default(decimal);
                            // Insert compares against ConsumedQty and update against Consumption,
                            // both rounded to three decimals.
                            if (isInsert)
                                compareStock = Math.Round(stockDetail.ConsumedQty, 3);
                            else
                                compareStock = Math.Round(stockDetail.Consumption, 3);
                            if (Math.Round(batchStockQty, 3) != compareStock)
                            {
                                errorDetail = new ErrorDetail()
                                {
                                    FieldName = "BatchDetail",
                                    Message = "Consumption qty and batch qty is not matching for Batch_ItemName: " + stockDetail.ItemName
                                };
                                break;
                            }
                        }
                    }
                }
                if (errorDetail != null)
                {
                    break;
                }
            }
            return (coreDetails, errorDetail);
        }
        /// <summary>
        /// Drops batch rows where TransactionQty and ConsumptionQty are both zero; a row with
        /// either one non-zero stays. The same list objects are changed and returned.
        /// </summary>
        private List<StockDetail> RemoveZeroQtyData(List<StockDetail> stockDetails)
        {
            foreach (var sandDetail in stockDetails)
            {
                if (sandDetail.BatchDetails != null && sandDetail.BatchDetails.Any())
                {
                    sandDetail.BatchDetails = sandDetail.BatchDetails.Where(x => x.TransactionQty != 0 || x.ConsumptionQty != 0).ToList();
                }
            }
            return stockDetails;
        }

        /// <summary>
        /// Subtracts wastage from the sand lines in place, matched by item. A wastage row counts
        /// only when it has at least one batch row; then its ConsumedQty and Consumption are taken
        /// off, so 12 minus 2 leaves 10. Lines with an empty item id or no matching wastage stay
        /// unchanged.
        /// </summary>
        private List<StockDetail> ReturnSandDeduction(List<StockDetail> sandDetails, List<StockDetail> ReturnSandWastages)
        {
            foreach (var sand in sandDetails)
            {
                if (sand.PurchaseItemID != Guid.Empty)
                {
                    var returnSandWastage = ReturnSandWastages.FirstOrDefault(m => m.PurchaseItemID == sand.PurchaseItemID);
                    if (returnSandWastage != null && returnSandWastage.BatchDetails?.Count > 0)
                    {
                        sand.ConsumedQty = sand.ConsumedQty - returnSandWastage.ConsumedQty;
                        sand.Consumption = sand.Consumption - returnSandWastage.Consumption;
                    }
                }
            }
            return sandDetails;
        }
        /// <summary>
        /// Batch-level counterpart of ReturnSandDeduction. Each batch row loses the ConsumptionQty
        /// and ActualQty of the wastage row matching its item, ReferenceId and RawBatchId, so
        /// consumption 10 with wastage 3 leaves 7. SandDetails is changed in place and returned.
        /// </summary>
        private List<BatchDetail> CalculateSandDeductionBatchWise(ReturnSandDeductionBatchWiseRequest requestModel)
        {
            foreach (var sandDetail in requestModel.SandDetails)
            {

                if (requestModel.SandWastages != null && requestModel.SandWastages.Count > 0)
                {
                    var returnSandWastage = requestModel.SandWastages.FirstOrDefault(m => m.PurchaseItemID == sandDetail.PurchaseItemID && m.ReferenceId == sandDetail.ReferenceId && m.RawBatchId == sandDetail.RawBatchId);
                    if (returnSandWastage != null)
                    {
                        sandDetail.ConsumptionQty = sandDetail.ConsumptionQty - returnSandWastage.ConsumptionQty;
                        sandDetail.ActualQty = sandDetail.ActualQty - returnSandWastage.ActualQty;
                    }
                }
            }
            return requestModel.SandDetails;
        }
        /// <summary>
        /// Chooses where the batch rows come from. Without a wax part batch id, batches are loaded
        /// from stock and filled greedily. With one, the request's own batch rows for this item are
        /// used, and they are cleared and refilled only when ReAssignStock is set. The result
        /// replaces the stock line's BatchDetails only when it holds at least one row.
        /// </summary>
        private async Task<StockDetail> AssignBatchQtyAndGetStockDetail(AssignBatchQuantityRequest requestModel)
        {
            var purchaseItemId = requestModel.StockDetail.PurchaseItemID;
            var batchstock = requestModel.StockDetail.Consumption;
            List<BatchDetail> batchDetails = null;

            {
                if (requestModel.WaxPartBatchID == null || requestModel.WaxPartBatchID == Guid.Empty)//if routing or bom
                {
                    batchDetails = await AssignBatchQty(purchaseItemId, batchstock, requestModel.ItemInvMethod, requestModel.PlantId).ConfigureAwait(false);
                }
                else
                {
                    if (requestModel.BatchDetails != null && requestModel.BatchDetails.Count > 0)
                    {
                        // Only batch rows for this line's item are kept; rows for other items in
                        // the request are ignored.
                        batchDetails = requestModel.BatchDetails.Where(m => m.PurchaseItemID == purchaseItemId).ToList();
                    }

                    decimal ConsumptionQty = batchstock;
                    decimal Temp = batchstock;
                    if (batchDetails != null && batchDetails.Count > 0)
                    {
                        // Refill example: consumption 7, batch A with ActualQty 3 and BatchStock
                        // 5, batch B with ActualQty 2 and BatchStock 4. A takes 5 (TransactionQty
                        // -3-5 = -8), leaving 2. B takes 2 (TransactionQty -2-2 = -4), and the
                        // loop stops.
                        if (requestModel.ReAssignStock)
                        {
                            foreach (var batch in batchDetails)
                            {
                                batch.ConsumptionQty = 0;
                                batch.TransactionQty = -batch.ActualQty - batch.ConsumptionQty;
                                // Batches with no previous ActualQty keep zero consumption and are
                                // skipped in the refill.
                                if (ConsumptionQty > 0 && batch.ActualQty > 0)
                                {
                                    decimal TempQty = Temp;
                                    Temp = Temp - batch.BatchStock;
                                    if (Temp <= 0)
                                    {
                                        batch.ConsumptionQty = TempQty;
                                        batch.TransactionQty = -batch.ActualQty - TempQty;
                                        break;
                                    }
                                    batch.ConsumptionQty = batch.BatchStock;
                                    batch.TransactionQty = -batch.ActualQty - batch.BatchStock;
                                }
                            }
                        }
                    }
                }
            }
            if (batchDetails != null && batchDetails.Count > 0)
            {
                requestModel.StockDetail.BatchDetails = batchDetails;
            }
            return requestModel.StockDetail;
        }

        /// <summary>
        /// Loads the item's batch stock for the plant and fills batches in the order returned until
        /// the quantity is used up. Example: with 10 needed and batch stocks 4, 5 and 3, the first
        /// two are taken fully and the third takes 1. For inventory method 2 only TransactionQty is
        /// set. Zero returns null without a lookup, and a negative quantity returns the loaded rows
        /// unchanged. If stock runs short, every batch is taken fully and the rest stays
        /// unassigned.
        /// </summary>
        private async Task<List<BatchDetail>> AssignBatchQty(Guid purchaseItemId, decimal batchstock, int itemInvMethod, int plantId)
        {
            List<BatchDetail> batchDetails = null;
            if (batchstock != 0)
            {
                batchDetails = await GetItemwiseBatchStock(purchaseItemId, plantId).ConfigureAwait(false);
                if (batchDetails != null && batchDetails.Count > 0)
                {
                    decimal Temp = batchstock;
                    foreach (var batch in batchDetails)
                    {
                        // The test is on the original quantity, not the remainder; the break below
                        // ends the loop once the remainder is covered.
                        if (batchstock > 0)
                        {
                            decimal TempQty = Temp;
                            Temp = Temp - batch.BatchStock;
                            if (Temp <= 0)
                            {
                                if (itemInvMethod != 2)
                                {
                                    batch.ConsumptionQty = TempQty;
                                }
                                batch.TransactionQty = TempQty;
                                break;
                            }

                            if (itemInvMethod != 2)
                            {
                                batch.ConsumptionQty = batch.BatchStock;
                            }
                            batch.TransactionQty = batch.BatchStock;
                        }
                    }
                }
            }
            return batchDetails;
        }

        /// <summary>
        /// Splits one sand line's Consumption across batches for FetchSandMaterialConsumption. An
        /// empty CoreProductionId means a new entry, so batches come from current stock. For an
        /// existing entry, the batch rows come from the request's SandWastages when IsFromBatch is
        /// set. On update with ReAssignStock and SetActual, they come from the consumption already
        /// saved against the selected core line.
        /// </summary>
        public async Task<List<BatchDetail>> AssignBatchQty(FetchSandMaterialConsumptionRequest request, StockDetail stockDetail)
        {
            decimal batchstock = stockDetail.Consumption;
            List<BatchDetail> stockWiseBatchDetails = null;
            if (request.CoreProductionId == Guid.Empty)// Insert
            {
                stockWiseBatchDetails = await AssignBatchQty(stockDetail.PurchaseItemID, batchstock, request.ItemInvMethod, request.PlantId).ConfigureAwait(false);
            }
            else
            {
                if (request.IsFromBatch)
                {
                    //changes for helper screen, because it does not contain batchstock
                    if (request.SandWastages != null && request.SandWastages.Any(x => x.PurchaseItemID == stockDetail.PurchaseItemID))
                        stockWiseBatchDetails = request.SandWastages.Where(x => x.PurchaseItemID == stockDetail.PurchaseItemID).ToList();
                }
                else
                {
                    // Filled only on the update path with SetActual and a saved core line. In the
                    // other branches it stays empty, so no rows are selected there.
                    List<BatchDetail> batchDetails = new List<BatchDetail>();
                    if (request.IsUpdate && request.ReAssignStock)// Update
                    {
                        // CoreDetailsGridRow is a zero-based index into CoreDetails that picks the
                        // core line being edited.
                        var coreDetail = request.CoreDetails.ElementAt(request.CoreDetailsGridRow);
                        if (request.SetActual && coreDetail.CoreProductionId != Guid.Empty)
                        {
                            DAL.Models.Request.DieProductionRequestContext requestContext = new DAL.Models.Request.DieProductionRequestContext()
                            {
                                ReferanceId = coreDetail.CoreProductionId.ToString(),
                                PurchaseItemId = stockDetail.PurchaseItemID,
                                PlantId = request.PlantId,
                                EntityId = request.EntityId
                            };
                            // The saved core production id serves as the reference for the stored
                            // consumption. For a sand wastage line, the wastage is subtracted
                            // batch by batch before the rows are reused.
                            var dtBatchStockEditData = await _dieProductionDataProvider.FetchConsumptionBatchDetail(requestContext);
                            if (dtBatchStockEditData != null)
                            {
                                batchDetails = dtBatchStockEditData.ToList<BatchDetail>();
                                if (coreDetail.IsSandWastage > 0)
                                {
                                    var objRequestModel = new ReturnSandDeductionBatchWiseRequest()
                                    {
                                        SandDetails = batchDetails,
                                        SandWastages = request.SandWastages
                                    };
                                    batchDetails = CalculateSandDeductionBatchWise(objRequestModel);
                                }

                            }
                            if (batchDetails != null && batchDetails.Any(x => x.PurchaseItemID == stockDetail.PurchaseItemID))
                                stockWiseBatchDetails = batchDetails.Where(x => x.PurchaseItemID == stockDetail.PurchaseItemID).ToList();

                        }
                        else
                        {
                            if (batchDetails != null && batchDetails.Any(x => x.PurchaseItemID == stockDetail.PurchaseItemID))
                                stockWiseBatchDetails = batchDetails.Where(x => x.PurchaseItemID == stockDetail.PurchaseItemID).ToList();
                        }
                    }
                    else//else condition for update operation and stock edit functionality
                    {
                        if (batchDetails != null && batchDetails.Any(x => x.PurchaseItemID == stockDetail.PurchaseItemID))
                            stockWiseBatchDetails = batchDetails.Where(x => x.PurchaseItemID == stockDetail.PurchaseItemID).ToList();
                    }
                }




                decimal ConsumptionQty = batchstock;
                decimal Temp = batchstock;
                if (stockWiseBatchDetails != null && stockWiseBatchDetails.Count > 0)
                {
                    // Reallocation first clears previous consumption (except for inventory method
                    // 2). On update it also starts TransactionQty at minus the batch's previous
                    // ActualQty, so the refill produces the net change. Example: need 6, with
                    // batches (ActualQty 2, stock 4) and (ActualQty 0, stock 5). TransactionQty
                    // starts at -2 and 0; the first batch takes 4 (TransactionQty 2) and the
                    // second takes 2 (TransactionQty 2).
                    if (request.ReAssignStock)
                    {
                        foreach (var stock in stockWiseBatchDetails)
                        {
                            if (request.ItemInvMethod != 2)
                            {
                                stock.ConsumptionQty = 0;
                            }
                            if (request.IsUpdate)
                            {
                                stock.TransactionQty = stock.ActualQty == 0 ? 0 : -stock.ActualQty;
                            }
                        }
                        foreach (var stock in stockWiseBatchDetails)
                        {
                            if (ConsumptionQty > 0)
                            {
                                decimal TempQty = Temp;
                                Temp = Temp - stock.BatchStock;
                                if (Temp <= 0)
                                {
                                    if (request.ItemInvMethod != 2)
                                    {
                                        stock.ConsumptionQty = TempQty;
                                    }
                                    stock.TransactionQty = stock.TransactionQty + TempQty;
                                    break;
                                }

                                if (request.ItemInvMethod != 2)
                                {
                                    stock.ConsumptionQty = stock.BatchStock;
                                }
                                stock.TransactionQty = stock.TransactionQty + stock.BatchStock;
                            }
                        }
                    }
                }
            }
            // When nothing was found, the line keeps the BatchDetails it already had, and that
            // list is what gets returned.
            if (stockWiseBatchDetails?.Count > 0)
            {
                stockDetail.BatchDetails = stockWiseBatchDetails;
            }
            return stockDetail.BatchDetails;
        }

        /// <summary>
        /// Totals NewSand over the core lines, ignoring zero and negative values; a null or empty
        /// list gives 0.
        /// </summary>
        private decimal SetNewSandCalculation(List<CoreDetail> coreDetails)
        {
            decimal newSandConsumptionWeight = 0;
            if (coreDetails != null && coreDetails.Count > 0)
            {
                foreach (var coreDetail in coreDetails)
                {
                    if (coreDetail.NewSand > 0)
                    {
                        newSandConsumptionWeight = newSandConsumptionWeight + coreDetail.NewSand;
                    }
                }
            }
            return newSandConsumptionWeight;
        }

        /// <summary>
        /// Batch stock rows for one item and plant, using the OtherConsumption page setting of the
        /// shared stock query. The allocation methods fill batches in the order of these rows.
        /// </summary>
        private async Task<List<BatchDetail>> GetItemwiseBatchStock(Guid purchaseItemId, int plantId)
        {
            var requestModel = new DAL.Models.GetMachineShopEntry()
            {
                PageName = "OtherConsumption",
                purchaseItemId = purchaseItemId,
                PlantId = plantId,

            };
            DataTable batchWiseStockResult = await _productionDataProvider.GetItemwiseBatchwiseStock(requestModel).ConfigureAwait(false);
            List<BatchDetail> response = batchWiseStockResult.ToList<BatchDetail>();
            return response;
        }

        /// <summary>
        /// Serializes a list under a root element named by the caller. A null or empty list gives
        /// an empty string rather than an empty root, and the insert and update requests pass that
        /// string on.
        /// </summary>
        private string ConvertListToXml<T>(List<T> list, string rootName)
        {
            if (list == null || list.Count == 0) return string.Empty;

            // A new serializer is built on each call, with the root override so the list element
            // takes its name from rootName.
            var xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(List<T>), new System.Xml.Serialization.XmlRootAttribute(rootName));

            using (StringWriter textWriter = new StringWriter())
            {
                xmlSerializer.Serialize(textWriter, list);
                return textWriter.ToString();
            }
        }

        /// <summary>
        /// Serializes one object under its type's own root, and null gives an empty string. The
        /// roots built by the save methods are never null, so they always produce XML.
        /// </summary>
        private string ConvertToXml<T>(T root)
        {
            if (root == null) return string.Empty;

            var xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(T));

            using (StringWriter textWriter = new StringWriter())
            {
                xmlSerializer.Serialize(textWriter, root);
                return textWriter.ToString();
            }
        }

        /// <summary>
        /// Save pipeline for a new entry, where the order matters. Validation comes first, then the
        /// combined batch-stock check, which also sets NewSandConsumptionWeight (sent as
        /// NewSandWeight below). Wastage is then merged into the core lines before
        /// ProcessCoreDetails compares batch sums against ConsumedQty. Any failing step returns its
        /// errors without touching the database.
        /// </summary>
        public async Task<CommonResponse> InsertCoreProduction(CoreProductionCreateRequest requestModel)
        {
            var errors = ValidateCoreProductionCreateRequest(requestModel);
            if (errors.Any())
            {
                return new CommonResponse
                {
                    ErrorDetails = errors
                };
            }


            var isBatchStockProper = CheckBatchStock(requestModel);
            if (!isBatchStockProper)
            {
                errors = new List<ErrorDetail>() { new ErrorDetail() { FieldName = "Stock", Message = "Batchwise allocation not proper, please allocate again" } };
                return new CommonResponse()
                {
                    ErrorDetails = errors
                };
            }

            // MergeSandWastage changes the core lines in place, so the XML sent below already
            // includes returned wastage.
            requestModel.CoreDetails = MergeSandWastage(requestModel.CoreDetails, requestModel.ReturnSandWastages);
            var processResult = ProcessCoreDetails(requestModel.CoreDetails, true);
            if (processResult.error != null)
            {
                errors.Add(processResult.error);
                return new CommonResponse()
                {
                    ErrorDetails = errors
                };
            }
            requestModel.CoreDetails = processResult.coreDetails;
            //check plant where user map
            var plantUserStatus = _plantDataProvider.IsPlantwiseuser(requestModel.PlantId, requestModel.EntityId);
            // A plant status of 3 stops the save; any other value lets it continue.
            if (plantUserStatus == 3)
            {
                errors.Add(new ErrorDetail()
                {
                    Message = "User is not mapped with any plant, Please map user first with the plant."
                });
                return new CommonResponse
                {
                    ErrorDetails = errors
                };
            }

            // The entry number is generated only after every check has passed.
            var entryNo = await FetchEntryNumber(requestModel.EntityId, requestModel.CoreDate).ConfigureAwait(false);
            // The XML payloads are built from the merged and cleaned core lines, while reason
            // masters and helpers are wrapped as given.
            var coreDetailsRoot = PrepareCoreDetailsRoot(requestModel.CoreDetails);
            var planningReasonRoot = new PlanningReasonRoot
            {
                ReasonMasters = requestModel.ReasonMaster
            };
            var moldingHelperRoot = new MoldingHelperRoot
            {
                Helpers = requestModel.MoldHelpers
            };

            var xmlCoreDetails = ConvertToXml(coreDetailsRoot);
            var xmlReturnSandWastageDetails = ConvertListToXml(requestModel.ReturnSandWastages, "SandWastageDetails");
            var xmlPlanningReason = ConvertToXml(planningReasonRoot);
            var xmlMoldingHelper = ConvertToXml(moldingHelperRoot);
            // CoreName joins the date, formatted as two-digit day, abbreviated month and
            // four-digit year, with the core box and sand type names, each part followed by a
            // slash. CoreProductionType is 1 for automatic production and 2 otherwise.
            DAL.Models.Request.CoreProduction.DBCoreProductionCreateRequest dbRequestModel = new DAL.Models.Request.CoreProduction.DBCoreProductionCreateRequest()
            {
                EntityId = requestModel.EntityId,
                EntryNo = entryNo,
                CoreName = requestModel.CoreDate.Date.ToString("dd MMM yyyy") + "/" + requestModel.CoreBoxName + "/" + requestModel.SandTypeName + "/",
                CoreDate = requestModel.CoreDate,
                StartTime = requestModel.StartTime,
                EndTime = requestModel.EndTime,
                CastingId = requestModel.CastingId,
                CoreMakerId = requestModel.CoreMakerId,
                SandTypeId = requestModel.SandTypeId,
                CoreBoxId = requestModel.CoreBoxId,
                CoreShiftId = requestModel.CoreShiftId,
                MachineId = requestModel.MachineId,
                CoreProductionType = requestModel.IsAutoCoreProduction ? 1 : 2,
                ApproxConsumedSandWeight = requestModel.ApproxConsumedSandWeight,
                NewSandWeight = requestModel.NewSandConsumptionWeight,
                ShotsNumber = requestModel.ShotsNumber,
                SandWastage = requestModel.SandWastageInKg,
                SandReasonId = requestModel.SandReasonId,
                CreatedOn = DateTime.Now,
                ModifiedOn = DateTime.Now,
                Remarks = !string.IsNullOrEmpty(requestModel.Remarks) ? requestModel.Remarks.Trim() : "",
                CorePlantId = requestModel.CorePlantId,
                PlantMasterId = requestModel.PlantMasterId,
                UserId = requestModel.UserId,
                IsInwardBatchWise = requestModel.IsInwardBatchWise,
                IsConsumptionMethod = requestModel.IsConsumptionMethod,
                XmlCoreDetails = xmlCoreDetails,
                XmlReturnSandWastageDetails = xmlReturnSandWastageDetails,
                XmlReasonDelay = xmlPlanningReason,
                XmlMoldingHelper = xmlMoldingHelper,
            };
            int dbResult = await _coreProductionRegisterDataProvider.InsertCoreProduction(dbRequestModel);
            // Results 1, -2 and -7 are all returned as Data, with the code as a string, and the
            // caller interprets them. Any other result becomes a generic error.
            if (dbResult == 1 || dbResult == -2 || dbResult == -7)
            {
                return new CommonResponse { Data = dbResult.ToString() };
            }
            else
            {
                errors.Add(new ErrorDetail()
                {
                    Message = "Data not saved, Something went wrong!"
                });
            }
            return new CommonResponse
            {
                ErrorDetails = errors
            };
        }

        /// <summary>
        /// Same pipeline as InsertCoreProduction, with update rules: batch sums are compared
        /// against Consumption, no plant check is made and no entry number is generated.
        /// ModifiedDateTime is sent along, and results -3 and -4 report that the entry was changed
        /// or deleted elsewhere.
        /// </summary>
        public async Task<CommonResponse> UpdateCoreProduction(CoreProductionUpdateRequest requestModel)
        {
            var errors = ValidateCoreProductionCreateRequest(requestModel);
            if (errors.Any())
            {
                return new CommonResponse
                {
                    ErrorDetails = errors
                };
            }

            var isBatchStockProper = CheckBatchStock(requestModel);
            if (!isBatchStockProper)
            {
                errors = new List<ErrorDetail>() { new ErrorDetail() { FieldName = "Stock", Message = "Batchwise allocation not proper, please allocate again" } };
                return new CommonResponse()
                {
                    ErrorDetails = errors
                };
            }
            requestModel.CoreDetails = MergeSandWastage(requestModel.CoreDetails, requestModel.ReturnSandWastages);
            var processResult = ProcessCoreDetails(requestModel.CoreDetails, false);
            if (processResult.error != null)
            {
                errors.Add(processResult.error);
                return new CommonResponse()
                {
                    ErrorDetails = errors
                };
            }
            requestModel.CoreDetails = processResult.coreDetails;
            var coreDetailsRoot = PrepareCoreDetailsRoot(requestModel.CoreDetails);
            var planningReasonRoot = new PlanningReasonRoot
            {
                ReasonMasters = requestModel.ReasonMaster
            };
            var moldingHelperRoot = new MoldingHelperRoot
            {
                Helpers = requestModel.MoldHelpers
            };

            var xmlCoreDetails = ConvertToXml(coreDetailsRoot);
            var xmlReturnSandWastageDetails = ConvertListToXml(requestModel.ReturnSandWastages, "SandWastageDetails");
            var xmlPlanningReason = ConvertToXml(planningReasonRoot);
            var xmlMoldingHelper = ConvertToXml(moldingHelperRoot);
            var dbRequestModel = new DAL.Models.Request.CoreProduction.DBCoreProductionUpdateRequest()
            {
                CoreProductionMasterId = requestModel.CoreProductionMasterId,
                CoreDate = requestModel.CoreDate,
                StartTime = requestModel.StartTime,
                EndTime = requestModel.EndTime,
                CoreMakerId = requestModel.CoreMakerId,
                SandTypeId = requestModel.SandTypeId,
                CoreBoxId = requestModel.CoreBoxId,
                CoreShiftId = requestModel.CoreShiftId,
                MachineId = requestModel.MachineId,
                CoreProductionType = requestModel.IsAutoCoreProduction ? 1 : 2,
                ApproxConsumedSandWeight = requestModel.ApproxConsumedSandWeight,
                NewSandWeight = requestModel.NewSandConsumptionWeight,
                ShotsNumber = requestModel.ShotsNumber,
                SandWastage = requestModel.SandWastageInKg,
                SandReasonId = requestModel.SandReasonId,
                CastingId = requestModel.CastingId,
                CreatedOn = DateTime.Now,
                ModifiedOn = DateTime.Now,
                ModifiedDateTime = requestModel.ModifiedDateTime,
                EntityId = requestModel.EntityId,
                Remarks = !string.IsNullOrEmpty(requestModel.Remarks) ? requestModel.Remarks.Trim() : "",
                CorePlantId = requestModel.CorePlantId,
                PlantMasterId = requestModel.PlantMasterId,
                UserId = requestModel.UserId,
                IsInwardBatchWise = requestModel.IsInwardBatchWise,
                IsConsumptionMethod = requestModel.IsConsumptionMethod,
                XmlCoreDetails = xmlCoreDetails,
                XmlReturnSandWastageDetails = xmlReturnSandWastageDetails,
                XmlReasonDelay = xmlPlanningReason,
                XmlMoldingHelper = xmlMoldingHelper
            };
            int dbResult = await _coreProductionRegisterDataProvider.UpdateCoreProduction(dbRequestModel);
            // Unlike insert, every result other than 1 is an error here. Codes -2, -3, -4 and -7
            // get their own messages, and any other code gets a generic one.
            if (dbResult == 1)
            {
                return new CommonResponse { Data = "dbResult: 1, Data updated successfully" };
            }
            else if (dbResult == -2 || dbResult == -3 || dbResult == -4 || dbResult == -7)
            {
                if (dbResult == -2)
                { errors.Add(new ErrorDetail() { Message = "dbResult: -2, Not Enough Stock" }); }
                else if (dbResult == -3)
                { errors.Add(new ErrorDetail() { Message = "dbResult: -3, This entry has already been modified from another terminal. Please refresh the page." }); }
                else if (dbResult == -4)
                { errors.Add(new ErrorDetail() { Message = "dbResult: -4, This entry has already been deleted from another terminal. Please refresh the page." }); }
                else if (dbResult == -7)
                { errors.Add(new ErrorDetail() { Message = "dbResult: -7, Stock mismatch. Unable to save the entry." }); }
                return new CommonResponse
                {
                    ErrorDetails = errors
                };
            }
            else
            {
                errors.Add(new ErrorDetail()
                {
                    Message = "Data not saved, Something went wrong!"
                });
                return new CommonResponse
                {
                    ErrorDetails = errors
                };
            }
        }
        /// <summary>
        /// Maps core lines to the XML classes sent to the database. Each core line always gets a
        /// StockXML wrapper with a DocumentElement, even with no stock lines, while a stock line's
        /// batch wrapper is null when it has no batches. Some names change on the way: CoreName
        /// becomes CoreBoxName, CoreCasting becomes corepercasting and ReasonId becomes ReasonID.
        /// </summary>
        private static CoreDetailsRoot PrepareCoreDetailsRoot(List<CoreDetail> coreDetails)
        {
            var xmlCoreDetails = new List<XmlCoreDetail>();
            if (coreDetails != null && coreDetails.Count > 0)
            {
                foreach (var coreDetail in coreDetails)
                {
                    var stockDetails = new StockXmlWrapper()
                    {
                        DocumentElement = new StockXmlDocumentElement()
                    };
                    if (coreDetail.StockDetails != null && coreDetail.StockDetails.Count > 0)
                    {
                        var xmlStockDetails = new List<XmlStockDetail>();
                        foreach (var sandDetail in coreDetail.StockDetails)
                        {
                            BatchDetailXmlWrapper batchDetailsWrapper = null;
                            if (sandDetail.BatchDetails != null && sandDetail.BatchDetails.Count > 0)
                            {
                                batchDetailsWrapper = new BatchDetailXmlWrapper()
                                {
                                    DocumentElement = new BatchDetailXmlDocumentElement()
                                    {
                                        BatchDetails = sandDetail.BatchDetails
                                    }
                                };
                            }
                            var xmlStockDetail = new XmlStockDetail
                            {
                                ItemName = sandDetail.ItemName,
                                ItemCode = sandDetail.ItemCode,
                                PurchaseItemID = sandDetail.PurchaseItemID,
                                Density = sandDetail.Density,
                                Qty = sandDetail.Qty,
                                SandGroup = sandDetail.SandGroup,
                                Stock = sandDetail.Stock,
                                Exclude = sandDetail.Exclude,
                                NewOrReturn = sandDetail.NewOrReturn,
                                SandTypeId = sandDetail.SandTypeId,
                                Mapping = sandDetail.Mapping,
                                PerCavity = sandDetail.PerCavity,
                                PerMold = sandDetail.PerMold,
                                ConsumedQty = sandDetail.ConsumedQty,
                                Consumption = sandDetail.Consumption,
                                ReclaimPercentage = sandDetail.ReclaimPercentage,
                                BatchDetailXmlWrapper = batchDetailsWrapper,
                                OpeningStock = sandDetail.OpeningStock,
                                UsagePer = sandDetail.UsagePer
                            };
                            xmlStockDetails.Add(xmlStockDetail);
                        }

                        stockDetails.DocumentElement.StockDetails = xmlStockDetails;
                    }
                    xmlCoreDetails.Add(new XmlCoreDetail
                    {
                        CoreBoxName = coreDetail.CoreName,
                        Cavity = coreDetail.Cavity,
                        corepercasting = coreDetail.CoreCasting,
                        CoreQty = coreDetail.CoreQty,
                        Weight = coreDetail.Weight,
                        OkQty = coreDetail.OkQty,
                        RejectedQty = coreDetail.RejectedQty,
                        ReasonXML = coreDetail.ReasonXML,
                        OkWeight = coreDetail.OkWeight,
                        RejectedWeight = coreDetail.RejectedWeight,
                        CoreMasterId = coreDetail.CoreMasterId,
                        CoreBoxId = coreDetail.CoreBoxId,
                        ApproxWeight = coreDetail.ApproxWeight,
                        ReasonID = coreDetail.ReasonId,
                        NewSand = coreDetail.NewSand,
                        OkTempQty = coreDetail.OkTempQty,
                        CoreProductionId = coreDetail.CoreProductionId,
                        IsSandWastage = coreDetail.IsSandWastage,
                        StockXML = stockDetails
                    });
                }
            }
            // An empty or null list still gives a root with an empty CoreDetails list, so the
            // serialized XML is never empty.
            var coreDetailsRoot = new CoreDetailsRoot()
            {

                CoreDetails = xmlCoreDetails,
            };
            return coreDetailsRoot;
        }
    }
}
