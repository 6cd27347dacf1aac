/*
 * Lists, saves and deletes shifts, and checks shift short codes. Insert and update both go through
 * SaveShift, which sends one command and passes the process id list through M6Xml.Rows. Every
 * method runs synchronously, and those returning tasks wrap their result in Task.FromResult.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;

namespace DAL
{
    public partial class ShiftMasterDataProvider
    {
        public Task<DataTable> FetchShift(ShiftMasterRequestContext obj) =>
            Task.FromResult(GetDataTable("FetchShift", p => { p.AddWithValue("@ShiftType", obj.ShiftType); p.AddWithValue("@EntityId", obj.EntityId); }));

        /// <summary>
        /// Insert and update make the identical call. Which one happens depends only on the ShiftId
        /// the request carries.
        /// </summary>
        public Task<int> InsertShiftDetails(ShiftMasterRequestContext obj) => SaveShift(obj);

        public Task<int> UpdateShiftDetails(ShiftMasterRequestContext obj) => SaveShift(obj);

        public Task<DataTable> ShiftProcess(ShiftMasterRequestContext obj) =>
            Task.FromResult(GetDataTable("ShiftProcess", p => p.AddWithValue("@ShiftId", obj.ShiftId)));

        /// <summary>
        /// Sends UserId along with the shift id and returns ExecuteNonQuery's count.
        /// </summary>
        public Task<int> DeleteShift(ShiftMasterRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("DeleteShift", p => { p.AddWithValue("@ShiftId", obj.ShiftId); p.AddWithValue("@UserId", obj.UserId); }));

        /// <summary>
        /// Sends no parameters.
        /// </summary>
        public Task<DataTable> ProcessNameForShiftPlanning() => Task.FromResult(GetDataTable("ProcessNameForShiftPlanning"));

        /// <summary>How many other shifts of the type hold the short code.</summary>
        public Task<int> CheckShortCode(ShiftMasterRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("CheckShiftShortCode", p =>
            {
                // All four values are sent, and the scalar comes back as a count. A null scalar
                // becomes 0.
                p.AddWithValue("@ShiftId", obj.ShiftId); p.AddWithValue("@ShiftType", obj.ShiftType); p.AddWithValue("@ShortCode", obj.ShortCode); p.AddWithValue("@EntityId", obj.EntityId);
            })));

        /// <summary>
        /// This is the only method here that returns its table directly instead of in a task. It
        /// takes the entity id as a long rather than reading it from a request.
        /// </summary>
        public DataTable GetShiftList(long entityId) => GetDataTable("GetShiftList", p => p.AddWithValue("@EntityId", entityId));

        /// <summary>Inserts the shift (ShiftId 0) or updates it, replacing its processes.</summary>
        private Task<int> SaveShift(ShiftMasterRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("SaveShiftDetails", p =>
            {
                p.AddWithValue("@ShiftId", obj.ShiftId); p.AddWithValue("@ShiftName", obj.ShiftName); p.AddWithValue("@StartTime", obj.StartTime);
                p.AddWithValue("@EndTime", obj.EndTime); p.AddWithValue("@ShortCode", obj.ShortCode); p.AddWithValue("@ShiftType", obj.ShiftType);
                // ProcessIds is passed through M6Xml.Rows and sent as a single parameter value,
                // not as one parameter per id.
                p.AddWithValue("@Capacity", obj.Capacity); p.AddWithValue("@ProcessIds", M6Xml.Rows(obj.ProcessIds)); p.AddWithValue("@EntityId", obj.EntityId);
                p.AddWithValue("@UserId", obj.UserId);
            }));
    }
}
