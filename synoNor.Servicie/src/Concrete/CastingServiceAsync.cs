/*
 * Serves casting lookups and casting upkeep for the service layer. Most methods either fill a DAL
 * CastingRequestContext or pass their arguments straight to a data provider, then return typed
 * rows or rows reshaped by GlobleFunctionsHelper. Provider calls that return tasks are awaited
 * with ConfigureAwait(false). Synchronous DataTable and DataSet calls run on the caller's thread
 * and are wrapped in Task.FromResult. InsertCastings checks a batch against company, pattern and
 * metal lookups, gathers per-field errors, and sends the accepted castings with their metal rows
 * to one bulk insert. UploadCastingImages writes files into the casting file directory and records
 * them through the casting provider, while GetCastingMetalDetails reads that directory to build
 * download links.
 */
using AutoMapper;
using CommonUtilities;
using DAL;
using DAL.Models;
using synoNor.Common;
using synoNor.Common.Extension;
using synoNor.Common.Helper;
using synoNor.Common.Models;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using static synoNor.Common.Extension.DataTableExtension;
using CommonResponse = synoNor.Common.Models.CommonResponse;

namespace synoNor.Servicie.Concrete
{
    /// <summary>
    /// Implements ICastingServiceAsync on ServiceBase. ServiceBase receives the AutoMapper
    /// instance, and GenerateErrorLog, which InsertCastings calls, is not declared in this class.
    /// Apart from the injected references, the service keeps no per-request fields, so calls share
    /// no mutable state through the instance.
    /// </summary>
    public class CastingServiceAsync : ServiceBase, ICastingServiceAsync
    {
        private IGenericQueryServiceAsync _QueryService;
        /// <summary>
        /// Each provider below is set once in the constructor and only read after that. Methods
        /// choose the provider by the kind of data, not by the name of the method that calls it:
        /// GetSupplierOfJobOut uses the customer provider, and GetPlanningCasting uses the
        /// production provider.
        /// </summary>
        private CastingDataProvider _CastingDataProvider;
        private CustomerDataProvider _CustomerDataProvider;
        private MetalDataProvider _MetalDataProvider;
        private ProductionDataProvider _ProductionDataProvider;
        private ProcessDataProvider _ProcessDataProvider;
        /// <summary>
        /// Receives every collaborator by injection and passes only the mapper to the base class.
        /// The remaining references are copied into fields unchanged, and nothing is checked for
        /// null here.
        /// </summary>
        public CastingServiceAsync(IMapper mapper, IGenericQueryServiceAsync QueryService, CastingDataProvider castingDataProvider, CustomerDataProvider customerDataProvider, MetalDataProvider metalDataProvider, ProductionDataProvider productionDataProvider, ProcessDataProvider processDataProvider) : base(mapper)
        {
            _QueryService = QueryService;
            _CastingDataProvider = castingDataProvider;
            _CustomerDataProvider = customerDataProvider;
            _MetalDataProvider = metalDataProvider;
            _ProductionDataProvider = productionDataProvider;
            _ProcessDataProvider = processDataProvider;
        }

        /// <summary>
        /// Packs the lookup filters into a fresh CastingRequestContext and lets the casting
        /// provider run the query for SetCastingDetail rows. Context properties not set here keep
        /// their default values, so callers cannot set IsTestBarNotRequired or CastingName through
        /// this method.
        /// </summary>
        public async Task<IEnumerable<SetCastingDetail>> GetCastingName(int EntityID, string plantId, Guid CastingId, int AssemblyNotFetch, int IsForging, int isallLoad, Guid CustomerId, int viewPartNo = 1)
        {
            DAL.Models.CastingRequestContext castingRequestContext = new DAL.Models.CastingRequestContext();
            // EntityID is already an int, so Convert.ToInt32 returns the same value unchanged.
            castingRequestContext.EntityId = Convert.ToInt32(EntityID);
            castingRequestContext.PlantId = plantId;
            castingRequestContext.CastingId = CastingId;
            castingRequestContext.AssemblyNotFetch = AssemblyNotFetch;
            // viewPartNo defaults to 1 when the caller leaves it out, and it is copied to the
            // context as it stands.
            castingRequestContext.ViewPartNo = viewPartNo;
            castingRequestContext.IsForging = IsForging;
            castingRequestContext.isallLoad = isallLoad;
            castingRequestContext.CustomerId = CustomerId;

            // ConfigureAwait(false) lets the continuation resume on any thread instead of the
            // captured request context. Code after an await in these methods therefore must not
            // rely on that context.
            return await _CastingDataProvider.GetCastingNameAsync<SetCastingDetail>(castingRequestContext).ConfigureAwait(false);
        }

        /// <summary>
        /// Same context-building pattern as GetCastingName, with two more filters,
        /// isTestBarNotRequired and CastingName. The rows are projected into CastingNameCastingCode
        /// instead of SetCastingDetail.
        /// </summary>
        public async Task<IEnumerable<CastingNameCastingCode>> GetCastingNameCastingCodeAsync(int entityId, string plantId, bool isTestBarNotRequired, Guid CastingId, string CastingName, int IsForging, int isallLoad, int AssemblyNotFetch, Guid CustomerId, int viewPartNo = 1)
        {
            DAL.Models.CastingRequestContext castingRequestContext = new DAL.Models.CastingRequestContext();
            castingRequestContext.EntityId = Convert.ToInt32(entityId);
            castingRequestContext.PlantId = plantId;
            castingRequestContext.isTestBarNotRequired = isTestBarNotRequired;
            // viewPartNo is already an int, so Convert.ToInt32 leaves it unchanged.
            castingRequestContext.ViewPartNo = Convert.ToInt32(viewPartNo);
            castingRequestContext.CastingId = CastingId;
            castingRequestContext.CastingName = CastingName;
            castingRequestContext.IsForging = IsForging;
            castingRequestContext.AssemblyNotFetch = AssemblyNotFetch;
            castingRequestContext.isallLoad = isallLoad;
            castingRequestContext.CustomerId = CustomerId;
            return await _CastingDataProvider.GetCastingNameCastingCodeAsync<CastingNameCastingCode>(castingRequestContext).ConfigureAwait(false);
        }

        /// <summary>
        /// Takes the filters from a GetCastingDetail request. Unlike the other context builders, it
        /// passes viewPartNo as a separate argument to the provider instead of setting it on the
        /// context. CastingId is not copied, so the lookup is driven by CastingName.
        /// </summary>
        public async Task<IEnumerable<SetCastingDetail>> GetCastingCode(GetCastingDetail castingdetail)
        {
            DAL.Models.CastingRequestContext castingRequestContext = new CastingRequestContext();
            castingRequestContext.EntityId = Convert.ToInt32(castingdetail.EntityID);
            castingRequestContext.PlantId = castingdetail.plantId;
            castingRequestContext.CastingName = castingdetail.CastingName;
            castingRequestContext.AssemblyNotFetch = castingdetail.AssemblyNotFetch;
            castingRequestContext.isallLoad = castingdetail.isallLoad;
            castingRequestContext.IsForging = castingdetail.IsForging;
            castingRequestContext.CustomerId = castingdetail.CustomerId;
            return await _CastingDataProvider.GetCastingCodeFromCastingNameAsync<SetCastingDetail>(castingRequestContext, castingdetail.viewPartNo).ConfigureAwait(false);
        }
        /// <summary>
        /// Runs a synchronous provider call and returns its table as untyped rows.
        /// </summary>
        public async Task<IEnumerable<dynamic>> GetCastingWithPatternDetail(GetCastingDetail obj)
        {
            // MetalID is turned into text and back again, so its ToString result must parse as an
            // int. Empty or non-numeric text makes int.Parse throw FormatException before any
            // query runs.
            var dt = _CastingDataProvider.GetCastingDetail(obj.EntityID, obj.CastingId, int.Parse(obj.MetalID.ToString()));
            // Reshapes the DataTable into the List<Dictionary<string, object>> form that this
            // method and the other dynamic-returning lookups give back to callers.
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            // The work is already finished at this point. Task.FromResult only wraps the list so
            // the method fits the async interface.
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Route-card lookups take menuId as well as entity and plant. The name lookup is keyed by
        /// casting id, and the code lookup that follows is keyed by the chosen name.
        /// </summary>
        public async Task<IEnumerable<SetCastingDetail>> GetRouteCardWiseCastingName(Guid castingId, long menuId, long entityId, string plantId)
        {
            return await _CastingDataProvider.GetRouteCardWiseCastingNameAsync<SetCastingDetail>(castingId, menuId, entityId, plantId).ConfigureAwait(false);
        }
        public async Task<IEnumerable<SetCastingDetail>> GetRouteCardWiseCastingCode(string castingName, long menuId, long entityId, string plantId)
        {
            return await _CastingDataProvider.GetRouteCardWiseCastingCodeAsync<SetCastingDetail>(castingName, menuId, entityId, plantId).ConfigureAwait(false);
        }
        /// <summary>
        /// EntityID is cast to long for the provider. The metals returned are the ones linked to
        /// the given casting within the plant.
        /// </summary>
        public async Task<IEnumerable<SetMetalDetail>> GetCastingWiseMetal(GetCastingDetail castingdetail)
        {
            return await _CastingDataProvider.GetCastingWiseMetalAsync<SetMetalDetail>(castingdetail.CastingId, (long)castingdetail.EntityID, castingdetail.PlantID).ConfigureAwait(false);
        }
        /// <summary>
        /// Both part and weight details for a casting are keyed by the pair of casting id and metal
        /// id, because one casting can carry several metals.
        /// </summary>
        public async Task<IEnumerable<SetCastingDetail>> GetCastingWisePartDetail(Guid castingId, long metalId, long menuId)
        {
            return await _CastingDataProvider.GetCastingWisePartDetailAsync<SetCastingDetail>(castingId, metalId, menuId).ConfigureAwait(false);
        }
        public async Task<IEnumerable<SetCastingDetail>> GetCastingWiseWeightDetail(Guid castingId, long metalId)
        {
            return await _CastingDataProvider.GetCastingWiseWeightDetailAsync<SetCastingDetail>(castingId, metalId).ConfigureAwait(false);
        }
        /// <summary>
        /// The machine-shop pair works like the route-card pair: a name is looked up by casting id
        /// first, then codes are looked up by that name. Both are narrowed by machine, process,
        /// entity and plant.
        /// </summary>
        public async Task<IEnumerable<SetCastingDetail>> GetMachineShopCastingName(Guid castingId, Guid machineId, Guid processId, long entityId, string plantId)
        {
            return await _CastingDataProvider.GetMachineShopCastingNameAsync<SetCastingDetail>(castingId, machineId, processId, entityId, plantId).ConfigureAwait(false);
        }
        public async Task<IEnumerable<SetCastingDetail>> GetMachineShopCastingCode(string castingName, Guid machineId, Guid processId, long entityId, string plantId)
        {
            return await _CastingDataProvider.GetMachineShopCastingCodeAsync<SetCastingDetail>(castingName, machineId, processId, entityId, plantId).ConfigureAwait(false);
        }
        /// <summary>
        /// Loads the image rows stored for the given id. This is a plain database read; no file on
        /// disk is checked here.
        /// </summary>
        public async Task<IEnumerable<SetImageDetails>> GetImages(Guid id)
        {
            return await _CastingDataProvider.GetImagesAsync<SetImageDetails>(id).ConfigureAwait(false);
        }
        /// <summary>
        /// The dispatch lookups send fixed values false and null along with the entity and plant.
        /// Convert.ToInt32 on a long throws OverflowException when the entity id lies outside the
        /// int range.
        /// </summary>
        public async Task<IEnumerable<SetCastingDetail>> GetDispatchCastingName(long entityId, string plantIdString)
        {
            return await _CastingDataProvider.GetCastingNameForDispatchAsync<SetCastingDetail>(false, null, Convert.ToInt32(entityId), plantIdString).ConfigureAwait(false);
        }
        public async Task<IEnumerable<SetCastingDetail>> GetDispatchCastingCode(long entityId, string plantIdString)
        {
            return await _CastingDataProvider.GetCastingCodeForDispatchAsync<SetCastingDetail>(false, null, Convert.ToInt32(entityId), plantIdString).ConfigureAwait(false);
        }
        /// <summary>
        /// Fatch lookups narrow by entity and plant with the same int conversion of entityId as the
        /// dispatch methods, so the same overflow rule applies.
        /// </summary>
        public async Task<IEnumerable<SetCastingDetail>> FatchCastingName(Guid castingId, long entityId, string plantId)
        {
            return await _CastingDataProvider.FatchCastingNameAsync<SetCastingDetail>(castingId, Convert.ToInt32(entityId), plantId).ConfigureAwait(false);
        }
        public async Task<IEnumerable<SetCastingDetail>> FatchCastingCode(string castingName, long entityId, string plantId)
        {
            return await _CastingDataProvider.FatchCastingCodeAsync<SetCastingDetail>(castingName, Convert.ToInt32(entityId), plantId).ConfigureAwait(false);
        }
        /// <summary>
        /// Returns one stock record for the casting instead of a list.
        /// </summary>
        public async Task<SetStock> FetchCastingStock(Guid castingId)
        {
            return await _CastingDataProvider.FetchCastingStockAsync<SetStock>(castingId).ConfigureAwait(false);
        }
        /// <summary>
        /// The metal-driven pair reverses the usual filter order: names are listed per metal, and
        /// codes are listed per name together with the metal.
        /// </summary>
        public async Task<IEnumerable<SetCastingDetail>> FetchCastingCodeFromMetal(string castingName, long metalId, long entityId, string plantId)
        {
            return await _CastingDataProvider.FetchCastingCodeFromMetalAsync<SetCastingDetail>(castingName, metalId, entityId, plantId).ConfigureAwait(false);
        }
        public async Task<IEnumerable<SetCastingDetail>> FetchCastingNameFromMetal(long metalId, long entityId, string plantId)
        {
            return await _CastingDataProvider.FetchCastingNameFromMetalAsync<SetCastingDetail>(metalId, entityId, plantId).ConfigureAwait(false);
        }

        /// <summary>
        /// Builds the casting master list together with its metals from one DataSet read and
        /// matches them in memory.
        /// </summary>
        public async Task<List<SetCasting>> GetCastings(long entityId)
        {
            // The provider's DataSet must hold at least two tables: castings in the first and
            // casting-metal rows in the second. A missing table makes Tables[1] throw.
            DataSet castingDataSet = _CastingDataProvider.GetCastings(entityId);

            var castingDetails = castingDataSet.Tables[0].DataTableToList<SetCasting>();
            var castingMetals = castingDataSet.Tables[1].DataTableToList<CastingMetal>();

            // Attaches to each casting every metal row with the same CastingId. A casting with no
            // metals gets an empty list. For n castings and m metal rows this scans n×m pairs; 100
            // castings with 300 metals makes 30,000 comparisons.
            castingDetails = castingDetails.Select(a => { a.CastingMetals = castingMetals.Where(x => x.CastingId == a.CastingId)?.ToList() ?? new List<CastingMetal>(); return a; }).ToList();
            return await Task.FromResult(castingDetails);
        }

        /// <summary>
        /// Checks a batch of castings and bulk-inserts the ones that pass. The result's
        /// ErrorDetails holds every per-field error. Data holds a count of inserted castings, or a
        /// count of errors when nothing was reported as inserted. A null request or an empty
        /// casting list skips every check and every database call and returns an empty error list.
        /// </summary>
        public async Task<CommonResponse> InsertCastings(RequestCastingMetal castingMetal)
        {
            CommonResponse commonResponse = new CommonResponse();
            // Columns.Add with only a name creates a string column, so Guids, ids and weights put
            // into these rows are stored as text. The column names must match what
            // BulkInsertCastingMetals expects.
            DataTable dtCasting = new DataTable();
            dtCasting.Columns.Add("EntityId");
            dtCasting.Columns.Add("CastingId");
            dtCasting.Columns.Add("CastingName");
            dtCasting.Columns.Add("CastingCode");
            dtCasting.Columns.Add("DieId");
            dtCasting.Columns.Add("OtherName");

            // Holds the metal rows of accepted castings only. Each row is linked to its casting
            // row through the CastingId generated below.
            DataTable dtMetal = new DataTable();
            dtMetal.Columns.Add("CastingId");
            dtMetal.Columns.Add("MetalId");
            dtMetal.Columns.Add("GrossWeight");
            dtMetal.Columns.Add("FettlingWeight");
            dtMetal.Columns.Add("InvoiceWeight");
            dtMetal.Columns.Add("RoughMachiningWeight");
            dtMetal.Columns.Add("AfterMachiningWeight");
            dtMetal.Columns.Add("DrawingNo");
            dtMetal.Columns.Add("RoughMachineDrawing");
            dtMetal.Columns.Add("FullMachineDrawing");
            dtMetal.Columns.Add("SafetyStock");

            List<CastingError> errorRecords = new List<CastingError>();
            List<MetalLookup> metalLookups = new List<MetalLookup>();
            // zeroErrorMessage is a format string. The {0} is replaced with the field name, for
            // example "grossWeight can't be null or '0'".
            string nullErrorMessage = "Value can't be null or empty";
            string zeroErrorMessage = "{0} can't be null or '0'";
            // Stays 0 unless the company name resolves. Any entity id of 0 or less is treated as
            // "company not found".
            long entityId = 0;
            // Counts the castings as sent by the caller. This count is the denominator in the
            // success message, so rejected castings still count toward it.
            var requestedCastingCount = castingMetal != null && castingMetal.Castings != null ? castingMetal.Castings.Count : 0;

            if (requestedCastingCount > 0)
            {
                // A missing company name stops the whole batch with one error, because no lookup
                // can run without an entity id.
                if (string.IsNullOrEmpty(castingMetal.CompanyName))
                {
                    errorRecords.Add(new CastingError { FieldName = "CompanyName", Message = "Company Name can't be null or empty" });
                }
                else
                {
                    // The company name is trimmed before lookup, so surrounding spaces do not
                    // cause a miss.
                    entityId = _CustomerDataProvider.ValidateEntityName(castingMetal.CompanyName.Trim());
                    if (entityId > 0)
                    {
                        // Loads the metal lookup once per request for this entity, and every
                        // casting in the batch reuses it.
                        var dtMetalLookup = _CastingDataProvider.GetMetalLookup(entityId);
                        metalLookups = dtMetalLookup.DataTableToList<MetalLookup>();

                        foreach (var casting in castingMetal.Castings)
                        {
                            // new Guid() equals Guid.Empty. If the pattern code is missing, DieId
                            // would stay empty, but such a casting is rejected anyway.
                            Guid patternId = new Guid();
                            var drMetalDetails = new List<DataRow>();
                            string _castingName = casting.CastingName ?? "";
                            // A fresh id is generated for every casting, even one that later
                            // fails, so that its metal rows can be linked to it before validation
                            // has finished.
                            var castingId = Guid.NewGuid();
                            // Errors are collected per casting and merged only at the end. One
                            // casting's failures do not block the others in the batch.
                            List<CastingError> errors = new List<CastingError>();

                            if (string.IsNullOrEmpty(casting.CastingName))
                            {
                                errors.Add(new CastingError { CastingName = _castingName, FieldName = "CastingName", Message = nullErrorMessage });
                            }


                            if (string.IsNullOrEmpty(casting.CastingCode))
                            {
                                errors.Add(new CastingError { CastingName = _castingName, FieldName = "CastingCode", Message = nullErrorMessage });
                            }

                            // Only a pattern code that resolves through ValidatePatternCode for
                            // this entity gives a DieId. A code that does not resolve returns
                            // Guid.Empty and is reported by its text.
                            if (string.IsNullOrEmpty(casting.PatternCode))
                            {
                                errors.Add(new CastingError { CastingName = _castingName, FieldName = "PatternCode", Message = nullErrorMessage });
                            }
                            else
                            {
                                patternId = _CastingDataProvider.ValidatePatternCode(entityId, casting.PatternCode);
                                if (patternId == Guid.Empty)
                                {
                                    errors.Add(new CastingError { CastingName = _castingName, FieldName = "PatternCode", Message = "Pattern Code: " + casting.PatternCode + " does not exists" });
                                }
                            }

                            // A null or empty metal list is an error, which guarantees that every
                            // accepted casting brings at least one metal row.
                            if (casting.CastingMetals == null || casting.CastingMetals.Count == 0)
                            {
                                errors.Add(new CastingError { CastingName = _castingName, FieldName = "CastingMetals", Message = "CastingMetals should have atleast one record" });
                            }

                            // The null-coalescing fallback lets the loop run zero times after the
                            // error above, instead of throwing on a null list.
                            foreach (var metal in casting.CastingMetals ?? new List<CastingMetal>())
                            {
                                // Tracks errors for the current metal only. metalData stays null
                                // exactly when the name check failed.
                                bool hasError = false;
                                MetalLookup metalData = null;

                                if (string.IsNullOrEmpty(metal.MetalName))
                                {
                                    errors.Add(new CastingError { CastingName = _castingName, FieldName = "CastingMetals.MetalName", Message = nullErrorMessage });
                                    hasError = true;
                                }
                                else
                                {
                                    // Matches case-insensitively, and the requested name is
                                    // trimmed but the lookup name is not. For example, " Steel "
                                    // matches a lookup entry "STEEL", but it would not match an
                                    // entry stored as "Steel ".
                                    metalData = metalLookups.FirstOrDefault(m => m.MetalName.ToLower() == metal.MetalName.Trim().ToLower());
                                    if (metalData == null)
                                    {
                                        errors.Add(new CastingError { CastingName = _castingName, FieldName = "CastingMetals.MetalName", Message = "Metal with Name: " + metal.MetalName + " does not exists!" });
                                        hasError = true;
                                    }
                                }

                                // Only exactly zero is rejected, so a negative weight passes this
                                // check. The net weight check below follows the same rule.
                                if (metal.GrossWeight == 0)
                                {
                                    errors.Add(new CastingError { CastingName = _castingName, FieldName = "CastingMetals.GrossWeight", Message = string.Format(zeroErrorMessage, "grossWeight") });
                                    hasError = true;
                                }

                                if (metal.NetWeight == 0)
                                {
                                    errors.Add(new CastingError { CastingName = _castingName, FieldName = "CastingMetals.NetWeight", Message = string.Format(zeroErrorMessage, "netWeight") });
                                    hasError = true;
                                }

                                // Stops checking this casting's metals at the first faulty one.
                                // For metals [A valid, B with no name, C with zero gross], A's row
                                // is built, B's error is reported and C is never checked, so C's
                                // error appears only after B is fixed.
                                if (hasError)
                                    break;

                                // NewRow creates a detached row with dtMetal's schema. It joins a
                                // table only if the casting passes, through the merge further
                                // down.
                                var dr = dtMetal.NewRow();
                                dr["CastingId"] = castingId;
                                // Reaching this line means hasError is false, and that can only
                                // happen when metalData was found, so it is not null.
                                dr["MetalId"] = metalData.MetalId;
                                dr["GrossWeight"] = metal.GrossWeight;
                                // The request's NetWeight is stored in the FettlingWeight column.
                                dr["FettlingWeight"] = metal.NetWeight;
                                dr["InvoiceWeight"] = metal.InvoiceWeight;
                                dr["RoughMachiningWeight"] = metal.RoughMachiningWeight;
                                dr["AfterMachiningWeight"] = metal.AfterMachiningWeight;

                                // Empty drawing values are left unset, so the row holds DBNull
                                // instead of an empty string.
                                if (!string.IsNullOrEmpty(metal.CastingDwgNo))
                                    dr["DrawingNo"] = metal.CastingDwgNo;
                                if (!string.IsNullOrEmpty(metal.RoughMachineDrawing))
                                    dr["RoughMachineDrawing"] = metal.RoughMachineDrawing;
                                if (!string.IsNullOrEmpty(metal.FullMachineDrawing))
                                    dr["FullMachineDrawing"] = metal.FullMachineDrawing;

                                dr["SafetyStock"] = metal.SafetyStock;

                                drMetalDetails.Add(dr);

                                metalData = null;
                            }

                            // A casting with any error adds all of its messages and is skipped.
                            // Its detached metal rows are simply dropped, and no casting row is
                            // created for it.
                            if (errors.Count > 0)
                            {
                                errorRecords.AddRange(errors);
                                continue;
                            }

                            // From here on the casting has passed every check, so patternId is a
                            // resolved id and drMetalDetails holds one row per requested metal.
                            var drCasting = dtCasting.NewRow();
                            drCasting["EntityId"] = entityId;
                            drCasting["CastingId"] = castingId;
                            drCasting["CastingName"] = casting.CastingName;
                            drCasting["CastingCode"] = casting.CastingCode;
                            drCasting["DieId"] = patternId;

                            if (!string.IsNullOrEmpty(casting.OtherName))
                                drCasting["OtherName"] = casting.OtherName;

                            dtCasting.Rows.Add(drCasting);

                            // CopyToDataTable throws on an empty source. Here the source always
                            // holds at least this casting's metal rows. Each time, it builds a new
                            // table that keeps the metal rows accepted so far plus the new
                            // detached ones, and later NewRow calls take their schema from that
                            // new table.
                            var existingRows = dtMetal.Rows.Cast<DataRow>().ToList();
                            existingRows.AddRange(drMetalDetails);
                            dtMetal = existingRows.CopyToDataTable();
                        }
                    }
                    else
                    {
                        errorRecords.Add(new CastingError { FieldName = "CompanyName", Message = "Company Name: " + castingMetal.CompanyName + " does not exists" });
                    }
                }
            }

            // Errors are attached before the insert, so validation failures are reported even when
            // nothing is inserted.
            commonResponse.ErrorDetails = errorRecords;

            int castingCount = dtCasting.Rows.Count;
            int castingMetalCount = dtMetal.Rows.Count;
            // An accepted casting always adds at least one metal row, so in practice this means at
            // least one casting passed. If none passed, there is no database call.
            if (castingCount > 0 && castingMetalCount > 0)
            {
                // Castings and metals go to the provider in one bulk call. Success or failure is
                // read from the first row of the table it returns.
                DataTable dtResult = await _CastingDataProvider.BulkInsertCastingMetals(dtCasting, dtMetal).ConfigureAwait(false);
                if (dtResult != null && dtResult.Rows.Count > 0)
                {
                    var dataRow = dtResult.Rows[0];
                    // IsSuccess must be convertible to an int, and only the value 1 counts as
                    // success. With 5 castings requested and 3 accepted, Data reads "3 out of 5
                    // Data Inserted Successfully!", and the errors of the other two stay in
                    // ErrorDetails.
                    if (dtResult.Columns.Contains("IsSuccess") && Convert.ToInt32(dataRow["IsSuccess"]) == 1)
                    {
                        commonResponse.Data = $"{castingCount} out of {requestedCastingCount} Data Inserted Successfully!";
                    }
                    else if (dtResult.Columns.Contains("ErrorMessage"))
                    {
                        // An ErrorMessage column with an empty value adds no error. A result
                        // without IsSuccess 1 and without a message therefore leaves Data for the
                        // block below.
                        var errorMessage = Convert.ToString(dataRow["ErrorMessage"]);
                        if (!string.IsNullOrEmpty(errorMessage))
                        {
                            errorRecords.Add(new CastingError { FieldName = "", Message = "Database Error : " + errorMessage });
                            commonResponse.ErrorDetails = errorRecords;
                        }
                    }
                    else
                    {
                        // Reached when the result has neither a successful IsSuccess nor an
                        // ErrorMessage column. A null or empty result skips all three branches and
                        // adds nothing.
                        errorRecords.Add(new CastingError { FieldName = "", Message = "oops! Database operation was not successful." });
                        commonResponse.ErrorDetails = errorRecords;
                    }
                }
            }

            // The error count fills Data only when no success message was set. For example, 4
            // validation errors and no insert give "4 errors found". Every non-empty error list is
            // passed to GenerateErrorLog.
            if (errorRecords.Count > 0)
            {
                if (string.IsNullOrEmpty(commonResponse.Data))
                    commonResponse.Data = $"{errorRecords.Count} errors found";

                GenerateErrorLog(errorRecords);
            }

            return commonResponse;
        }

        /// <summary>
        /// Lists the convert-part codes for a casting. The list depends on the metal and the
        /// process as well as the casting.
        /// </summary>
        public async Task<IEnumerable<SetCastingConvertPart>> GetConvertParts(Guid castingId, long metalId, Guid processId)
        {
            return await _CastingDataProvider.FetchConvertPartCodeFromCastingMetalProcess<SetCastingConvertPart>(castingId, metalId, processId).ConfigureAwait(false);
        }

        /// <summary>
        /// Merges three result tables into one casting detail: the header row, its metals, and
        /// images with download links. An image gets a link only if its file is present on disk.
        /// </summary>
        public async Task<SetCastingMetalDetail> GetCastingMetalDetails(Guid castingId)
        {
            // The DataSet must contain at least three tables, in the order header, metals, images.
            var dsCastingDetails = _CastingDataProvider.GetCastingDetails(castingId);

            // When no header row comes back, an empty SetCastingMetalDetail is used, so metals and
            // images are still attached instead of the method returning null.
            var castingDetail = dsCastingDetails.Tables[0].ToList<SetCastingMetalDetail>()?.FirstOrDefault()
                ?? new SetCastingMetalDetail();

            var metalDetails = dsCastingDetails.Tables[1].ToList<MetalDetail>();
            var images = dsCastingDetails.Tables[2].ToList<CastingImage>();

            var setCastingDetail = new SetCastingMetalDetail();
            setCastingDetail = castingDetail;
            setCastingDetail.MetalDetails = metalDetails;

            // The API version in the link comes from the APIVersion app setting and falls back to
            // "v1" when that setting is missing.
            string apiVersion = ConfigurationManager.AppSettings["APIVersion"] ?? "v1";
            // This needs a live HttpContext.Current. Called outside a web request, it would throw
            // a NullReferenceException. GetLeftPart(UriPartial.Authority) keeps only the scheme,
            // host and port of the current request.
            string domainUrl = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority);
            // Links take the form domain + "/api/" + version + "/Casting/DownloadFile/" +
            // castingId + "/" + the Base64-encoded stored path. The file path is encoded so that
            // it fits into a single URL segment.
            string endPoint = domainUrl + "/api/" + apiVersion + "/Casting/DownloadFile/";
            string directoryPath = ApplicationPathHelper.GetCastingFilePath();

            foreach (var image in images)
            {
                // Plain string concatenation with no separator added, so the stored FilePath must
                // join directly onto the configured directory path.
                var filePath = directoryPath + image.FilePath;
                var downlodableUrl = "";
                // A missing file does not drop the image. It is still listed with its FilePath and
                // an empty DownloadableUrl.
                if (File.Exists(filePath))
                    downlodableUrl = endPoint + castingId + "/" + ApplicationPathHelper.EncodeBase64(image.FilePath);

                var castingImage = new CastingImage
                {
                    FilePath = image.FilePath,
                    DownloadableUrl = downlodableUrl
                };

                setCastingDetail.CastingImages.Add(castingImage);
            }

            return await Task.FromResult(setCastingDetail);
        }

        /// <summary>
        /// Saves every posted file into the casting directory, makes a thumbnail for the image
        /// types it recognises, and records each newly saved file through UploadFiles. It returns
        /// true when every file has been handled and rethrows on failure after deleting the paths
        /// it recorded.
        /// </summary>
        public async Task<bool> UploadCastingImages(Guid castingId, HttpRequest request)
        {
            string directoryPath = ApplicationPathHelper.GetCastingFilePath();
            // The trailing backslash lets file names be appended directly to the thumbnail
            // directory with simple concatenation.
            string thumbnailDirectoryPath = Path.Combine(directoryPath, @"Thumbnail\");
            string filePath = "";
            string thumbFilePath = "";
            List<string> savedFileDirectory = new List<string>();

            UploadFiles UF = new UploadFiles();

            try
            {
                // Both directories are created when needed, so the first upload works on a fresh
                // installation.
                if (!Directory.Exists(directoryPath))
                {
                    Directory.CreateDirectory(directoryPath);
                }

                if (!Directory.Exists(thumbnailDirectoryPath))
                {
                    Directory.CreateDirectory(thumbnailDirectoryPath);
                }

                for (int i = 0; i < request.Files.Count; i++)
                {
                    Random _r = new Random();
                    var file = request.Files[i];
                    // A random non-negative number is put in front of the original name to reduce
                    // clashes. For example, 123 and "part.jpg" give "123part.jpg", while
                    // OriginalName keeps "part.jpg".
                    string fileName = (_r.Next()) + Path.GetFileName(file.FileName);

                    filePath = directoryPath + fileName;
                    thumbFilePath = thumbnailDirectoryPath + fileName;

                    // The extension check is case-sensitive and accepts only the listed spellings.
                    // A file ending in ".Jpg" gets no thumbnail, but the file itself is still
                    // saved below.
                    if (fileName.EndsWith(".jpg") || fileName.EndsWith(".JPG") ||
                        fileName.EndsWith(".jpeg") || fileName.EndsWith(".JPEG") ||
                        fileName.EndsWith(".png") || fileName.EndsWith(".PNG"))
                    {
                        // The thumbnail's extension is replaced with ".thumb", so "123part.jpg"
                        // becomes "Thumbnail\123part.thumb". If that file already exists, no
                        // thumbnail is made.
                        string FName = Path.ChangeExtension(thumbFilePath, ".thumb");
                        if (!File.Exists(FName))
                        {
                            System.Drawing.Image image = System.Drawing.Image.FromStream(file.InputStream, true, true);
                            // Always scales to 256×256 pixels, whatever the source's aspect ratio.
                            // The abort callback returns false, so thumbnail creation is never
                            // cancelled.
                            System.Drawing.Image thumb =
                                    image.GetThumbnailImage(256, 256, () => false, IntPtr.Zero);
                            thumb.Save(Path.ChangeExtension(thumbFilePath, ".thumb"));
                            image.Dispose();
                            // Records thumbFilePath, the name with the original extension, for
                            // deletion in the catch block.
                            savedFileDirectory.Add(thumbFilePath);
                        }
                    }

                    // A file whose name already exists is skipped completely: it is not saved, not
                    // recorded and not sent to the database.
                    if (!File.Exists(filePath))
                    {
                        file.SaveAs(filePath);

                        // One UploadFiles object is reused for every file, and each field is
                        // overwritten before the provider call.
                        UF.ImagePathId = Guid.NewGuid();
                        // SrNo is the file's one-based position in the request. It counts files
                        // that were skipped too, so the numbers can have gaps.
                        UF.SrNo = (i + 1);
                        UF.Photo = fileName;
                        UF.Id = castingId;
                        UF.OriginalName = file.FileName;
                        // Every upload in this method is recorded with type 0.
                        UF.type = 0;
                        savedFileDirectory.Add(filePath);
                        var data = await _CastingDataProvider.UploadFiles(UF.ImagePathId, UF.SrNo, UF.Photo, UF.Id, UF.OriginalName, UF.type).ConfigureAwait(false);
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                // Deletes every path recorded so far, then rethrows the original exception to the
                // caller.
                foreach (var file in savedFileDirectory)
                {
                    File.Delete(file);
                }

                throw ex;
            }
        }

        /// <summary>
        /// Lists core-related casting data. The shape of each item depends on parameter: 2 gives
        /// names only, 3 gives code, name and id, and 6 gives core box details. When the provider
        /// returns no rows, the list holds one default item.
        /// </summary>
        public async Task<IEnumerable<SetCastingCodeOfCore>> GetCastingCodeOfCore(GetCastingCodeOfCore getCastingCodeOfCore)
        {
            DAL.Models.CastingRequestContext castingRequestContext = new DAL.Models.CastingRequestContext();
            castingRequestContext.EntityId = getCastingCodeOfCore.entityId;
            castingRequestContext.PlantId = getCastingCodeOfCore.plantId;
            castingRequestContext.Parameter = getCastingCodeOfCore.parameter;
            castingRequestContext.CastingId = getCastingCodeOfCore.castingId;
            // The context carries the caller's parameter. The second argument is always 1 here.
            var dt = _CastingDataProvider.GetCastingCodeOfCore(castingRequestContext, 1);

            List<SetCastingCodeOfCore> response = new List<SetCastingCodeOfCore>();

            // An empty result is not returned as an empty list. It yields a single default
            // SetCastingCodeOfCore.
            if (dt.Rows.Count == 0)
            {
                SetCastingCodeOfCore status = new SetCastingCodeOfCore();
                response.Add(status);
            }


            // The three blocks check different values, so at most one of them runs. With rows
            // present and a parameter other than 2, 3 or 6, the list comes back empty.
            if (getCastingCodeOfCore.parameter == 2)
            {
                foreach (DataRow row in dt.Rows)
                {
                    SetCastingCodeOfCore setCastingCodeOfCore = new SetCastingCodeOfCore();
                    setCastingCodeOfCore.CastingName = row["CastingName"].ToString();
                    response.Add(setCastingCodeOfCore);
                }
            }

            if (getCastingCodeOfCore.parameter == 3)
            {
                foreach (DataRow row in dt.Rows)
                {
                    SetCastingCodeOfCore setCastingCodeOfCore = new SetCastingCodeOfCore();
                    setCastingCodeOfCore.CastingCode = row["CastingCode"].ToString();
                    setCastingCodeOfCore.CastingName = row["CastingName"].ToString();
                    // Guid.Parse throws FormatException if CastingId is DBNull or is not text in
                    // Guid form.
                    setCastingCodeOfCore.CastingId = Guid.Parse(row["CastingId"].ToString());
                    response.Add(setCastingCodeOfCore);
                }
            }

            if (getCastingCodeOfCore.parameter == 6)
            {
                foreach (DataRow row in dt.Rows)
                {
                    SetCastingCodeOfCore setCastingCodeOfCore = new SetCastingCodeOfCore();
                    setCastingCodeOfCore.CoreBoxID = Guid.Parse(row["CoreBoxID"].ToString());
                    setCastingCodeOfCore.CoreBoxName = row["CoreBoxName"].ToString();
                    // bool.Parse accepts only "True" or "False" in any case, so UsedFor must
                    // render as that text. A numeric 0 or 1 would throw.
                    setCastingCodeOfCore.UsedFor = bool.Parse(row["UsedFor"].ToString());
                    response.Add(setCastingCodeOfCore);
                }
            }

            return await Task.FromResult(response);
        }

        /// <summary>
        /// Reuses the general casting-name query with only entity, plant and customer set. Every
        /// other filter keeps its default value, and the rows are projected into the stores model.
        /// </summary>
        public async Task<IEnumerable<SetCastingNameForStores>> GetStoresCastingName(GetCastingNameCodeForStores getCastingNameForStores)
        {
            DAL.Models.CastingRequestContext castingRequestContext = new DAL.Models.CastingRequestContext();
            castingRequestContext.EntityId = Convert.ToInt32(getCastingNameForStores.entityId);
            castingRequestContext.PlantId = getCastingNameForStores.plantId;
            castingRequestContext.CustomerId = getCastingNameForStores.customerId;
            return await _CastingDataProvider.GetCastingNameAsync<SetCastingNameForStores>(castingRequestContext).ConfigureAwait(false);
        }


        /// <summary>
        /// Same filters plus castingName, but it runs the details-with-parts query so the
        /// projection matches SetCastingCodeForStores.
        /// </summary>
        public async Task<IEnumerable<SetCastingCodeForStores>> GetStoresCastingCode(GetCastingNameCodeForStores getCastingNameForStores)
        {
            DAL.Models.CastingRequestContext castingRequestContext = new DAL.Models.CastingRequestContext();
            castingRequestContext.EntityId = Convert.ToInt32(getCastingNameForStores.entityId);
            castingRequestContext.PlantId = getCastingNameForStores.plantId;
            castingRequestContext.CustomerId = getCastingNameForStores.customerId;
            castingRequestContext.CastingName = getCastingNameForStores.castingName;
            return await _CastingDataProvider.GetCastingDetailsWithPartsAsync<SetCastingCodeForStores>(castingRequestContext).ConfigureAwait(false);
        }


        /// <summary>
        /// Lists metals for a casting with an optional metal filter and a production-grade switch.
        /// The last argument is always 0.
        /// </summary>
        public async Task<IEnumerable<SetMetalNameOfCasting>> GetMetalNameOfCasting(GetMetalNameOfCasting getMetalNameOfCasting)
        {
            var dt = _MetalDataProvider.GetMetalNameOfCasting(getMetalNameOfCasting.castingId, getMetalNameOfCasting.metalId, getMetalNameOfCasting.withoutProductionGrade, 0);
            List<SetMetalNameOfCasting> response = dt.ToList<SetMetalNameOfCasting>();
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Looks metals up by casting name alone, with no entity or plant filter.
        /// </summary>
        public async Task<IEnumerable<SetMetalNameOfCasting>> GetMetalNameFromCastingName(GetMetalNameOfCasting getMetalNameOfCasting)
        {
            var dt = _MetalDataProvider.GetMetalNameFromCastingName(getMetalNameOfCasting.castingName);
            List<SetMetalNameOfCasting> response = dt.ToList<SetMetalNameOfCasting>();
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Calls the synchronous name query with fixed extra arguments 1, 0 and 1, and converts the
        /// rows to the customer-wise model.
        /// </summary>
        public async Task<IEnumerable<SetCastingNameWIthCustomerID>> GetCastingNameByCustomerID(GetCastingNameWIthCustomerID getCastingNameWIthCustomerID)
        {
            DAL.Models.CastingRequestContext castingRequestContext = new CastingRequestContext();
            castingRequestContext.EntityId = getCastingNameWIthCustomerID.entityId;
            castingRequestContext.PlantId = getCastingNameWIthCustomerID.plantId;
            castingRequestContext.CustomerId = getCastingNameWIthCustomerID.customerId;
            var dt = _CastingDataProvider.GetCastingName(castingRequestContext, 1, 0, 1);
            List<SetCastingNameWIthCustomerID> response = dt.ToList<SetCastingNameWIthCustomerID>();
            return await Task.FromResult(response);
        }

        /// <summary>
        /// The register lookups for names and codes use the same request type and filters: export
        /// flag, entity and plant. They differ only in the provider query.
        /// </summary>
        public async Task<IEnumerable<SetCastingNameForRegister>> GetCastingNameForRegister(GetCastingNameForRegister getCastingNameForRegister)
        {
            var dt = _CastingDataProvider.GetCastingNameForRegister(getCastingNameForRegister.isExport, getCastingNameForRegister.entityId, getCastingNameForRegister.plantId);
            List<SetCastingNameForRegister> response = dt.ToList<SetCastingNameForRegister>();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<SetCastingNameForRegister>> GetCastingCodeForRegister(GetCastingNameForRegister getCastingNameForRegister)
        {
            var dt = _CastingDataProvider.GetCastingCodeForRegister(getCastingNameForRegister.isExport, getCastingNameForRegister.entityId, getCastingNameForRegister.plantId);
            List<SetCastingNameForRegister> response = dt.ToList<SetCastingNameForRegister>();
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Lists the castings for a supplier within an entity and plant.
        /// </summary>
        public async Task<IEnumerable<SetCastingFromSupplier>> GetCastingFromSupplier(GetCastingFromSupplier getCastingFromSupplier)
        {
            var dt = _CastingDataProvider.GetCastingFromSupplierId(getCastingFromSupplier.supplierId, getCastingFromSupplier.entityId, getCastingFromSupplier.plantId);
            List<SetCastingFromSupplier> response = dt.ToList<SetCastingFromSupplier>();
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Supplier data comes from the customer provider. The isPending flag narrows the list of
        /// job-out suppliers.
        /// </summary>
        public async Task<IEnumerable<SetSupplierOfJobOut>> GetSupplierOfJobOut(GetSupplierOfJobOut getSupplierOfJobOut)
        {
            var dt = _CustomerDataProvider.GetSupplierOfJobOut(getSupplierOfJobOut.isPending, getSupplierOfJobOut.entityId);
            List<SetSupplierOfJobOut> response = dt.ToList<SetSupplierOfJobOut>();
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Passes every filter of the request through in order, with a fixed 0 between MoldPlanDate
        /// and AssemblyOrCasting. The provider's argument order must be kept in step with this
        /// call.
        /// </summary>
        public async Task<IEnumerable<SetCastingCodeCastingNameTypeWise>> GetCastingCodeCastingNameTypeWise(GetCastingCodeCastingNameTypeWise getCastingCodeCastingNameTypeWise)
        {
            var dt = _CastingDataProvider.FetchCastingCodeCastingNameTypeWise(getCastingCodeCastingNameTypeWise.castingId, getCastingCodeCastingNameTypeWise.entityId, getCastingCodeCastingNameTypeWise.plantIdString, getCastingCodeCastingNameTypeWise.PlantId, getCastingCodeCastingNameTypeWise.metalId, getCastingCodeCastingNameTypeWise.castingName, getCastingCodeCastingNameTypeWise.dieId, getCastingCodeCastingNameTypeWise.planMasterId, getCastingCodeCastingNameTypeWise.isAllLoad, getCastingCodeCastingNameTypeWise.isForging, getCastingCodeCastingNameTypeWise.isAllCastings, getCastingCodeCastingNameTypeWise.isType, getCastingCodeCastingNameTypeWise.MoldPlanDate, 0, getCastingCodeCastingNameTypeWise.AssemblyOrCasting);
            List<SetCastingCodeCastingNameTypeWise> response = dt.ToList<SetCastingCodeCastingNameTypeWise>();
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Fills grade details from the same request type as the type-wise lookup, but uses only
        /// casting id, name, entity and IsItemAnalysis.
        /// </summary>
        public async Task<IEnumerable<SetGradeDetails>> GetGradeDetails(GetCastingCodeCastingNameTypeWise getCastingCodeCastingNameTypeWise)
        {
            var dt = _MetalDataProvider.FetchGradeDetails(getCastingCodeCastingNameTypeWise.castingId, getCastingCodeCastingNameTypeWise.castingName, getCastingCodeCastingNameTypeWise.entityId, getCastingCodeCastingNameTypeWise.IsItemAnalysis);
            List<SetGradeDetails> response = dt.ToList<SetGradeDetails>();
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Planning castings come from the production provider and are filtered by entity and
        /// plant.
        /// </summary>
        public async Task<IEnumerable<SetPlanningCasting>> GetPlanningCasting(GetPlanningCasting getPlanningCasting)
        {
            var dt = _ProductionDataProvider.GetPlanningCasting(getPlanningCasting.entityId, getPlanningCasting.plantId);
            List<SetPlanningCasting> response = dt.ToList<SetPlanningCasting>();
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Core name and core code lookups share one request type. The code lookup also passes
        /// CastingName in front of the same ordered filters.
        /// </summary>
        public async Task<IEnumerable<dynamic>> GetCoreCastingName(GetCoreCastingName getCoreCastingName)
        {
            var dt = _CastingDataProvider.GetCoreCastingName(getCoreCastingName.CastingId, getCoreCastingName.PatternId, getCoreCastingName.PlanMasterId, getCoreCastingName.EntityId, getCoreCastingName.PlantIdString, getCoreCastingName.ViewPartNo, getCoreCastingName.FromPlantId, getCoreCastingName.IsCoreAvailOnly, getCoreCastingName.ToPlantId);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> GetCoreCastingCode(GetCoreCastingName getCoreCastingName)
        {
            var dt = _CastingDataProvider.GetCoreCastingCode(getCoreCastingName.CastingName, getCoreCastingName.CastingId, getCoreCastingName.PatternId, getCoreCastingName.PlanMasterId, getCoreCastingName.EntityId, getCoreCastingName.PlantIdString, getCoreCastingName.ViewPartNo, getCoreCastingName.FromPlantId, getCoreCastingName.IsCoreAvailOnly, getCoreCastingName.ToPlantId);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Reads the casting master row or rows for one casting id within the entity and returns
        /// them untyped.
        /// </summary>
        public async Task<IEnumerable<dynamic>> GetCastingFromCastingMaster(GetCastingDetail getCastingDetail)
        {
            var dt = _CastingDataProvider.GetCastingDetailsFromCastingId(getCastingDetail.CastingId, getCastingDetail.EntityID);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Die lookup accepts name, code and id together, along with entity and plant.
        /// </summary>
        public async Task<IEnumerable<dynamic>> GetDieCodeDieName(GetDieCodeDieName getDieCodeDieName)
        {
            var dt = _CastingDataProvider.GetDieCodeDieName(getDieCodeDieName.dieName, getDieCodeDieName.dieCode, getDieCodeDieName.dieId, getDieCodeDieName.entityId, getDieCodeDieName.plantIdString);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Mold casting names are filtered by entity and viewPartNo only.
        /// </summary>
        public async Task<IEnumerable<dynamic>> GetMoldCastingName(int entityID, int viewPartNo)
        {
            var dt = _CastingDataProvider.GetMoldCastingName(entityID, viewPartNo);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Contract names and contractor operators are both filtered by entity and PlantID from the
        /// casting detail request.
        /// </summary>
        public async Task<IEnumerable<dynamic>> GetContractNameAllDistinct(GetCastingDetail getCastingDetail)
        {
            var dt = _CastingDataProvider.GetContractNameAllDistinct(getCastingDetail.EntityID, getCastingDetail.PlantID);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> GetContractorOperator(GetCastingDetail getCastingDetail)
        {
            var dt = _CastingDataProvider.GetContractorOperator(getCastingDetail.EntityID, getCastingDetail.PlantID);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// The provider returns a DataSet for one contract. The whole set is converted into the
        /// dynamic list form instead of a single table.
        /// </summary>
        public async Task<IEnumerable<dynamic>> ContractDetailsForEdit(GetCastingDetail getCastingDetail)
        {
            var ds = _CastingDataProvider.ContractDetailsForEdit(getCastingDetail.ContractMasterID);
            List<dynamic> response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Drawing numbers are filtered by entity, plant and IsForging, and every other context
        /// filter stays at its default.
        /// </summary>
        public async Task<IEnumerable<dynamic>> GetDrawingNumber(GetCastingDetail castingdetail)
        {
            DAL.Models.CastingRequestContext castingRequestContext = new CastingRequestContext();
            castingRequestContext.EntityId = Convert.ToInt32(castingdetail.EntityID);
            castingRequestContext.PlantId = castingdetail.plantId;
            castingRequestContext.IsForging = castingdetail.IsForging;
            var dt = _CastingDataProvider.GetDrawingNumber(castingRequestContext);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Other names are filtered without a plant. The load, forging and assembly flags decide
        /// the result.
        /// </summary>
        public async Task<IEnumerable<dynamic>> GetOtherName(GetCastingDetail castingdetail)
        {
            DAL.Models.CastingRequestContext castingRequestContext = new CastingRequestContext();
            castingRequestContext.EntityId = Convert.ToInt32(castingdetail.EntityID);
            castingRequestContext.isallLoad = castingdetail.isallLoad;
            castingRequestContext.IsForging = castingdetail.IsForging;
            castingRequestContext.IsAssembly = castingdetail.IsAssembly;
            var dt = _CastingDataProvider.GetOtherName(castingRequestContext);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Untyped counterpart of GetStoresCastingCode. It also sets IsOnlyRouteCasting and does
        /// not send a casting name.
        /// </summary>
        public async Task<IEnumerable<dynamic>> GetCastingDetailsWithParts(GetCastingNameCodeForStores obj)
        {
            DAL.Models.CastingRequestContext castingRequestContext = new CastingRequestContext();
            castingRequestContext.EntityId = Convert.ToInt32(obj.entityId);
            castingRequestContext.PlantId = obj.plantId;
            castingRequestContext.IsOnlyRouteCasting = obj.IsOnlyRouteCasting;
            castingRequestContext.CustomerId = obj.customerId;
            var dt = _CastingDataProvider.GetCastingDetailsWithParts(castingRequestContext);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Lists the castings for process performing, filtered by entity, plant, view-part setting
        /// and route-only flag.
        /// </summary>
        public async Task<IEnumerable<dynamic>> GetCastingstingNameProcessPerform(GetCastingNameCodeForStores obj)
        {
            DAL.Models.CastingRequestContext castingRequestContext = new CastingRequestContext();
            castingRequestContext.EntityId = Convert.ToInt32(obj.entityId);
            castingRequestContext.PlantId = obj.plantId;
            castingRequestContext.ViewPartNo = obj.ViewPartNo;
            castingRequestContext.IsOnlyRouteCasting = obj.IsOnlyRouteCasting;
            var dt = _CastingDataProvider.GetCastingstingNameProcessPerform(castingRequestContext);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Looks up previous processes from the process provider using FetchAll, AutoProcess and
        /// CycleID. No casting filter is used.
        /// </summary>
        public async Task<IEnumerable<dynamic>> GetPrevProcessProcessPerform(GetCastingNameCodeForStores obj)
        {
            var dt = _ProcessDataProvider.GetPrevProcessProcessPerform(obj.FetchAll, obj.AutoProcess, obj.CycleID);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Looks up source process names for a casting and metal within the given cycle.
        /// </summary>
        public async Task<IEnumerable<dynamic>> GetFromProcessNameOfAllFlag(GetCastingNameCodeForStores obj)
        {
            var dt = _ProcessDataProvider.GetFromProcessNameOfAllFlag(obj.CastingID, obj.MetalId, obj.CycleID);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Web variant of the code-from-name lookup. It puts viewPartNo on the context instead of
        /// passing it as a separate argument as GetCastingCode does.
        /// </summary>
        public async Task<IEnumerable<dynamic>> GetCastingCodeFromCastingName(GetCastingDetail obj)
        {
            DAL.Models.CastingRequestContext castingRequestContext = new CastingRequestContext();
            castingRequestContext.EntityId = Convert.ToInt32(obj.EntityID);
            castingRequestContext.PlantId = obj.plantId;
            castingRequestContext.CastingName = obj.CastingName;
            castingRequestContext.IsForging = obj.IsForging;
            castingRequestContext.isallLoad = obj.isallLoad;
            castingRequestContext.ViewPartNo = obj.viewPartNo;

            var dt = _CastingDataProvider.GetCastingCodeFromCastingNameWeb(castingRequestContext);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// The caller supplies the DAL context directly. The provider's DataSet is awaited and then
        /// flattened with the DataSet converter.
        /// </summary>
        public async Task<IEnumerable<dynamic>> GetCastingCodeAccordingtoMachineRouteCard(CastingRequestContext castingRequestContext)
        {
            DataSet ds = await _CastingDataProvider.GetCastingCodeAccordingtoMachineRouteCard(castingRequestContext);
            List<dynamic> response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }
    }

}
