/*
 * Serves a production process-entry screen by turning each request context into data-provider
 * calls whose DataTable results go through the shared GlobleFunctionsHelper conversion into lists
 * of dynamic rows. Several methods first read application-wide settings and the page settings of
 * the request's entity from CommonService, then pass flags derived from them to the provider.
 * SetProcessTimeDuration does its own arithmetic: it compares actual setup and process times with
 * the route's ideal times, estimates the quantity that should have been produced, and writes the
 * results both onto the request object and into a one-row table. The class keeps no state besides
 * its injected collaborators, so the methods are independent and need no call order.
 */
using AutoMapper;
using DAL;
using DAL.DataProviders.ProductionModule;
using DAL.Models;
using DAL.Models.Request;
using synoNor.Servicie.Interface;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using synoNor.Common.Helper;

namespace synoNor.Servicie.Concrete
{
    public class InhouseProcessPerformService : ServiceBase, IInhouseProcessPerformService
    {
        MaintenanceDataProvider _MaintenanceDataProvider;
        InhouseProcessPerformDataProvider _InhouseProcessPerformDataProvider;
        CastingDataProvider _CastingDataProvider;
        ProductionDataProvider _ProductionDataProvider;
        ProcessDataProvider _ProcessDataProvider;
        /// <summary>
        /// Supplies the application configuration and the per-entity page configuration; the
        /// methods below fetch them again on each call instead of holding them in fields.
        /// </summary>
        CommonService _commonService;

        /// <summary>
        /// Only stores the injected providers; the mapper goes to ServiceBase.
        /// </summary>
        public InhouseProcessPerformService(IMapper mapper, MaintenanceDataProvider maintenanceDataProvider, InhouseProcessPerformDataProvider inhouseProcessPerformDataProvider, CastingDataProvider castingDataProvider, ProductionDataProvider productionDataProvider, ProcessDataProvider processDataProvider, CommonService commonService) : base(mapper)
        {
            _MaintenanceDataProvider = maintenanceDataProvider;
            _InhouseProcessPerformDataProvider = inhouseProcessPerformDataProvider;
            _CastingDataProvider = castingDataProvider;
            _ProductionDataProvider = productionDataProvider;
            _ProcessDataProvider = processDataProvider;
            _commonService = commonService;
        }
        /// <summary>
        /// The maintenance provider call is synchronous, so the converted rows are wrapped in a
        /// completed task; the department-wise flag from the application configuration decides how
        /// the provider filters equipment.
        /// </summary>
        public async Task<IEnumerable<object>> GetEquipmentNameCode(InhouseProcessPerformRequestContext obj)
        {
            var applicationConfiguration = _commonService.GetAppConfiguration();
            var dt = _MaintenanceDataProvider.GetEquipmentNameCode(obj, applicationConfiguration.IsDepartmentwiseDataEnable);

            var response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }
        /// <summary>
        /// This and the next method forward the request unchanged and return the provider's typed
        /// result, with ConfigureAwait(false) so the continuation does not need the caller's
        /// context.
        /// </summary>
        public async Task<int> GetCastingGradeprocessStock(InhouseProcessPerformRequestContext obj)
        {
            return await _InhouseProcessPerformDataProvider.GetCastingGradeprocessStock(obj).ConfigureAwait(false);
        }
        public async Task<synoNor.Common.Models.Response.SetStock> GetCastingStock(InhouseProcessPerformRequestContext obj)
        {
            return await _InhouseProcessPerformDataProvider.GetCastingStockAsync<synoNor.Common.Models.Response.SetStock>(obj).ConfigureAwait(false);
        }
        public async Task<IEnumerable<object>> GetBatchDetails(InhouseProcessPerformRequestContext obj)
        {
            var applicationConfiguration = _commonService.GetAppConfiguration();
            var pageConfiguration = _commonService.GetPageConfiguration(obj.EntityId);

            // MethodFlag becomes 1 only when the page's invMethod is exactly 1; any other value,
            // including 0 or 2, gives 0.
            var MethodFlag = 0;

            if (pageConfiguration.invMethod == 1)
            {
                MethodFlag = 1;
            }
            var IsCastCodeEnable = applicationConfiguration.IsCastCodeEnable;
            var PrintOrderNo = pageConfiguration.PrintOrderNo;

            // The provider gets the method flag, the cast-code setting and the page's print-order
            // setting positionally, so their order here must match the provider's signature.
            var dt = await _InhouseProcessPerformDataProvider.GetBatchDetails(obj, MethodFlag, IsCastCodeEnable, PrintOrderNo);
            var response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetRejectionReworkProcess(InhouseProcessPerformRequestContext obj)
        {

            var dt = await _InhouseProcessPerformDataProvider.GetRejectionReworkProcess(obj);

            var response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetShift(InhouseProcessPerformRequestContext obj)
        {
            var dt = await _InhouseProcessPerformDataProvider.GetShift(obj);

            var response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }
        public async Task<synoNor.Common.Models.Response.SetWeight> GetCastingProcessWeight(InhouseProcessPerformRequestContext obj)
        {
            return await _InhouseProcessPerformDataProvider.GetCastingProcessWeight<synoNor.Common.Models.Response.SetWeight>(obj).ConfigureAwait(false);
        }

        /// <summary>
        /// The lookup is synchronous and its single Guid, whatever its value, is returned as a
        /// one-element list.
        /// </summary>
        public async Task<IEnumerable<Guid>> CheckPartAndReturnPart(InhouseProcessPerformRequestContext obj)
        {
            Guid ParentCastingID = _CastingDataProvider.CheckPartAndReturnPart(obj.CastingID);

            return new List<Guid>() { ParentCastingID};
        }

        public async Task<IEnumerable<object>> GetRouteCardEarlierProcessDefaultInspection(InhouseProcessPerformRequestContext obj)
        {
            var dt = await _InhouseProcessPerformDataProvider.GetRouteCardEarlierProcessDefaultInspection(obj);

            var response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetAllCastingDetailsForSelectedProcessAndHeat(InhouseProcessPerformRequestContext obj)
        {
            var applicationConfiguration = _commonService.GetAppConfiguration();
            var pageConfiguration = _commonService.GetPageConfiguration(obj.EntityId);

            var MethodFlag = 0;

            if (pageConfiguration.invMethod == 1)
            {
                MethodFlag = 1;
            }
            var PrintOrderNo = pageConfiguration.PrintOrderNo;

            // Same method-flag rule as GetBatchDetails, but the print-order value comes before the
            // flag here, which is the reverse of that call.
            var dt = await _InhouseProcessPerformDataProvider.GetAllCastingDetailsForSelectedProcessAndHeat(obj, PrintOrderNo, MethodFlag);

            var response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetShiftStartEndTime(InhouseProcessPerformRequestContext obj)
        {

            var dt = await _InhouseProcessPerformDataProvider.GetShiftStartEndTime(obj);
            var response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetDrawingNo(InhouseProcessPerformRequestContext obj)
        {

            var dt = await _InhouseProcessPerformDataProvider.GetDrawingNo(obj);
            var response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }
        /// <summary>
        /// Computes six "hh:mm" strings (setup and process, each ideal, actual and difference), the
        /// expected quantity and its difference from the entered quantity, and a delay-reason flag.
        /// Actual times come from the request; ideal times come from the route row fetched only
        /// when casting, process and metal are all set. Results are stored on obj and copied into a
        /// one-row table.
        /// </summary>
        public async Task<IEnumerable<object>> SetProcessTimeDuration(InhouseProcessPerformRequestContext obj)
        {
            // A zero quantity is treated as one so the per-piece time below never divides by zero;
            // the entered quantity also becomes the OK-production value used for comparison.
            if (obj.Qty == 0) obj.Qty = 1;
            obj.OkProdValue = Convert.ToString(obj.Qty);
            // Calculate Present Process Time
            var c = obj.ProcessStartDate;
            // The date of the start date plus the time of day of the start time gives the full
            // start moment; the end moment is built the same way, so a process can span midnight.
            DateTime StartTime = c.Add(obj.StartTime.TimeOfDay);
            c = obj.ProcessEndDate;
            DateTime EndTime = c.Add(obj.EndTime.TimeOfDay);
            // Seconds are dropped from the start only; the end keeps its seconds, but later only
            // whole minutes of the difference are used.
            StartTime = StartTime.AddSeconds(StartTime.Second * -1);
            TimeSpan diff; diff = EndTime - StartTime;

            // Hours are the truncated total hours and minutes the minute component, so 2 h 45 min
            // 30 s gives "02:45"; a negative span gives parts such as "-01:-30", which still parse
            // as numbers.
            string tmpProcess = Convert.ToString(String.Format("{0:D2}:{1:D2}", (int)diff.TotalHours, diff.Minutes));
            string[] timSetupPrs = tmpProcess.Split(':');
            var hrsProcss = Convert.ToDouble(timSetupPrs[0]);
            var mnisPrs = Convert.ToDouble(timSetupPrs[1]);
            var ttlmniPrs = (hrsProcss * 60) + mnisPrs;
            // After these two steps hrsProcss holds fractional hours and ttlmniPrs holds zero, but
            // hrsProcss*60 + ttlmniPrs still equals the actual process minutes, which the route
            // branch recombines; for 165 minutes this gives 2.75 and 0.
            hrsProcss = ttlmniPrs / 60;
            ttlmniPrs -= (hrsProcss * 60);
            // Setup duration is taken straight from the two setup date-times, formatted and parsed
            // the same way as the process duration; totltDiffActualTime keeps its total minutes
            // for the setup difference.
            TimeSpan diff1; diff1 = obj.SetupEndTime - obj.SetupStartTime;

            string tmp = Convert.ToString(String.Format("{0:D2}:{1:D2}", (int)diff1.TotalHours, diff1.Minutes));
            string[] timSetup = tmp.Split(':');
            var hrs = Convert.ToDouble(timSetup[0]);
            var mnis = Convert.ToDouble(timSetup[1]);
            var ttlmni = (hrs * 60) + mnis;
            var totltDiffActualTime = ttlmni;
            hrs = ttlmni / 60;
            // Floor for positive and Ceiling for negative truncate toward zero, so hours and
            // remaining minutes keep the same sign: 95 minutes gives 1 and 35, and -95 gives -1
            // and -35.
            if (hrs > 0)
                hrs = Convert.ToInt32(Math.Floor(hrs));
            else
                hrs = Convert.ToInt32(Math.Ceiling(hrs));
            ttlmni -= (hrs * 60);
            var LLoadingHr = 0.0;
            var LLoadingMin = 0.0;
            var DiffProsHr = 0.0;
            var DiffProsMin = 0.0;
            var DiffSetupMin = 0.0;
            var SsetupHr = 0.0;
            var SsetupMin = 0.0;
            var DiffSetupHr = 0.0;
            // Without a valid casting, process and metal, all ideal and difference values stay
            // zero, and ProdQtyValue, DiffValue and btnDelayReason keep whatever the request
            // carried.
            if ((obj.CastingID != System.Guid.Empty && obj.ProcessId != System.Guid.Empty && obj.MetalID > 0))
            {
                var dtProcess = _ProductionDataProvider.Fetch_TimeDuration(obj.CastingID, obj.MetalID, obj.ProcessId, obj.MachineId, obj.ConvertToPartId);
                if (dtProcess != null && dtProcess.Rows.Count > 0)
                {
                    var StMin = dtProcess.Rows[0]["SetupTime"].ToString();
                    var StSec = dtProcess.Rows[0]["SetupTimeSec"].ToString();
                    var PrMin = dtProcess.Rows[0]["Duration"].ToString();
                    var PrSec = dtProcess.Rows[0]["DurationSec"].ToString();
                    var LdMin = dtProcess.Rows[0]["LoadingUnloadingTime"].ToString();
                    var LdSec = dtProcess.Rows[0]["LoadingUnloadingTimeSec"].ToString();
                    // Only the first row of the route timing is used; these two counts are
                    // divisors that scale the per-cycle process and loading times to the entered
                    // quantity.
                    var NoOfcastingProduce = Convert.ToInt32(dtProcess.Rows[0]["NoofPartProduce"].ToString());
                    var NoOfPerCastingLoadingTime = Convert.ToInt32(dtProcess.Rows[0]["NoOfUnloadingProduce"].ToString());
                    var TmpLodHr = 0;
                    var TmpLodMin = Convert.ToDouble(LdMin);
                    var TmpLodSec = Convert.ToDouble(LdSec);
                    // Seconds become fractional minutes, so 2 min 30 s of loading counts as 2.5
                    // minutes.
                    double SrtTmpMinsPrs = TmpLodSec / 60;
                    TmpLodSec -= SrtTmpMinsPrs * 60;
                    if (TmpLodSec > 0) TmpLodMin++;
                    TmpLodMin += SrtTmpMinsPrs;
                    // Loading minutes are scaled to the quantity: 2.5 minutes with quantity 10 and
                    // an unloading count of 5 gives 5 minutes, kept as SLoadTimes.
                    TmpLodMin = (TmpLodMin * obj.Qty) / NoOfPerCastingLoadingTime;
                    double SLoadTimes = TmpLodMin;
                    double TmpLodHrValue = TmpLodMin / 60;
                    if (TmpLodHrValue > 0)
                        TmpLodHr = Convert.ToInt32(Math.Floor(TmpLodHrValue));
                    else
                        TmpLodHr = Convert.ToInt32(Math.Ceiling(TmpLodHrValue));
                    TmpLodMin -= (TmpLodHr * 60);
                    var TmpSSetUpHr = 0;
                    var TmpSSetUpHrMin = Convert.ToDouble(StMin);
                    var TmpSSetUpSec = Convert.ToDouble(StSec);
                    var StuptTmpMinsPrs = TmpSSetUpSec / 60;
                    TmpSSetUpSec -= StuptTmpMinsPrs * 60;
                    if (TmpSSetUpSec > 0) TmpSSetUpHrMin++;
                    TmpSSetUpHrMin += StuptTmpMinsPrs;
                    var DfSMin = TmpSSetUpHrMin;
                    // The setup difference is actual minus ideal setup minutes, so 95 actual
                    // against 60.5 ideal gives 34.5, and a faster setup gives a negative value.
                    DiffSetupMin = totltDiffActualTime - DfSMin;
                    double TmpSSetUpHrValue = TmpSSetUpHrMin / 60;
                    if (TmpSSetUpHrValue > 0)
                        TmpSSetUpHr = Convert.ToInt32(Math.Floor(TmpSSetUpHrValue));
                    else
                        TmpSSetUpHr = Convert.ToInt32(Math.Ceiling(TmpSSetUpHrValue));
                    TmpSSetUpHrMin -= (TmpSSetUpHr * 60);
                    // These split ideal setup minutes are what the setup-ideal string is built
                    // from.
                    SsetupHr = TmpSSetUpHr;
                    SsetupMin = TmpSSetUpHrMin;
                    // Recombines the actual process minutes split above, e.g. 165.
                    var MainTotolProcessMin = ttlmniPrs + (hrsProcss * 60);
                    var SubProcessMin = Convert.ToDouble(PrMin);
                    var SubProcessSec = Convert.ToDouble(PrSec);
                    double SubTotal = 0;
                    SubTotal = SubProcessSec / 60;
                    SubProcessSec -= (SubTotal * 60);
                    SubProcessMin += SubTotal;
                    // Ideal processing minutes scale by quantity over parts per cycle: 12 minutes,
                    // quantity 10 and 2 parts per cycle give 60.
                    SubProcessMin = (SubProcessMin * obj.Qty) / NoOfcastingProduce;
                    // The ideal process time is the scaled processing minutes plus the load minutes.
                    LLoadingMin = SubProcessMin + SLoadTimes;
                    // Same truncation toward zero as for setup; 65 ideal minutes become 1 hour and
                    // 5 minutes.
                    LLoadingHr = LLoadingMin > 0 ? Math.Floor(LLoadingMin / 60) : Math.Ceiling(LLoadingMin / 60);
                    LLoadingMin -= LLoadingHr * 60;
                    // Ideal minutes per piece, processing plus loading; 65 minutes over quantity
                    // 10 gives 6.5.
                    var PerQtyTime = (SubProcessMin + SLoadTimes) / (Convert.ToInt32(obj.Qty.ToString()));
                    // Available time is the actual process minutes plus any positive setup overrun
                    // unless setup is marked not required, divided by the per-piece time: (165 +
                    // 34.5) / 6.5 is about 30.7, floored to 30 below; a zero per-piece time gives
                    // 0.
                    var QtyShouldProc = PerQtyTime != 0 ? (MainTotolProcessMin + (!obj.IsSetupNotRequired ? (DiffSetupMin > 0 ? DiffSetupMin : 0) : 0)) / PerQtyTime : 0;
                    // A negative estimate is stored as "0", so ProdQtyValue is never negative
                    // here.
                    if (!(Convert.ToInt32(Math.Floor(QtyShouldProc)) < 0))
                    {
                        obj.ProdQtyValue = Convert.ToInt32(Math.Floor(QtyShouldProc)).ToString();
                    }
                    else
                        obj.ProdQtyValue = "0";
                    if (obj.ProdQtyValue != null && obj.ProdQtyValue.ToString() != string.Empty && Convert.ToInt32(obj.ProdQtyValue.ToString()) >= 0)
                    {
                        if (obj.OkProdValue != null && obj.OkProdValue.ToString() != string.Empty && (!(Convert.ToInt32(obj.OkProdValue.ToString()) < 0)))
                        {
                            // The difference is expected minus entered quantity, 30 - 10 = 20 in
                            // the example, and is forced to "0" when nothing was expected.
                            if (Convert.ToInt32(obj.ProdQtyValue.ToString()) != 0)
                                obj.DiffValue = (Convert.ToInt32(obj.ProdQtyValue.ToString()) - Convert.ToInt32(obj.OkProdValue.ToString())).ToString();
                            else
                                obj.DiffValue = ("0");
                            // The delay-reason flag is raised only when more pieces were expected
                            // than were entered; equal or fewer leaves it false.
                            if (Convert.ToInt32(obj.ProdQtyValue.ToString()) < Convert.ToInt32(obj.OkProdValue.ToString()))
                            {
                                obj.btnDelayReason = false;
                            }
                            else if (Convert.ToInt32(obj.ProdQtyValue.ToString()) > Convert.ToInt32(obj.OkProdValue.ToString()))
                            {
                                obj.btnDelayReason = true;

                            }
                            else
                            {
                                obj.btnDelayReason = false;
                            }
                        }
                    }

                    // Taking ideal processing out of the actual minutes leaves 165 - 60 = 105, and
                    // also removing loading gives the process difference of 100 minutes.
                    MainTotolProcessMin -= SubProcessMin;
                    DiffProsMin = MainTotolProcessMin - SLoadTimes;
                    hrsProcss = MainTotolProcessMin / 60;
                    if (hrsProcss > 0)
                        hrsProcss = Convert.ToInt32(Math.Floor(hrsProcss));
                    else
                        hrsProcss = Convert.ToInt32(Math.Ceiling(hrsProcss));
                    // These recomputed parts are used only when the actual-time string takes its
                    // negative branch; 105 minutes gives 1 and 45.
                    ttlmniPrs = MainTotolProcessMin - (hrsProcss * 60);
                }
            }
            DiffProsHr = DiffProsMin / 60;
            if (DiffProsHr > 0)
                DiffProsHr = Convert.ToInt32(Math.Floor(DiffProsHr));
            else
                DiffProsHr = Convert.ToInt32(Math.Ceiling(DiffProsHr));
            // The difference values are split with the same truncation toward zero, so 100 minutes
            // becomes 1 and 40, and 34.5 setup minutes becomes 0 and 34.5.
            DiffProsMin -= (DiffProsHr * 60);
            DiffSetupHr = DiffSetupMin / 60;
            if (DiffSetupHr > 0)
                DiffSetupHr = Convert.ToInt32(Math.Floor(DiffSetupHr));
            else
                DiffSetupHr = Convert.ToInt32(Math.Ceiling(DiffSetupHr));
            DiffSetupMin -= (DiffSetupHr * 60);
            // Setup Ideal Time
            if ((SsetupHr >= 0 && SsetupMin >= 0))
            {
                // "{0:00}" pads each part to at least two digits, and Math.Round uses
                // round-half-to-even, so 34.5 minutes shows as 34 and 0.5 as 00.
                obj.SetupIdealTime = (String.Format("{0:00}", Math.Round(SsetupHr, 0)) + ":" + String.Format("{0:00}", Math.Round(SsetupMin, 0)));
            }
            else
            {
                // If either part is negative the string carries one leading minus and both parts
                // are shown as absolute values, e.g. -1 and -35 give "-01:35".
                SsetupHr = Math.Abs(SsetupHr);
                SsetupMin = Math.Abs(SsetupMin);
                obj.SetupIdealTime = ("-" + String.Format("{0:00}", Math.Round(SsetupHr, 0)) + ":" + String.Format("{0:00}", Math.Round(SsetupMin, 0)));
            }
            // Setup Act Time
            if ((hrs >= 0 && ttlmni >= 0))
            {
                obj.SetupActTime = (String.Format("{0:00}", Math.Round(hrs, 0)) + ":" + String.Format("{0:00}", Math.Round(ttlmni, 0)));
            }
            else
            {
                hrs = Math.Abs(hrs);
                ttlmni = Math.Abs(ttlmni);
                obj.SetupActTime = ("-" + String.Format("{0:00}", Math.Round(hrs, 0)) + ":" + String.Format("{0:00}", Math.Round( ttlmni, 0)));
            }
            // Setup Time Difference
            if ((DiffSetupHr >= 0 && DiffSetupMin >= 0))
            {
                obj.SetupTimeDiff = (String.Format("{0:00}", Math.Round(DiffSetupHr, 0)) + ":" + String.Format("{0:00}", Math.Round(DiffSetupMin, 0)));
            }
            else
            {
                DiffSetupHr = Math.Abs(DiffSetupHr);
                DiffSetupMin = Math.Abs(DiffSetupMin);
                obj.SetupTimeDiff = ("-" + String.Format("{0:00}", Math.Round(DiffSetupHr, 0)) + ":" + String.Format("{0:00}", Math.Round(DiffSetupMin, 0)));
            }
            // Process Ideal Time
            if ((LLoadingHr >= 0 && LLoadingMin >= 0))
            {
                obj.ProcessIdealTime = (String.Format("{0:00}", Math.Round(LLoadingHr, 0)) + ":" + String.Format("{0:00}", Math.Round(LLoadingMin, 0)));
            }
            else
            {
                LLoadingHr = Math.Abs(LLoadingHr);
                LLoadingMin = Math.Abs(LLoadingMin);
                obj.ProcessIdealTime = ("-" + String.Format("{0:00}", Math.Round(LLoadingHr, 0)) + ":" + String.Format("{0:00}", Math.Round(LLoadingMin, 0)));
            }

            if ((hrsProcss >= 0 && ttlmniPrs >= 0))
            {
                // In the non-negative case the actual process time is shown from the originally
                // parsed hours and minutes, not from the recomputed parts.
                var hrsProcsstemp = Convert.ToDouble(timSetupPrs[0]);
                var mnisPrstemp = Convert.ToDouble(timSetupPrs[1]);
                obj.ProcessActTime = (String.Format("{0:00}", Math.Round(hrsProcsstemp, 0)) + ":" + String.Format("{0:00}", Math.Round(mnisPrstemp, 0)));
            }
            else
            {
                // When ideal processing exceeds the actual minutes, the shortfall is shown
                // instead: 30 actual against 60 ideal gives "-00:30".
                hrsProcss = Math.Abs(hrsProcss);
                ttlmniPrs = Math.Abs(ttlmniPrs);
                obj.ProcessActTime = ("-" + String.Format("{0:00}", Math.Round(hrsProcss, 0)) + ":" + String.Format("{0:00}", Math.Round(ttlmniPrs, 0)));
            }
            // Process  Time Difference
            if ((DiffProsHr >= 0 && DiffProsMin >= 0))
            {
                obj.ProcessDiffTime = (String.Format("{0:00}", Math.Round(DiffProsHr, 0)) + ":" + String.Format("{0:00}", Math.Round(DiffProsMin, 0)));
            }
            else
            {
                DiffProsHr = Math.Abs(DiffProsHr);
                DiffProsMin = Math.Abs(DiffProsMin);
                obj.ProcessDiffTime = ("-" + String.Format("{0:00}", Math.Round(DiffProsHr, 0)) + ":" + String.Format("{0:00}", Math.Round(DiffProsMin, 0)));
            }
            // The table's column names are the keys the caller receives, so renaming a column
            // changes the response shape.
            DataTable dtReturn = new DataTable();
            dtReturn.Columns.Add("btnDelayReason", typeof(bool));
            dtReturn.Columns.Add("ProcessIdealTime", typeof(string));
            dtReturn.Columns.Add("ProcessActTime", typeof(string));
            dtReturn.Columns.Add("ProcessDiffTime", typeof(string));
            dtReturn.Columns.Add("ProdQtyValue", typeof(string));
            dtReturn.Columns.Add("DiffValue", typeof(string));
            dtReturn.Columns.Add("SetupIdealTime", typeof(string));
            dtReturn.Columns.Add("SetupActTime", typeof(string));
            dtReturn.Columns.Add("SetupTimeDiff", typeof(string));
            dtReturn.Columns.Add("IsSetupNotRequired", typeof(bool));

            DataRow row = dtReturn.NewRow();
            row["btnDelayReason"] = (obj.btnDelayReason);
            row["ProcessIdealTime"] =(obj.ProcessIdealTime);
            row["ProcessActTime"] = (obj.ProcessActTime);
            row["ProcessDiffTime"] = (obj.ProcessDiffTime);
            row["ProdQtyValue"] = (obj.ProdQtyValue);
            row["DiffValue"] =(obj.DiffValue);
            row["SetupIdealTime"] = (obj.SetupIdealTime);
            row["SetupActTime"] = (obj.SetupActTime);
            row["SetupTimeDiff"] = (obj.SetupTimeDiff);
            row["IsSetupNotRequired"] = (Convert.ToBoolean(obj.IsSetupNotRequired));
            dtReturn.Rows.Add(row);

            var response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dtReturn);

            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetReason(InhouseProcessPerformRequestContext obj)
        {
            DataTable dt = new DataTable();
            // Both branches pass the same entity and process and the same first two numeric
            // arguments; the last two are swapped between the machine-shop and other cases.
            if (obj.IsMachineShop)
            {
                dt = await _InhouseProcessPerformDataProvider.GetReason(obj.EntityId, obj.ProcessId, 2, 2, 2, 1);
            }
            else
            {
                dt = await _InhouseProcessPerformDataProvider.GetReason(obj.EntityId, obj.ProcessId, 2, 2, 1, 2);
            }
            var response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetSubProcess(InhouseProcessPerformRequestContext obj)
        {
            // The metal ID is converted to int for this provider, and the call runs synchronously
            // before being wrapped in a completed task.
            DataTable dt = _ProcessDataProvider.GetSubProcess(obj.CastingID, Convert.ToInt32(obj.MetalID), obj.ProcessId);
            var response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetFloorInventoryDet(InhouseProcessPerformRequestContext obj)
        {
            var applicationConfiguration = _commonService.GetAppConfiguration();
            var pageConfiguration = _commonService.GetPageConfiguration(obj.EntityId);
            // Only the application-level inward batch-wise setting reaches the provider here.
            var dt = await _InhouseProcessPerformDataProvider.GetFloorInventoryDet(obj, applicationConfiguration.IsInwardBatchWise);

            var response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetMSConsumptionBatchDet(InhouseProcessPerformRequestContext obj)
        {
            // Maps the request's purchase item, plant, entity and consumption IDs onto the
            // machine-shop entry the production provider expects.
            var getMachineShopEntry = new GetMachineShopEntry
            {
                purchaseItemId = obj.PurchaseItemId,
                PlantId = obj.PlantId,
                EntityID = obj.EntityId,
                ConsumptionId = obj.ConsumptionId
            };
            var dt = await _ProductionDataProvider.GetMSConsumptionBatchDet(getMachineShopEntry);
            // The null-conditional check lets a table without this column skip the change instead
            // of throwing.
            if (dt.Columns["PurchaseItemID"]?.ReadOnly == true)
            {
                dt.Columns["PurchaseItemID"].ReadOnly = false;
            }

            if (dt.Columns.Contains("PurchaseItemID"))
            {
                // The rename makes the output key match the casing used on the request
                // (PurchaseItemId).
                dt.Columns["PurchaseItemID"].ColumnName = "PurchaseItemId";
            }


            var response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Takes a machine-shop entry rather than the request context and returns the provider's
        /// integer result unchanged.
        /// </summary>
        public async Task<int> CheckBookTime(GetMachineShopEntry obj)
        {
            return await _InhouseProcessPerformDataProvider.CheckBookTime(obj).ConfigureAwait(false);
        }


    }
}
