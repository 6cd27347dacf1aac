/*
 * Declares eleven asynchronous machine-shop lookups and reports. Unlike the single-context
 * interfaces, most methods take their own request class, and three take no input at all. Results
 * are typed records, except for four reports that return rows as string-keyed dictionaries.
 */
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IMachineServiceAsync
    {
        /// <summary>
        /// Filters by three values of different kinds: a Guid, a string code and a long entity id.
        /// </summary>
        Task<IEnumerable<SetMachineDetail>> GetMachineNameForMachineShop(Guid MachineId, string DepartmentCode, long EntityId);
        Task<IEnumerable<SetBreakTimeDetails>> Fetch_BreakReason();
        Task<IEnumerable<SetReasonDetails>> Fetch_MaintenanceReason();
        Task<IEnumerable<SetPurchaseItemDetail>> Fetch_MachineTool();
        /// <summary>
        /// Dictionary rows leave the column set open, so callers read values by key and must cast
        /// each object.
        /// </summary>
        Task<IEnumerable<Dictionary<string,object>>> GetMachineIdealTimeReport(GetMachineIdealTimeReport getMachineIdealTimeReport);
        Task<IEnumerable<SetMachineShopFilter>> GetMachineShopFilter(GetMachineShopFilter getMachineShopFilter);
        Task<IEnumerable<SetMachineShopReport>> GetMachineShopReport(GetMachineShopReport getMachineShopReport);
        Task<IEnumerable<Dictionary<string,Object>>> GetMachiningConsumableReport(GetMachiningConsumableReport getMachiningConsumableReport);
        Task<IEnumerable<Dictionary<string,object>>> GetMachiningTargetVSActual(GetMachiningTargetVSActual getMachiningTargetVSActual);
        /// <summary>
        /// Takes the same GetMachiningTargetVSActual request type as the method above, so one
        /// request instance can be passed to both.
        /// </summary>
        Task<IEnumerable<Dictionary<string,object>>> ProductionTargetVSActual(GetMachiningTargetVSActual getMachiningTargetVSActual);
        Task<IEnumerable<SetShiftForMachinShop>> GetShiftForMachineShop(GetShift getShift);
    }
}
