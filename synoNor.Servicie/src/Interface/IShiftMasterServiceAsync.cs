/*
 * Declares async shift master maintenance: fetch, insert, update and delete shifts, read shift
 * processes and check short codes. Each member is keyed by ShiftMasterRequestContext except
 * ProcessNameForShiftPlanning, which takes no arguments.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IShiftMasterServiceAsync
    {
        Task<IEnumerable<object>> FetchShift(ShiftMasterRequestContext obj);
        Task<int> InsertShiftDetails(ShiftMasterRequestContext obj);
        Task<int> UpdateShiftDetails(ShiftMasterRequestContext obj);
        Task<IEnumerable<object>> ShiftProcess(ShiftMasterRequestContext obj);
        Task<int> DeleteShift(ShiftMasterRequestContext obj);
        Task<IEnumerable<object>> ProcessNameForShiftPlanning();
        Task<int> CheckShortCode(ShiftMasterRequestContext obj);
    }
}
