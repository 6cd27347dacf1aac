/*
 * Exposes machine shop lookups and reports by calling the maintenance, process and employee data
 * providers and reshaping what they return. Lookup lists turn DataTable rows into typed models
 * with the ToList extension. The ideal-time, consumable and target-versus-actual reports become
 * string-keyed dictionaries, so they need no fixed class. The machine shop report combines two
 * tables from one DataSet. Every provider call here is synchronous and each result is wrapped in
 * Task.FromResult, so the methods complete before they return.
 */
using AutoMapper;
using CommonUtilities;
using synoNor.Common.Extension;
using synoNor.Common.Helper;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace synoNor.Servicie.Concrete
{
    public class MachineServiceAsync : ServiceBase, IMachineServiceAsync
    {
        private IGenericQueryServiceAsync _QueryService;
        private DAL.MaintenanceDataProvider _maintenanceDataProvider;
        private DAL.ProcessDataProvider _processDataProvider;
        private DAL.EmployeeDataProvider _employeeDataProvider;
        private CommonService _commonService;
        public MachineServiceAsync(IMapper mapper, IGenericQueryServiceAsync QueryService, DAL.MaintenanceDataProvider maintenanceDataProvider, DAL.ProcessDataProvider processDataProvider, DAL.EmployeeDataProvider employeeDataProvider, CommonService commonService) : base(mapper)
        {
            _QueryService = QueryService;
            _maintenanceDataProvider = maintenanceDataProvider;
            _processDataProvider = processDataProvider;
            _employeeDataProvider = employeeDataProvider;
            _commonService = commonService;
        }

        public async Task<IEnumerable<SetMachineDetail>> GetMachineNameForMachineShop(Guid machineId, string departmentCode, long entityId)
        {
            // Machine id, department code and entity are passed through unchanged; no filtering is
            // done in this class.
            System.Data.DataTable dt = _maintenanceDataProvider.GetMachineNameForMachineShop(machineId, departmentCode, entityId);
            List<SetMachineDetail> response = dt.ToList<SetMachineDetail>();

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<SetBreakTimeDetails>> Fetch_BreakReason()
        {
            // Fetch_BreakReason, Fetch_MaintenanceReason and Fetch_MachineTool take no parameters
            // and return whatever rows the provider supplies, each converted to its own model.
            System.Data.DataTable dt = _maintenanceDataProvider.FetchBreakReason();
            List<SetBreakTimeDetails> response = dt.ToList<SetBreakTimeDetails>();

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<SetReasonDetails>> Fetch_MaintenanceReason()
        {
            System.Data.DataTable dt = _maintenanceDataProvider.FetchMaintenanceReason();
            List<SetReasonDetails> response = dt.ToList<SetReasonDetails>();

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<SetPurchaseItemDetail>> Fetch_MachineTool()
        {
            System.Data.DataTable dt = _maintenanceDataProvider.FetchMachineTool();
            // Tool rows are read into SetPurchaseItemDetail, the purchase item model, not a
            // machine-specific one.
            List<SetPurchaseItemDetail> response = dt.ToList<SetPurchaseItemDetail>();

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<Dictionary<string, object>>> GetMachineIdealTimeReport(GetMachineIdealTimeReport getMachineIdealTimeReport)
        {
            // Only the start date, end date, entity and plant string of the request are used.
            System.Data.DataTable dt = _maintenanceDataProvider.GetMachineIdealTimeReport(getMachineIdealTimeReport.StartDate, getMachineIdealTimeReport.EndDate, getMachineIdealTimeReport.EntityID, getMachineIdealTimeReport.PlantIdString);
            
            // The helper turns the table into string-keyed dictionaries instead of a typed model.
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<SetMachineShopFilter>> GetMachineShopFilter(GetMachineShopFilter getMachineShopFilter)
        {
            // Forwards entityID and parameter from the request; how parameter is interpreted is up
            // to the provider.
            System.Data.DataTable dt = _maintenanceDataProvider.FetchMachineFilter(getMachineShopFilter.entityID, getMachineShopFilter.parameter);
            List<SetMachineShopFilter> response = dt.ToList<SetMachineShopFilter>();

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<SetMachineShopReport>> GetMachineShopReport(GetMachineShopReport getMachineShopReport)
        {

            List<SetMachineShopReport> machineShopReportList = new List<SetMachineShopReport>();
            // The returned DataSet is read as two tables: table 0 gives the report rows and table
            // 1 the flags.
            System.Data.DataSet ds = _maintenanceDataProvider.GetMachineShopReport(getMachineShopReport.startDate, getMachineShopReport.endDate, getMachineShopReport.castingId, getMachineShopReport.operatorId, getMachineShopReport.machineId, getMachineShopReport.customerId, getMachineShopReport.entityId, getMachineShopReport.plantIdString);

            // Both tables are read by index, so a DataSet with fewer than two tables makes the
            // Tables indexer throw. The returned list always holds exactly one
            // SetMachineShopReport wrapping both lists.
            SetMachineShopReport setMachineShopReport = new SetMachineShopReport()
            {
                MachineShopReport = ds.Tables[0].DataTableToList<MachineShopReport>(),
                Flag = ds.Tables[1].DataTableToList<Flag>(),
            };
            machineShopReportList.Add(setMachineShopReport);

            return await Task.FromResult(machineShopReportList);

        }

        public async Task<IEnumerable<Dictionary<string, object>>> GetMachiningConsumableReport(GetMachiningConsumableReport getMachiningConsumableReport)
        {

            // Arguments are positional: machine, casting id and name, date range, plant string and
            // entity, in that order.
            System.Data.DataTable dt = _processDataProvider.MachiningConsumableReport(getMachiningConsumableReport.machineId, getMachiningConsumableReport.castingId, getMachiningConsumableReport.castingName, getMachiningConsumableReport.fromDate, getMachiningConsumableReport.toDate, getMachiningConsumableReport.plantIdString, getMachiningConsumableReport.entityId);

            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<Dictionary<string, object>>> GetMachiningTargetVSActual(GetMachiningTargetVSActual getMachiningTargetVSActual)
        {

            // Uses the same request fields as the consumable report, minus machineId.
            System.Data.DataTable dt = _processDataProvider.MachiningTargetVSActual(getMachiningTargetVSActual.castingId, getMachiningTargetVSActual.castingName, getMachiningTargetVSActual.fromDate, getMachiningTargetVSActual.toDate, getMachiningTargetVSActual.plantIdString, getMachiningTargetVSActual.entityId);

            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<Dictionary<string, object>>> ProductionTargetVSActual(GetMachiningTargetVSActual getMachiningTargetVSActual)
        {

            // Reuses the GetMachiningTargetVSActual request but calls the production variant and
            // also passes processId, so that request type must carry processId for this endpoint.
            System.Data.DataTable dt = _processDataProvider.ProductionTargetVSActual(getMachiningTargetVSActual.castingId, getMachiningTargetVSActual.castingName, getMachiningTargetVSActual.fromDate, getMachiningTargetVSActual.toDate, getMachiningTargetVSActual.plantIdString, getMachiningTargetVSActual.entityId, getMachiningTargetVSActual.processId);

            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<SetShiftForMachinShop>> GetShiftForMachineShop(GetShift getShift)
        {
            // Shifts come from the employee provider and are selected only by the request's
            // entityId.
            var dt = _employeeDataProvider.FetchShift_ShiftType(getShift.entityId);
            List<SetShiftForMachinShop> response = dt.ToList<SetShiftForMachinShop>();

            return await Task.FromResult(response);
        }

    }
}
