using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using DAL.Models;
using DAL.Models.Request;
using Newtonsoft.Json;

namespace DAL
{
    public partial class MeltingDataProvider
    {
        public Task<DataTable> GetLifeofLining(int furnaceid, int entityId) =>
            Task.FromResult(GetDataTable("GetLifeofLining", p => { p.AddWithValue("@Furnaceid", furnaceid); p.AddWithValue("@EntityId", entityId); }));

        public Task<DataTable> GetHeatLineNumber(int furnaceid) =>
            Task.FromResult(GetDataTable("GetHeatLineNumber", p => { p.AddWithValue("@Furnaceid", furnaceid); }));

        public Task<DataTable> GetAvgHeatTimeFurnaceWise(int furnaceid, int entityId) =>
            Task.FromResult(GetDataTable("GetAvgHeatTimeFurnaceWise", p => { p.AddWithValue("@Furnaceid", furnaceid); p.AddWithValue("@EntityId", entityId); }));

        public Task<DataTable> GetEntryNo(string module, string moduleCode, string paddingZeros, DateTime date, int entityId, int month) =>
            Task.FromResult(GetDataTable("GetEntryNo", p => { p.AddWithValue("@Module", module); p.AddWithValue("@ModuleCode", moduleCode); p.AddWithValue("@PaddingZeros", paddingZeros); p.AddWithValue("@Date", date); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@Month", month); }));

        public Task<int> UpdateMeltingEntry(GetUpdateMeltingEntryWeb obj, DataTable dtTappingDetail, DataTable dTLiningDetails, DataTable dt_RR, DataTable dt_chargeEntry, DataTable dt_Image, DataTable dtDeleteImage) =>
            Task.FromResult(ExecuteNonQuery("UpdateMeltingEntry", p => { p.AddWithValue("@DtTappingDetail", JsonConvert.SerializeObject(dtTappingDetail)); p.AddWithValue("@DTLiningDetails", JsonConvert.SerializeObject(dTLiningDetails)); p.AddWithValue("@Dt_RR", JsonConvert.SerializeObject(dt_RR)); p.AddWithValue("@Dt_chargeEntry", JsonConvert.SerializeObject(dt_chargeEntry)); p.AddWithValue("@Dt_Image", JsonConvert.SerializeObject(dt_Image)); p.AddWithValue("@DtDeleteImage", JsonConvert.SerializeObject(dtDeleteImage)); }));  // MODEL

        public Task<int> UpdateConsumptionDetails(GetUpdateMeltingEntryWeb obj, DataTable dt_chargeEntry, DataTable dt_RR, DataTable dt_Image) =>
            Task.FromResult(ExecuteNonQuery("UpdateConsumptionDetails", p => { p.AddWithValue("@Dt_chargeEntry", JsonConvert.SerializeObject(dt_chargeEntry)); p.AddWithValue("@Dt_RR", JsonConvert.SerializeObject(dt_RR)); p.AddWithValue("@Dt_Image", JsonConvert.SerializeObject(dt_Image)); }));  // MODEL

        public Task<DataTable> GetHeatDateWise(GetUpdateMeltingEntryWeb obj) =>
            Task.FromResult(GetDataTable("GetHeatDateWise"));  // MODEL

        public Task<int> UpdateHeatDetails(GetUpdateMeltingEntryWeb obj, DataTable dt_Image, DataTable dtDeleteImage) =>
            Task.FromResult(ExecuteNonQuery("UpdateHeatDetails", p => { p.AddWithValue("@Dt_Image", JsonConvert.SerializeObject(dt_Image)); p.AddWithValue("@DtDeleteImage", JsonConvert.SerializeObject(dtDeleteImage)); }));  // MODEL

        public Task<int> UpdateRefDoc(GetUpdateMeltingEntryWeb obj, DataTable dt_Image, DataTable dtDeleteImage) =>
            Task.FromResult(ExecuteNonQuery("UpdateRefDoc", p => { p.AddWithValue("@Dt_Image", JsonConvert.SerializeObject(dt_Image)); p.AddWithValue("@DtDeleteImage", JsonConvert.SerializeObject(dtDeleteImage)); }));  // MODEL

        public Task<int> HeatCompletionDetails(GetUpdateMeltingEntryWeb obj) =>
            Task.FromResult(ExecuteNonQuery("HeatCompletionDetails"));  // MODEL

        public Task<int> InsertCorrectionDetails(GetUpdateMeltingEntryWeb obj, DataTable dt_chargeEntry) =>
            Task.FromResult(ExecuteNonQuery("InsertCorrectionDetails", p => { p.AddWithValue("@Dt_chargeEntry", JsonConvert.SerializeObject(dt_chargeEntry)); }));  // MODEL

        public Task<int> UpdateCorrectionDetails(GetUpdateMeltingEntryWeb obj, DataTable dt_chargeEntry) =>
            Task.FromResult(ExecuteNonQuery("UpdateCorrectionDetails", p => { p.AddWithValue("@Dt_chargeEntry", JsonConvert.SerializeObject(dt_chargeEntry)); }));  // MODEL

        public Task<int> CheckConsumption(GetUpdateMeltingEntryWeb obj) =>
            Task.FromResult(ExecuteNonQuery("CheckConsumption"));  // MODEL

        public Task<int> InsertProductionSandPouringAsync(GetUpdateMeltingEntryWeb obj, DataTable dt_Image, DataTable dt_chargeEntry, DataTable dt_RR, DataTable dtTappingDetail, DataTable dTLiningDetails) =>
            Task.FromResult(ExecuteNonQuery("InsertProductionSandPouring", p => { p.AddWithValue("@Dt_Image", JsonConvert.SerializeObject(dt_Image)); p.AddWithValue("@Dt_chargeEntry", JsonConvert.SerializeObject(dt_chargeEntry)); p.AddWithValue("@Dt_RR", JsonConvert.SerializeObject(dt_RR)); p.AddWithValue("@DtTappingDetail", JsonConvert.SerializeObject(dtTappingDetail)); p.AddWithValue("@DTLiningDetails", JsonConvert.SerializeObject(dTLiningDetails)); }));  // MODEL
    }
}
