/*
 * Manages shift definitions: reading shifts across two shift types, checking a short code for
 * duplicates, and inserting a shift. Each method wraps a synchronous database call in
 * Task.FromResult.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request.Employee;

namespace DAL
{
    public partial class EmployeeDataProvider
    {
        /// <summary>The entity's shifts of either shift type.</summary>
        public Task<DataTable> FetchEmployeeShiftDetails(int shiftType, int shiftTypeNew, int entityId) =>
            Task.FromResult(GetDataTable("FetchEmployeeShiftDetails", p => { p.AddWithValue("@ShiftType", shiftType); p.AddWithValue("@ShiftTypeNew", shiftTypeNew); p.AddWithValue("@EntityId", entityId); }));

        /// <summary>1 when another shift of the type holds the short code, else 0.</summary>
        public Task<int> CheckShortCodeEmployeeShift(int shiftType, int shiftId, int entityId, string shortCode) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("CheckShortCodeEmployeeShift", p =>
            {
                // Convert.ToInt32 turns a null scalar into 0, the same value the summary gives for
                // a free short code.
                p.AddWithValue("@ShiftType", shiftType); p.AddWithValue("@ShiftId", shiftId); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@ShortCode", shortCode);
            })));

        /// <summary>
        /// Returns ExecuteNonQuery's result as it is, with no check on the value here.
        /// </summary>
        public Task<int> InsertEmployeeShiftDetails(DBEmployeeShiftCreateRequest request) =>
            Task.FromResult(ExecuteNonQuery("InsertEmployeeShiftDetails", p =>
            {
                p.AddWithValue("@ShiftName", request.ShiftName); p.AddWithValue("@StartTime", request.StartTime); p.AddWithValue("@EndTime", request.EndTime);
                // The entity comes from the request's EntityIdShift property, not from an EntityId
                // property.
                p.AddWithValue("@ShortCode", request.ShortCode); p.AddWithValue("@EntityId", request.EntityIdShift); p.AddWithValue("@Isdelete", request.Isdelete);
                p.AddWithValue("@ShiftType", request.ShiftType); p.AddWithValue("@Capacity", request.Capacity); p.AddWithValue("@ProcessDetail", request.ProcessDetail);
            }));
    }
}
