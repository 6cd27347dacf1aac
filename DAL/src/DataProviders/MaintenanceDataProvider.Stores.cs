/*
 * Reads machine, equipment and reason lists and machine-shop reports, and records maintenance
 * entries. Each method passes a procedure name and a parameter callback to the base class's
 * GetDataTable, GetDataSet or ExecuteNonQuery. Every method returns its result directly, with no
 * task wrapper. Guid arguments are passed as Guid values, not converted to text as the master
 * upload provider does.
 */
using System;
using System.Data;
using DAL.Models;

namespace DAL
{
    public partial class MaintenanceDataProvider
    {
        /// <summary>
        /// Machine, department code and entity are all sent together. entityId is a long here,
        /// while the report methods below take an int.
        /// </summary>
        public DataTable GetMachineNameForMachineShop(Guid machineId, string departmentCode, long entityId) =>
            GetDataTable("GetMachineNameForMachineShop", p =>
            {
                p.AddWithValue("@MachineId", machineId);
                p.AddWithValue("@DepartmentCode", departmentCode);
                p.AddWithValue("@EntityId", entityId);
            });

        /// <summary>
        /// The three Fetch_ lists pass no parameter callback, so this code does not narrow them by
        /// entity or plant.
        /// </summary>
        public DataTable FetchBreakReason() => GetDataTable("Fetch_BreakReason");

        public DataTable FetchMaintenanceReason() => GetDataTable("Fetch_MaintenanceReason");

        public DataTable FetchMachineTool() => GetDataTable("Fetch_MachineTool");

        /// <summary>
        /// The date range and entity go as typed values. plantIdString is sent as a single text
        /// value and is not split here.
        /// </summary>
        public DataTable GetMachineIdealTimeReport(DateTime startDate, DateTime endDate, int entityId, string plantIdString) =>
            GetDataTable("GetMachineIdealTimeReport", p =>
            {
                p.AddWithValue("@StartDate", startDate);
                p.AddWithValue("@EndDate", endDate);
                p.AddWithValue("@EntityId", entityId);
                p.AddWithValue("@PlantIdString", plantIdString);
            });

        /// <summary>
        /// parameter picks the list: 1 castings, 2 machines, 3 customers, 4 contractors.
        /// </summary>
        public DataTable FetchMachineFilter(int entityId, int parameter) =>
            GetDataTable("FetchMachineFilter", p =>
            {
                // The parameter is sent as given, and nothing here limits it to the documented
                // codes.
                p.AddWithValue("@EntityId", entityId);
                p.AddWithValue("@Parameter", parameter);
            });

        /// <summary>
        /// Returns a DataSet rather than a DataTable, so the caller gets every table the result
        /// holds. The four filter ids and the plant text are all sent on every call.
        /// </summary>
        public DataSet GetMachineShopReport(DateTime startDate, DateTime endDate, Guid castingId, int operatorId, Guid machineId, Guid customerId, int entityId, string plantIdString) =>
            GetDataSet("GetMachineShopReport", p =>
            {
                p.AddWithValue("@StartDate", startDate);
                p.AddWithValue("@EndDate", endDate);
                p.AddWithValue("@CastingId", castingId);
                p.AddWithValue("@OperatorId", operatorId);
                p.AddWithValue("@MachineId", machineId);
                p.AddWithValue("@CustomerId", customerId);
                p.AddWithValue("@EntityId", entityId);
                p.AddWithValue("@PlantIdString", plantIdString);
            });

        /// <summary>
        /// FetchEquipmentCode and FetchEquipmentName send identical parameters and differ only in
        /// the procedure they name.
        /// </summary>
        public DataTable FetchEquipmentCode(long entityId, bool isInActive, Guid sysDepartmentId) =>
            GetDataTable("FetchEquipmentCode", p =>
            {
                p.AddWithValue("@EntityId", entityId);
                p.AddWithValue("@IsInActive", isInActive);
                p.AddWithValue("@SysDepartmentId", sysDepartmentId);
            });

        public DataTable FetchEquipmentName(long entityId, bool isInActive, Guid sysDepartmentId) =>
            GetDataTable("FetchEquipmentName", p =>
            {
                p.AddWithValue("@EntityId", entityId);
                p.AddWithValue("@IsInActive", isInActive);
                p.AddWithValue("@SysDepartmentId", sysDepartmentId);
            });

        /// <summary>
        /// Stores the entry and its photos; returns the rows inserted.
        /// </summary>
        public int InsertMaintenanceEntry(InsertMaintenanceEntry obj) =>
            ExecuteNonQuery("InsertMaintenanceEntry", p =>
            {
                // Dates and times go as four separate values, from-date, from-time, to-date and
                // to-time, and nothing here joins them.
                p.AddWithValue("@EquipmentId", obj.EquipmentId);
                p.AddWithValue("@FromDate", obj.FromDate);
                p.AddWithValue("@FromTime", obj.FromTime);
                p.AddWithValue("@ToDate", obj.ToDate);
                p.AddWithValue("@ToTime", obj.ToTime);
                p.AddWithValue("@Reason", obj.Reason);
                p.AddWithValue("@Details", obj.Details);
                p.AddWithValue("@Operator", obj.Operator);
                p.AddWithValue("@EntityID", obj.EntityID);
                p.AddWithValue("@RepairingFlag", obj.RepairingFlag);
                p.AddWithValue("@IsRepairing", obj.IsRepairing);
                p.AddWithValue("@EntryNo", obj.EntryNo);
                p.AddWithValue("@CreatedBy", obj.CreatedBy);
                p.AddWithValue("@CreatedOn", obj.CreatedOn);
                p.AddWithValue("@ModifiedBy", obj.ModifiedBy);
                p.AddWithValue("@ModifiedOn", obj.ModifiedOn);
                // The photos are sent as one XML value, so the entry and its images go to the
                // database in a single ExecuteNonQuery call.
                p.AddWithValue("@XMLUploadImage", obj.XMLUploadImage);
            });
    }
}
