/*
 * Platform lookups of CastingDataProvider: the signed-in user's furnaces, a furnace's linings,
 * employees for a process menu, and series numbers selected by fourteen flags and ids. Each call
 * maps its arguments one-for-one to the parameters of one procedure and returns a DataTable.
 */
using System.Data;

namespace DAL
{
    public partial class CastingDataProvider
    {
        /// <summary>
        /// The lookup takes no input: the furnaces are those of the signed-in user's entity (the token's user id).
        /// </summary>
        public DataTable GetFurnaceList() => GetDataTable("GetFurnaceList",
            p => p.AddWithValue("@UserId", SignedInUserId));

        public DataTable GetFurnaceWiseLiningNo(long furnaceId) => GetDataTable("GetFurnaceWiseLiningNo", p => p.AddWithValue("@FurnaceId", furnaceId));

        /// <summary>
        /// The department-wise flag is a bool and employeeType an int code; both pass through
        /// unchanged.
        /// </summary>
        public DataTable GetEmpoyeeNameCodeAccordingtoProcess(long menuId, string departmentCode, int employeeType, bool isDepartmentwiseDataEnable) =>
            GetDataTable("GetEmpoyeeNameCodeAccordingtoProcess", p =>
            {
                p.AddWithValue("@MenuId", menuId);
                p.AddWithValue("@DepartmentCode", departmentCode);
                p.AddWithValue("@EmployeeType", employeeType);
                p.AddWithValue("@IsDepartmentwiseDataEnable", isDepartmentwiseDataEnable);
            });

        /// <summary>
        /// Unlike the GetPOSeries overload that calls GetSeriesOfType, this one calls the
        /// GetPOSeries procedure and sends all fourteen arguments, including the export, import and
        /// transfer flags.
        /// </summary>
        public DataTable GetPOSeries(int dispatchId, int seriesType, int isRejection, int isExport, int isCasting, string plantId, int isMatInwForJobWork, bool isSRNDetailWiseSeries, bool isInwardForPlant, int entityId, int pi_PlantID, bool isPOImport, bool isReturnAgainstTransfer, bool isSeriesActive) =>
            GetDataTable("GetPOSeries", p =>
            {
                // @pi_PlantID takes the numeric plant id, while @PlantId takes the string one.
                p.AddWithValue("@Dispatch_ID", dispatchId);
                p.AddWithValue("@SeriesType", seriesType);
                p.AddWithValue("@IsRejection", isRejection);
                p.AddWithValue("@IsExport", isExport);
                p.AddWithValue("@IsCasting", isCasting);
                p.AddWithValue("@PlantId", plantId);
                p.AddWithValue("@IsMatInwForJobWork", isMatInwForJobWork);
                p.AddWithValue("@IsSRNDetailWiseSeries", isSRNDetailWiseSeries);
                p.AddWithValue("@IsInwardForPlant", isInwardForPlant);
                p.AddWithValue("@EntityId", entityId);
                p.AddWithValue("@pi_PlantID", pi_PlantID);
                p.AddWithValue("@IsPOImport", isPOImport);
                p.AddWithValue("@IsReturnAgainstTransfer", isReturnAgainstTransfer);
                p.AddWithValue("@IsSeriesActive", isSeriesActive);
            });
    }
}
