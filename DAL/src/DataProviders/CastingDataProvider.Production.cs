/*
 * Production-side casting queries of CastingDataProvider. Most methods fill one procedure's
 * parameters and return a DataTable, a DataSet or, for the generic Async ones, rows mapped to T
 * through GetListAsync. In the route-card, machine-shop and FatchCasting pairs, the name variant
 * sends a casting id with no name, and the code variant sends an empty id with the name. The
 * private helpers AddCasting, AddMenu, AddMachine and AddCore hold parameter sets that several
 * methods send alike, so a change to one reaches every caller. Two methods turn a scalar id into a
 * Guid, with Guid.Empty for no row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using DAL.Models;
using MySqlConnector;
using Newtonsoft.Json;

namespace DAL
{
    public partial class CastingDataProvider
    {
        /// <summary>Series of a type for the plants named; the named parameters are those the quality screens pass.</summary>
        public DataTable GetPOSeries(int dispatchId, int seriesType, int isRejection, int IsScrapReturn, int isCasting, string PlantId, int IsMatInwForJobWork, bool isSRNDetailWiseSeries,
            bool isInwardForPlant, bool UseInwardSupplComm, bool UseVehicleslips, bool IsCreditNoteSeries, int SupplierId, int GateEntryTypeId) =>
            GetDataTable("GetSeriesOfType", p =>
            {
                // Sends seven parameters to GetSeriesOfType: the series type, the rejection and
                // casting flags, the plant, and the job-work inward, SRN detail-wise and
                // plant-inward flags.
                p.AddWithValue("@SeriesType", seriesType); p.AddWithValue("@IsRejection", isRejection); p.AddWithValue("@IsCasting", isCasting); p.AddWithValue("@PlantId", PlantId);
                p.AddWithValue("@IsMatInwForJobWork", IsMatInwForJobWork); p.AddWithValue("@IsSRNDetailWiseSeries", isSRNDetailWiseSeries); p.AddWithValue("@IsInwardForPlant", isInwardForPlant);
            });

        /// <summary>Open customer orders of the casting (and metal); the order number carries the customer's when printOrderNo.</summary>
        public DataTable GetAllOrderDetails(Guid castingId, long metalId, bool printOrderNo) =>
            GetDataTable("GetAllOrderDetails", p => { p.AddWithValue("@CastingId", castingId); p.AddWithValue("@MetalId", metalId); p.AddWithValue("@PrintOrderNo", printOrderNo); });

        /// <summary>
        /// Passes the casting and metal ids to GetDrawingNoOfCasting and returns its rows
        /// unchanged.
        /// </summary>
        public DataTable GetDrawingNo(Guid castingId, long metalId) =>
            GetDataTable("GetDrawingNoOfCasting", p => { p.AddWithValue("@CastingId", castingId); p.AddWithValue("@MetalId", metalId); });

        /// <summary>The parameters measured in the casting's latest dimension inspection.</summary>
        public DataTable GetCastingParameter(Guid castingId) => GetDataTable("GetCastingParameter", p => p.AddWithValue("@CastingId", castingId));

        /// <summary>"1" when the casting has a route card, else "0".</summary>
        public Task<string> CheckRouteCardExistforCastingAsync(Guid castingId, long metalId) =>
            Task.FromResult(Convert.ToString(ExecuteScalar("CheckRouteCardExistforCasting", p => { p.AddWithValue("@CastingId", castingId); p.AddWithValue("@MetalId", metalId); })));

        /// <summary>The casting's route card entry for the process (its part), when there is one.</summary>
        public DataTable IsRouteCardAvaible(Guid castingId, Guid processId, long metalId, string isoCode) =>
            GetDataTable("IsRouteCardAvaible", p => { p.AddWithValue("@CastingId", castingId); p.AddWithValue("@ProcessId", processId); p.AddWithValue("@MetalId", metalId); p.AddWithValue("@IsoCode", isoCode); });

        /// <summary>
        /// GetCastingNameList serves this method and the next three, all with the parameter set
        /// from AddCasting; only GetCastingCodeFromCastingNameAsync changes a field first.
        /// </summary>
        public Task<IEnumerable<T>> GetCastingNameAsync<T>(CastingRequestContext obj) => GetListAsync<T>("GetCastingNameList", p => AddCasting(p, obj));

        public Task<IEnumerable<T>> GetCastingNameCastingCodeAsync<T>(CastingRequestContext obj) => GetListAsync<T>("GetCastingNameList", p => AddCasting(p, obj));

        /// <summary>
        /// Sets obj.ViewPartNo on the caller's own context before AddCasting reads it, so
        /// viewPartNo is the value sent, and the change stays on obj after the call.
        /// </summary>
        public Task<IEnumerable<T>> GetCastingCodeFromCastingNameAsync<T>(CastingRequestContext obj, int viewPartNo) =>
            GetListAsync<T>("GetCastingNameList", p => { obj.ViewPartNo = viewPartNo; AddCasting(p, obj); });

        /// <summary>
        /// Returns the same procedure's rows as a DataTable instead of mapped objects.
        /// </summary>
        public DataTable GetCastingCodeFromCastingNameWeb(CastingRequestContext obj) => GetDataTable("GetCastingNameList", p => AddCasting(p, obj));

        /// <summary>The casting with its pattern, for the metal when one is given.</summary>
        public DataTable GetCastingDetail(int entityId, Guid castingId, int metalId) =>
            GetDataTable("GetCastingWithPatternDetail", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@CastingId", castingId); p.AddWithValue("@MetalId", metalId); });

        /// <summary>Castings that have a route card (through the menu's process when it names one).</summary>
        public Task<IEnumerable<T>> GetRouteCardWiseCastingNameAsync<T>(Guid castingId, long menuId, long entityId, string plantId) =>
            GetListAsync<T>("GetRouteCardWiseCasting", p => { p.AddWithValue("@CastingId", castingId); p.AddWithValue("@CastingName", null); AddMenu(p, menuId, entityId, plantId); });

        /// <summary>
        /// Sends Guid.Empty as the id together with the typed name, while the name variant above
        /// sends the id and leaves the name null.
        /// </summary>
        public Task<IEnumerable<T>> GetRouteCardWiseCastingCodeAsync<T>(string castingName, long menuId, long entityId, string plantId) =>
            GetListAsync<T>("GetRouteCardWiseCasting", p => { p.AddWithValue("@CastingId", Guid.Empty); p.AddWithValue("@CastingName", castingName); AddMenu(p, menuId, entityId, plantId); });

        /// <summary>
        /// Mapped to T like the other Async lookups; the query runs synchronously, and the task is
        /// already complete when it is returned.
        /// </summary>
        public Task<IEnumerable<T>> GetCastingWiseMetalAsync<T>(Guid castingId, long entityId, string plantId) =>
            GetListAsync<T>("GetCastingWiseMetal", p => { p.AddWithValue("@CastingId", castingId); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        /// <summary>The casting's parts (components) with their weights in the metal.</summary>
        public Task<IEnumerable<T>> GetCastingWisePartDetailAsync<T>(Guid castingId, long metalId, long menuId) =>
            GetListAsync<T>("GetCastingWisePartDetail", p => { p.AddWithValue("@CastingId", castingId); p.AddWithValue("@MetalId", metalId); p.AddWithValue("@MenuId", menuId); });

        /// <summary>
        /// Weights of the casting in the given metal, read through GetCastingWiseWeightDetail and
        /// mapped to T.
        /// </summary>
        public Task<IEnumerable<T>> GetCastingWiseWeightDetailAsync<T>(Guid castingId, long metalId) =>
            GetListAsync<T>("GetCastingWiseWeightDetail", p => { p.AddWithValue("@CastingId", castingId); p.AddWithValue("@MetalId", metalId); });

        /// <summary>Castings in stock at the process (machine shop), by casting.</summary>
        public Task<IEnumerable<T>> GetMachineShopCastingNameAsync<T>(Guid castingId, Guid machineId, Guid processId, long entityId, string plantId) =>
            GetListAsync<T>("GetMachineShopCasting", p => { p.AddWithValue("@CastingId", castingId); p.AddWithValue("@CastingName", null); AddMachine(p, machineId, processId, entityId, plantId); });

        /// <summary>
        /// Same id-or-name split as the route-card pair, with AddMachine adding the machine,
        /// process, entity and plant.
        /// </summary>
        public Task<IEnumerable<T>> GetMachineShopCastingCodeAsync<T>(string castingName, Guid machineId, Guid processId, long entityId, string plantId) =>
            GetListAsync<T>("GetMachineShopCasting", p => { p.AddWithValue("@CastingId", Guid.Empty); p.AddWithValue("@CastingName", castingName); AddMachine(p, machineId, processId, entityId, plantId); });

        public Task<IEnumerable<T>> GetImagesAsync<T>(Guid id) => GetListAsync<T>("GetFetchImageFiles", p => p.AddWithValue("@CastingId", id));

        /// <summary>Castings with finished stock to dispatch.</summary>
        public Task<IEnumerable<T>> GetCastingNameForDispatchAsync<T>(bool isExport, string castingName, int entityId, string plantId) =>
            GetListAsync<T>("GetCastingForDispatch", p => { p.AddWithValue("@CastingName", castingName); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        /// <summary>
        /// Same procedure and same parameters as GetCastingNameForDispatchAsync; the two differ
        /// only in the element type the caller maps to.
        /// </summary>
        public Task<IEnumerable<T>> GetCastingCodeForDispatchAsync<T>(bool isExport, string castingName, int entityId, string plantId) =>
            GetListAsync<T>("GetCastingForDispatch", p => { p.AddWithValue("@CastingName", castingName); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        /// <summary>
        /// Sends the id and a null name; the code variant below sends Guid.Empty and the name.
        /// </summary>
        public Task<IEnumerable<T>> FatchCastingNameAsync<T>(Guid castingId, int entityId, string plantId) =>
            GetListAsync<T>("FatchCasting", p => { p.AddWithValue("@CastingId", castingId); p.AddWithValue("@CastingName", null); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        /// <summary>
        /// Guid.Empty is sent as the id together with the typed name.
        /// </summary>
        public Task<IEnumerable<T>> FatchCastingCodeAsync<T>(string castingName, int entityId, string plantId) =>
            GetListAsync<T>("FatchCasting", p => { p.AddWithValue("@CastingId", Guid.Empty); p.AddWithValue("@CastingName", castingName); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        /// <summary>
        /// FirstOrDefault returns the first mapped row, or default(T), which is null for a class,
        /// when the procedure yields none.
        /// </summary>
        public async Task<T> FetchCastingStockAsync<T>(Guid castingId) =>
            (await GetListAsync<T>("FetchCastingStock", p => p.AddWithValue("@CastingId", castingId))).FirstOrDefault();

        /// <summary>
        /// The code variant sends the typed name together with the metal, entity and plant.
        /// </summary>
        public Task<IEnumerable<T>> FetchCastingCodeFromMetalAsync<T>(string castingName, long metalId, long entityId, string plantId) =>
            GetListAsync<T>("FetchCastingFromMetal", p => { p.AddWithValue("@CastingName", castingName); p.AddWithValue("@MetalId", metalId); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        public Task<IEnumerable<T>> FetchCastingNameFromMetalAsync<T>(long metalId, long entityId, string plantId) =>
            GetListAsync<T>("FetchCastingFromMetal", p => { p.AddWithValue("@CastingName", null); p.AddWithValue("@MetalId", metalId); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        /// <summary>Tables: [0] the entity's castings, [1] their metals with weights and drawings.</summary>
        public DataSet GetCastings(long entityId) => GetDataSet("GetCastings", p => p.AddWithValue("@EntityId", entityId));

        /// <summary>
        /// Reads the entity's metal grades through GetCastingMetalGrades.
        /// </summary>
        public DataTable GetMetalLookup(long entityId) => GetDataTable("GetCastingMetalGrades", p => p.AddWithValue("@EntityId", entityId));

        /// <summary>The pattern's id, or an empty id when the code is unknown.</summary>
        public Guid ValidatePatternCode(long entityId, string patternCode)
        {
            // ExecuteScalar yields null when no row comes back and DBNull.Value for a NULL column;
            // both map to Guid.Empty.
            var id = ExecuteScalar("ValidatePatternCode", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PatternCode", patternCode); });
            // Convert.ToString and then Guid.Parse accept the scalar whether the driver returns a
            // Guid or its text form; text that is not a GUID throws FormatException.
            return id == null || id == DBNull.Value ? Guid.Empty : Guid.Parse(Convert.ToString(id));
        }

        /// <summary>Stores the castings and their metals in one go; answers IsSuccess and ErrorMessage.</summary>
        public Task<DataTable> BulkInsertCastingMetals(DataTable castings, DataTable metals) =>
            Task.FromResult(GetDataTable("BulkInsertCastingMetals", p => { p.AddWithValue("@Castings", JsonConvert.SerializeObject(castings)); p.AddWithValue("@Metals", JsonConvert.SerializeObject(metals)); }));

        /// <summary>Parts the casting is converted into at the process.</summary>
        public Task<IEnumerable<T>> FetchConvertPartCodeFromCastingMetalProcess<T>(Guid castingId, long metalId, Guid processId) =>
            GetListAsync<T>("FetchConvertPartCodeFromCastingMetalProcess", p => { p.AddWithValue("@CastingId", castingId); p.AddWithValue("@MetalId", metalId); p.AddWithValue("@ProcessId", processId); });

        /// <summary>Tables: [0] the casting with its pattern, [1] its metals, [2] its images.</summary>
        public DataSet GetCastingDetails(Guid castingId) => GetDataSet("GetCastingMetalDetails", p => p.AddWithValue("@CastingId", castingId));

        /// <summary>Records an uploaded casting image.</summary>
        public Task<int> UploadFiles(Guid imagePathId, int srNo, string photo, Guid id, string originalName, int type) =>
            Task.FromResult(ExecuteNonQuery("UploadCastingFile", p => { p.AddWithValue("@CastingId", id); p.AddWithValue("@FileName", originalName); p.AddWithValue("@FilePath", photo); }));

        /// <summary>parameter 2: casting names with cores, 3: castings with cores, 6: the casting's core boxes.</summary>
        public DataTable GetCastingCodeOfCore(CastingRequestContext obj, int type) =>
            GetDataTable("GetCastingCodeOfCore", p => { p.AddWithValue("@Parameter", obj.Parameter); p.AddWithValue("@CastingId", obj.CastingId); p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PlantId", obj.PlantId); });

        /// <summary>
        /// Mapped-object and DataTable forms of the same GetCastingDetailsWithParts call, both
        /// filled by AddCasting; GetCastingstingNameProcessPerform below calls that procedure too.
        /// </summary>
        public Task<IEnumerable<T>> GetCastingDetailsWithPartsAsync<T>(CastingRequestContext obj) => GetListAsync<T>("GetCastingDetailsWithParts", p => AddCasting(p, obj));

        public DataTable GetCastingDetailsWithParts(CastingRequestContext obj) => GetDataTable("GetCastingDetailsWithParts", p => AddCasting(p, obj));

        /// <summary>Castings dispatched (Name, Id, Code), export dispatches or home ones.</summary>
        public DataTable GetCastingNameForRegister(bool isExport, int entityId, string plantId) =>
            GetDataTable("GetCastingForRegister", p => { p.AddWithValue("@IsExport", isExport); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); p.AddWithValue("@ByCode", false); });

        public DataTable GetCastingCodeForRegister(bool isExport, int entityId, string plantId) =>
            GetDataTable("GetCastingForRegister", p => { p.AddWithValue("@IsExport", isExport); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); p.AddWithValue("@ByCode", true); });

        /// <summary>Castings sent to the supplier for job work.</summary>
        public DataTable GetCastingFromSupplierId(Guid supplierId, int entityId, string plantId) =>
            GetDataTable("GetCastingFromSupplierId", p => { p.AddWithValue("@SupplierId", supplierId); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        public DataTable FetchCastingCodeCastingNameTypeWise(Guid castingId, int entityId, string plantIdString, long plantId, int metalId, string castingName, Guid dieId, long planMasterId,
            int isAllLoad, int isForging, int isAllCastings, string isType, DateTime moldPlanDate, int isCore, int assemblyOrCasting) =>
            GetDataTable("FetchCastingCodeCastingNameTypeWise", p =>
            {
                // plantIdString wins whenever it has text; only when it is null or empty and
                // plantId is above 0 is the numeric id sent as text. For example, (null, 7) sends
                // "7", ("3", 7) sends "3", and (null, 0) sends null.
                p.AddWithValue("@CastingId", castingId); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", string.IsNullOrEmpty(plantIdString) && plantId > 0 ? plantId.ToString() : plantIdString);
                p.AddWithValue("@MetalId", metalId); p.AddWithValue("@CastingName", castingName); p.AddWithValue("@DieId", dieId); p.AddWithValue("@IsAllLoad", isAllLoad);
                p.AddWithValue("@IsForging", isForging); p.AddWithValue("@AssemblyOrCasting", assemblyOrCasting);
            });

        /// <summary>Castings with cores for the pattern, by casting.</summary>
        public DataTable GetCoreCastingName(Guid castingId, Guid patternId, long planMasterId, int entityId, string plantIdString, int viewPartNo, string fromPlantId, int isCoreAvailOnly, string toPlantId) =>
            GetDataTable("GetCoreCasting", p => AddCore(p, null, castingId, patternId, entityId, plantIdString, viewPartNo, fromPlantId, isCoreAvailOnly));

        /// <summary>
        /// Both core lookups call GetCoreCasting through AddCore; this code variant passes the
        /// typed name where the name variant passes null.
        /// </summary>
        public DataTable GetCoreCastingCode(string castingName, Guid castingId, Guid patternId, long planMasterId, int entityId, string plantIdString, int viewPartNo, string fromPlantId,
            int isCoreAvailOnly, string toPlantId) =>
            GetDataTable("GetCoreCasting", p => AddCore(p, castingName, castingId, patternId, entityId, plantIdString, viewPartNo, fromPlantId, isCoreAvailOnly));

        public DataTable GetDieCodeDieName(string dieName, string dieCode, Guid dieId, int entityId, string plantIdString) =>
            GetDataTable("GetDieCodeDieName", p => { p.AddWithValue("@DieName", dieName); p.AddWithValue("@DieCode", dieCode); p.AddWithValue("@DieId", dieId); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantIdString); });

        /// <summary>Castings with molds in stock.</summary>
        public DataTable GetMoldCastingName(int entityId, int viewPartNo) =>
            GetDataTable("GetMoldCastingName", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@ViewPartNo", viewPartNo); });

        public DataTable GetContractNameAllDistinct(int entityId, string plantId) => GetDataTable("GetContractNameAllDistinct", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        public DataTable GetContractorOperator(int entityId, string plantId) => GetDataTable("GetContractorOperator", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        /// <summary>Tables: [0] the contract, [1] its rates.</summary>
        public DataSet ContractDetailsForEdit(Guid contractMasterId) => GetDataSet("ContractDetailsForEdit", p => p.AddWithValue("@ContractMasterId", contractMasterId));

        /// <summary>
        /// AddCasting supplies the full casting parameter set here and for GetOtherName below.
        /// </summary>
        public DataTable GetDrawingNumber(CastingRequestContext obj) => GetDataTable("GetDrawingNumber", p => AddCasting(p, obj));

        public DataTable GetOtherName(CastingRequestContext obj) => GetDataTable("GetCastingOtherName", p => AddCasting(p, obj));

        /// <summary>Castings for the process-perform screen (only those with a route card when asked).</summary>
        public DataTable GetCastingstingNameProcessPerform(CastingRequestContext obj) => GetDataTable("GetCastingDetailsWithParts", p => AddCasting(p, obj));

        /// <summary>Tables: [0] castings on the machine's route-card processes, [1] those processes.</summary>
        public Task<DataSet> GetCastingCodeAccordingtoMachineRouteCard(CastingRequestContext obj) =>
            Task.FromResult(GetDataSet("GetCastingCodeAccordingtoMachineRouteCard", p => { AddCasting(p, obj); p.AddWithValue("@MachineId", obj.MachineId); p.AddWithValue("@ProcessId", obj.ProcessId); }));

        /// <summary>
        /// Parameter set shared by every caller that works from a CastingRequestContext; adding or
        /// renaming a parameter here changes what each of those procedures receives.
        /// </summary>
        private static void AddCasting(MySqlParameterCollection p, CastingRequestContext obj)
        {
            // Ten parameters from the context, entity and plant first;
            // GetCastingCodeAccordingtoMachineRouteCard appends the machine and process after
            // them.
            p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PlantId", obj.PlantId); p.AddWithValue("@CastingId", obj.CastingId); p.AddWithValue("@CastingName", obj.CastingName);
            p.AddWithValue("@CustomerId", obj.CustomerId); p.AddWithValue("@AssemblyNotFetch", obj.AssemblyNotFetch); p.AddWithValue("@ViewPartNo", obj.ViewPartNo);
            // @IsAllLoad reads the lower-case member isallLoad of the request.
            p.AddWithValue("@IsForging", obj.IsForging); p.AddWithValue("@IsAllLoad", obj.isallLoad); p.AddWithValue("@IsOnlyRouteCasting", obj.IsOnlyRouteCasting);
        }

        /// <summary>
        /// Menu, entity and plant for the route-card lookups.
        /// </summary>
        private static void AddMenu(MySqlParameterCollection p, long menuId, long entityId, string plantId) { p.AddWithValue("@MenuId", menuId); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); }

        /// <summary>
        /// Machine, process, entity and plant for the machine-shop lookups.
        /// </summary>
        private static void AddMachine(MySqlParameterCollection p, Guid machineId, Guid processId, long entityId, string plantId)
        {
            p.AddWithValue("@MachineId", machineId); p.AddWithValue("@ProcessId", processId); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId);
        }

        /// <summary>
        /// Parameter set of both GetCoreCasting calls; castingName is null for the name variant.
        /// </summary>
        private static void AddCore(MySqlParameterCollection p, string castingName, Guid castingId, Guid patternId, int entityId, string plantIdString, int viewPartNo, string fromPlantId, int isCoreAvailOnly)
        {
            p.AddWithValue("@CastingName", castingName); p.AddWithValue("@CastingId", castingId); p.AddWithValue("@PatternId", patternId); p.AddWithValue("@EntityId", entityId);
            // A non-empty fromPlantId replaces plantIdString as @PlantId. For example, fromPlantId
            // "2" with plantIdString "1,2" sends "2", and a null fromPlantId sends "1,2".
            p.AddWithValue("@PlantId", string.IsNullOrEmpty(fromPlantId) ? plantIdString : fromPlantId); p.AddWithValue("@ViewPartNo", viewPartNo); p.AddWithValue("@IsCoreAvailOnly", isCoreAvailOnly);
        }

        /// <summary>The casting this part belongs to, or an empty id when it is no part.</summary>
        public Guid CheckPartAndReturnPart(Guid castingId)
        {
            // Same null, DBNull and parse handling as ValidatePatternCode: no row or a NULL column
            // gives Guid.Empty.
            var id = ExecuteScalar("CheckPartAndReturnPart", p => p.AddWithValue("@CastingId", castingId));
            return id == null || id == DBNull.Value ? Guid.Empty : Guid.Parse(Convert.ToString(id));
        }
    }
}
