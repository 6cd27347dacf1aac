/*
 * Declares four asynchronous maintenance operations. Two equipment lookups take an identical
 * parameter list, one returns a string for an entity and financial month, and one takes an
 * InsertMaintenanceEntry object and returns an int.
 */
using synoNor.Common;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IMaintenanceServiceAsync
    {
        /// <summary>
        /// Has the same three parameters as FetchEquipmentName below, so the same entity, inactive
        /// flag and department id can be passed to both.
        /// </summary>
        Task<IEnumerable<SetEquipmentDetail>> FetchEquipmentCode(long EntityID, bool IsInActive, Guid SysDepartmentId);
        Task<IEnumerable<SetEquipmentDetail>> FetchEquipmentName(long EntityID, bool IsInActive, Guid SysDepartmentId);
        Task<string> GetEntryNo(long EntityID, int FinancialMonth);
        Task<int> InsertMaintenanceEntry(InsertMaintenanceEntry insertMaintenanceEntry);
    }
}
