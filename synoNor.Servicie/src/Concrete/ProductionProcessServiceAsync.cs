using AutoMapper;
using CommonUtilities;
using synoNor.Common;
using synoNor.Common.Helper;
using synoNor.Common.Models;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.Db;
using synoNor.Repository;
using synoNor.Servicie.Interface;
using Reports;
using ReportViewer;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Web;
using DAL;
using DAL.Models.Request;
using DAL.Models;
using DataTable = System.Data.DataTable;
using System.Globalization;
using System.Xml;
using InsertInhouseProcess = synoNor.Common.Models.Request.InsertInhouseProcess;
using ProductionTransfer = synoNor.Common.Models.Request.GetMachineShopEntry;
using static CommonUtilities.SQLExtensions;

namespace synoNor.Servicie.Concrete
{
    /// <summary>
    /// Service for foundry production entries: in-house process transfers, machine-shop entries,
    /// melting and pouring heats, consumption corrections and production reports. Most methods
    /// adapt request models and pass them to the data providers; the main local logic is the
    /// machine-shop target calculation in SetTimeDuration and the batch auto-allocation in
    /// GetItemConsumptionDetail.
    /// </summary>
    public class ProductionProcessServiceAsync : ServiceBase, IProductionProcessServiceAsync
    {
        private IGenericQueryServiceAsync _QueryService;
        private readonly ProcessDataProvider _ProcessDataProvider;
        private readonly CastingDataProvider _CastingDataProvider;
        private readonly PlantDataProvider _PlantDataProvider;
        private readonly MenuDataProvider _menuDataProvider;
        private readonly ProductionDataProvider _productionDataProvider;
        private readonly PlanningDataProvider _planningDataProvider;
        private readonly MetalDataProvider _metalDataProvider;
        private ConfigDataProvider _configDataProvider;
        private readonly MeltingDataProvider _MeltingDataProvider;
        private readonly MachineShopDataProvider _machineShopDataProvider;
        private CommonService _commonService;
        private readonly CommonDataProvider _commonDataProvider;

        private readonly WhatsappAPIDataProvider _WhatsappAPIDataProvider;
        private readonly DataProviderFactory _DataProviderFactory;
        public ProductionProcessServiceAsync(IMapper mapper, IGenericQueryServiceAsync QueryService,
           ProcessDataProvider processDataProvider, CastingDataProvider castingDataProvider, PlantDataProvider plantDataProvider, MenuDataProvider menuDataProvider, ProductionDataProvider productionDataProvider, PlanningDataProvider planningDataProvider, MetalDataProvider metalDataProvider, ConfigDataProvider configDataProvider, MeltingDataProvider meltingDataProvider, CommonService commonService, CommonDataProvider commonDataProvider, MachineShopDataProvider _machineShopDataProvider, WhatsappAPIDataProvider whatsappAPIDataProvider, DataProviderFactory dataProviderFactory) : base(mapper)
        {
            _QueryService = QueryService;
            _ProcessDataProvider = processDataProvider;
            _CastingDataProvider = castingDataProvider;
            _PlantDataProvider = plantDataProvider;
            _menuDataProvider = menuDataProvider;
            _productionDataProvider = productionDataProvider;
            _planningDataProvider = planningDataProvider;
            _metalDataProvider = metalDataProvider;
            _configDataProvider = configDataProvider;
            _MeltingDataProvider = meltingDataProvider;
            _commonService = commonService;
            _commonDataProvider = commonDataProvider;
            // The constructor parameter has the same name as the field, so "this." is what makes
            // this assign the field; without it the parameter would be assigned to itself and the
            // field would stay null.
            this._machineShopDataProvider = _machineShopDataProvider;
            _WhatsappAPIDataProvider = whatsappAPIDataProvider;
            _DataProviderFactory = dataProviderFactory;
        }
        public async Task<SetProcessDetail> GetPrevProcessWiseStockCount(Guid castingId, long metalId, Guid prevProcess)
        {
            return await _CastingDataProvider.GetPrevProcessWiseStockCountAsync<SetProcessDetail>(castingId, metalId, prevProcess).ConfigureAwait(false);
        }

        public async Task<IEnumerable<SetHeatWiseStockDetail>> GetHeatWiseEntryByProcess(GetCastingDetail getCastingDetail)
        {
            synoNor.Common.Models.ApplicationConfiguration applicationConfiguration = _commonService.GetAppConfiguration();
            synoNor.Common.Models.PageConfiguration pageConfiguration = _commonService.GetPageConfiguration(getCastingDetail.EntityID);

            return await _CastingDataProvider.GetHeatWiseEntryByProcessAsync<SetHeatWiseStockDetail>(getCastingDetail.CastingId, getCastingDetail.MetalID, getCastingDetail.ProcessId, getCastingDetail.PrevProcessIDs, getCastingDetail.TransferQty, applicationConfiguration.IsCastCodeEnable, pageConfiguration.invMethod, applicationConfiguration.OrderWisePouring, getCastingDetail.IsCastingDim, getCastingDetail.CustomerOrderId, getCastingDetail.EntityID, getCastingDetail.PlantID).ConfigureAwait(false);
        }

        /// <summary>
        /// Reformats the four dd-MM-yyyy input timestamps as MM-dd-yyyy strings for the data
        /// provider, builds the batch, time and consumption XML, and looks up whether the process
        /// is an inspection process before inserting.
        /// </summary>
        public async Task<int> InsertInhouseProcessPerform(InsertInhouseProcess insertInHouseProcess)
        {
            // A null provider means the current culture is used. The input must match "dd-MM-yyyy
            // H:mm:ss" exactly, or FormatException is thrown.
            DateTime ProcessTransfer_Date = DateTime.ParseExact(insertInHouseProcess.ProcessTransfer_Date, "dd-MM-yyyy H:mm:ss", null);
            string ProcessTransferDate = ProcessTransfer_Date.ToString("MM-dd-yyyy HH:mm:ss");
            DateTime ProcessTransfer_End_Date = DateTime.ParseExact(insertInHouseProcess.ProcessTransfer_End_Date, "dd-MM-yyyy H:mm:ss", null);
            string ProcessTransferEndDate = ProcessTransfer_End_Date.ToString("MM-dd-yyyy HH:mm:ss");
            DateTime StartTime = DateTime.ParseExact(insertInHouseProcess.StartTime, "dd-MM-yyyy H:mm:ss", null);
            string startTime = StartTime.ToString("MM-dd-yyyy HH:mm:ss");
            DateTime EndTime = DateTime.ParseExact(insertInHouseProcess.EndTime, "dd-MM-yyyy H:mm:ss", null);
            string endTime = EndTime.ToString("MM-dd-yyyy HH:mm:ss");
            DAL.Models.InsertInhouseProcess objInsertInHouseProcess = new DAL.Models.InsertInhouseProcess();

            objInsertInHouseProcess.MenuId = insertInHouseProcess.MenuId;
            objInsertInHouseProcess.PartId = insertInHouseProcess.PartId;
            objInsertInHouseProcess.PrevProcess = insertInHouseProcess.PrevProcess;
            objInsertInHouseProcess.MetalID = insertInHouseProcess.MetalID;
            objInsertInHouseProcess.TransferQty = insertInHouseProcess.TransferQty;
            objInsertInHouseProcess.ProcessTransfer_Date = ProcessTransferDate;
            objInsertInHouseProcess.ProcessTransfer_End_Date = ProcessTransferEndDate;
            objInsertInHouseProcess.StartTime = startTime;
            objInsertInHouseProcess.EndTime = endTime;
            objInsertInHouseProcess.Weight = insertInHouseProcess.Weight;
            objInsertInHouseProcess.ContractorID = insertInHouseProcess.ContractorID;
            objInsertInHouseProcess.UserID = insertInHouseProcess.UserID;
            objInsertInHouseProcess.EntityID = insertInHouseProcess.EntityID;
            objInsertInHouseProcess.MachineId = insertInHouseProcess.MachineId;
            objInsertInHouseProcess.CastingID = insertInHouseProcess.CastingID;
            objInsertInHouseProcess.ProcessFrom = insertInHouseProcess.ProcessFrom;
            objInsertInHouseProcess.ShiftId = insertInHouseProcess.ShiftId;
            objInsertInHouseProcess.Toollifeflg = insertInHouseProcess.Toollifeflg;
            objInsertInHouseProcess.DieID = insertInHouseProcess.DieID;
            objInsertInHouseProcess.NoOfShots = insertInHouseProcess.NoOfShots;
            objInsertInHouseProcess.TargetQty = insertInHouseProcess.TargetQty;
            objInsertInHouseProcess.PageName = insertInHouseProcess.PageName;
            objInsertInHouseProcess.PlantId = insertInHouseProcess.PlantId;
            objInsertInHouseProcess.Convert_PartID = insertInHouseProcess.Convert_PartID;
            objInsertInHouseProcess.ProcessId = insertInHouseProcess.ProcessID;
            objInsertInHouseProcess.ProcessRemarks = insertInHouseProcess.ProcessRemarks;

            string xmlBatch = "";
            DataTable Dt_batch = new DataTable();

            // A positive MenuId reads lstBatchDetails and filters on TransferQty; otherwise
            // dgvlstBatchDetails is read and filtered on dgvTransferQty. Field<long> throws if the
            // column is not a long. CopyToDataTable throws when no batch has a positive quantity,
            // so at least one batch must be transferred.
            if (insertInHouseProcess.MenuId > 0)
            {
                Dt_batch = ApplicationHelper.ToDataTable((insertInHouseProcess.lstBatchDetails));
                // Keep only rows where TransferQty > 0
                Dt_batch = Dt_batch.AsEnumerable().Where(h => h.Field<long>("TransferQty") > 0).CopyToDataTable();
            }
            else
            {
                Dt_batch = ApplicationHelper.ToDataTable((insertInHouseProcess.dgvlstBatchDetails));
                // Keep only rows where dgvTransferQty > 0
                Dt_batch = Dt_batch.AsEnumerable().Where(h => h.Field<long>("dgvTransferQty") > 0).CopyToDataTable();
            }
            using (StringWriter sw = new StringWriter())
            {
                Dt_batch.TableName = "BatchTable";
                Dt_batch.WriteXml(sw);
                xmlBatch = sw.ToString();
            }

            string xmlTime = "";
            // When MenuId is not positive, the time table stays empty, and the XML written then
            // has no rows even though lstTimeDetails was supplied.
            if (insertInHouseProcess.lstTimeDetails != null)
            {
                DataTable Dt_Time = new DataTable();

                if (insertInHouseProcess.MenuId > 0)
                {
                    Dt_Time = ApplicationHelper.ToDataTable((insertInHouseProcess.lstTimeDetails));
                }
                using (StringWriter sw = new StringWriter())
                {
                    Dt_Time.TableName = "XMLMaintenance";
                    Dt_Time.WriteXml(sw);
                    xmlTime = sw.ToString();
                }
            }

            string XMLConsumption = "";
            if (insertInHouseProcess.ConsumptionDetails != null && insertInHouseProcess.ConsumptionDetails.Count > 0)
            {
                DataTable Dt_consumption = ApplicationHelper.ToDataTable(insertInHouseProcess.ConsumptionDetails);
                Dt_consumption = Dt_consumption.AsEnumerable().Where(h => h.Field<int>("Qty") > 0).CopyToDataTable();
                using (StringWriter sw = new StringWriter())
                {
                    Dt_consumption.TableName = "ConsumptionDetails";
                    Dt_consumption.WriteXml(sw);
                    XMLConsumption = sw.ToString().Replace("&lt;", "<").Replace("&gt;", ">");
                }
            }
            synoNor.Common.Models.ApplicationConfiguration appCon = _commonService.GetAppConfiguration();
            synoNor.Common.Models.PageConfiguration pageCon = _commonService.GetPageConfiguration((int)objInsertInHouseProcess.EntityID);

            DataTable dtCheckInsp = _ProcessDataProvider.CheckProcessIsInspection(insertInHouseProcess.ProcessID);
            int PageType = 0;
            int IsInspectionSeq = 0;
            // The flags come back as text: the bool column reads "True" and the sequence column
            // reads "1". Anything else, including no row for the process, leaves both values at 0.
            if (dtCheckInsp != null && dtCheckInsp.Rows.Count > 0)
            {
                if (dtCheckInsp.Rows[0]["IsInspectionProcess"].ToString() == "True")
                {
                    PageType = 1;
                }

                if (dtCheckInsp.Rows[0]["IsInspectionSeq"].ToString() == "1")
                {
                    IsInspectionSeq = 1;
                }
                else
                {
                    IsInspectionSeq = 0;
                }

            }
            else
            {
                IsInspectionSeq = 0;
            }


            return await _CastingDataProvider.InsertInhouseProcessPerformAsync(objInsertInHouseProcess, xmlBatch, xmlTime, XMLConsumption, appCon.OrderWisePouring, appCon.IsConsumptionMethod, appCon.IsInwardBatchWise, appCon.IsProcessInspection, appCon.IsProcessTransferModule, PageType, IsInspectionSeq, pageCon.InspAgainstFinalRej).ConfigureAwait(false);
        }

        public async Task<ProductionBatchNew> CheckHeatNo(string batchNo, long batchId, int entityId)
        {
            return await _productionDataProvider.CheckHeatNoAsync<ProductionBatchNew>(batchNo, batchId, entityId).ConfigureAwait(false);
        }

        public async Task<int> InsertProdMeltingEntry(GetMeltingEntry getMeltingEntry)
        {
            ProcedureParameters procedureParameters = new ProcedureParameters();
            procedureParameters.Add("@P_Parameter", 1);
            procedureParameters.Add("@CreatedBY", getMeltingEntry.CreatedBy);
            // Convert.ToDateTime parses using the current culture, and a null value gives
            // DateTime.MinValue.
            procedureParameters.Add("@CreatedOn", Convert.ToDateTime(getMeltingEntry.CreatedOn));
            procedureParameters.Add("@EntityId", getMeltingEntry.EntityID);
            procedureParameters.Add("@Furnaceid", getMeltingEntry.Furnaceid);
            procedureParameters.Add("@NoofHeat", getMeltingEntry.NoofHeat);
            procedureParameters.Add("@PlantId", getMeltingEntry.PlantId);
            procedureParameters.Add("@PlanMasterID", getMeltingEntry.PlanMasterID);
            procedureParameters.Add("@batchno", getMeltingEntry.BatchNo);
            procedureParameters.Add("@Furnace", getMeltingEntry.Furnace);
            procedureParameters.Add("@Shift", getMeltingEntry.Shift);
            procedureParameters.Add("@ProductionDate", Convert.ToDateTime(getMeltingEntry.ProductionDate));
            procedureParameters.Add("@MetalID", getMeltingEntry.MetalId);
            procedureParameters.Add("@EmployeeId", getMeltingEntry.EmployeeId);
            procedureParameters.Add("@LogsheetNo", getMeltingEntry.LogsheetNo);
            procedureParameters.Add("@TimeDuration", getMeltingEntry.TimeDuration);
            procedureParameters.Add("@Reason", getMeltingEntry.Reason);
            procedureParameters.Add("@FurnaceReadingDiff", getMeltingEntry.FurnaceReadingDiff);
            procedureParameters.Add("@MeterReadingDiff", getMeltingEntry.MeterReadingDiff);
            procedureParameters.Add("@FurnaceMultiplicationFactor", getMeltingEntry.FurnaceMultiplicationFactor);
            procedureParameters.Add("@CM", getMeltingEntry.CM);
            procedureParameters.Add("@IBW", getMeltingEntry.IBW);
            // Optional readings are added only when they have text; Convert.ToString(null) gives
            // "". Leaving a parameter out lets the procedure use its own default instead of
            // receiving an empty value.
            if (!string.IsNullOrEmpty(Convert.ToString(getMeltingEntry.MeltingTemp)))
                procedureParameters.Add("@MeltingTemp", getMeltingEntry.MeltingTemp);
            if (!string.IsNullOrEmpty(Convert.ToString(getMeltingEntry.FirstBoxPouringTemp)))
                procedureParameters.Add("@FirstBoxPouringTemp", getMeltingEntry.FirstBoxPouringTemp);
            if (!string.IsNullOrEmpty(Convert.ToString(getMeltingEntry.LastBoxPouringTemp)))
                procedureParameters.Add("@LastBoxPouringTemp", getMeltingEntry.LastBoxPouringTemp);
            procedureParameters.Add("@StartTime", Convert.ToDateTime(getMeltingEntry.StartTime));
            procedureParameters.Add("@EndTime", Convert.ToDateTime(getMeltingEntry.EndTime));
            if (!string.IsNullOrEmpty(Convert.ToString(getMeltingEntry.FurnaceReadingStart)))
                procedureParameters.Add("@FurnaceReadingStart", getMeltingEntry.FurnaceReadingStart);
            if (!string.IsNullOrEmpty(Convert.ToString(getMeltingEntry.FurnaceReadingEnd)))
                procedureParameters.Add("@FurnaceReadingEnd", getMeltingEntry.FurnaceReadingEnd);
            if (!string.IsNullOrEmpty(Convert.ToString(getMeltingEntry.MeterReadingStart)))
                procedureParameters.Add("@MeterReadingStart", getMeltingEntry.MeterReadingStart);
            if (!string.IsNullOrEmpty(Convert.ToString(getMeltingEntry.MeterReadingEnd)))
                procedureParameters.Add("@MeterReadingEnd", getMeltingEntry.MeterReadingEnd);
            if (!string.IsNullOrEmpty(Convert.ToString(getMeltingEntry.ElectricMeterReadingUnitConsumed)))
                procedureParameters.Add("@ElectricMeterReadingUnitConsumed", getMeltingEntry.ElectricMeterReadingUnitConsumed);
            if (!string.IsNullOrEmpty(Convert.ToString(getMeltingEntry.FurnaceUnitConsumed)))
                procedureParameters.Add("@FurnaceUnitConsumed", getMeltingEntry.FurnaceUnitConsumed);

            #region Create Tapping Details XML

            string XMLTappingDetails = "";
            // A list whose first element is null is treated as having no tapping details, and an
            // empty string is still sent.
            if (getMeltingEntry.TappingDetails != null && getMeltingEntry.TappingDetails.Count > 0 && getMeltingEntry.TappingDetails[0] != null)
            {
                DataTable Dt_TappingDetails = ApplicationHelper.ToDataTable((getMeltingEntry.TappingDetails));
                using (StringWriter sw = new StringWriter())
                {
                    Dt_TappingDetails.TableName = "TappingDetails";
                    Dt_TappingDetails.WriteXml(sw);
                    XMLTappingDetails = sw.ToString();
                }
            }
            procedureParameters.Add("@TappingDetails", XMLTappingDetails);
            #endregion
            #region Create ChargeEntry XML

            string XMLchargeEntry = "";
            if (getMeltingEntry.ChargeTable != null && getMeltingEntry.ChargeTable.Count() > 0)
            {
                DataTable Dt_chargeEntry = ApplicationHelper.ToDataTable(getMeltingEntry.ChargeTable.ToList());
                // Each charge row gets its own batch list as an XML string in BatchDetails. Rows
                // are matched to the list by index i, so the table and ChargeTable must keep the
                // same order.
                Dt_chargeEntry.Columns.Add("BatchDetails", typeof(string));
                for (int i = 0; i < Dt_chargeEntry.Rows.Count; i++)
                {
                    string XMLBatchEntry = "";
                    // The batch XML is written only when the first batch has a positive
                    // RawBatchId; otherwise the charge row keeps an empty BatchDetails.
                    if (getMeltingEntry.ChargeTable[i].LstBatchDetails != null && getMeltingEntry.ChargeTable[i].LstBatchDetails.Length > 0 && getMeltingEntry.ChargeTable[i].LstBatchDetails[0] != null && getMeltingEntry.ChargeTable[i].LstBatchDetails[0].RawBatchId > 0)
                    {
                        DataTable Dt_BatchEntry = ApplicationHelper.ToDataTable(getMeltingEntry.ChargeTable[i].LstBatchDetails.ToList());
                        using (StringWriter sw = new StringWriter())
                        {
                            Dt_BatchEntry.TableName = "BatchDetails";
                            Dt_BatchEntry.WriteXml(sw);
                            XMLBatchEntry = sw.ToString().Replace("&lt;", "<").Replace("&gt;", ">");
                        }
                    }
                    Dt_chargeEntry.Rows[i]["BatchDetails"] = XMLBatchEntry;
                }
                // The array column is removed before WriteXml, and its content is sent through
                // BatchDetails instead.
                Dt_chargeEntry.Columns.Remove("LstBatchDetails");
                using (StringWriter sw = new StringWriter())
                {
                    Dt_chargeEntry.TableName = "ChargingTable";
                    Dt_chargeEntry.WriteXml(sw);
                    // Unescaping makes each row's BatchDetails string a nested element in the
                    // ChargingTable XML.
                    XMLchargeEntry = sw.ToString().Replace("&lt;", "<").Replace("&gt;", ">");
                }
            }
            procedureParameters.Add("@ChargeTable", XMLchargeEntry);
            #endregion

            procedureParameters.Add("@TotalChargingEntry", getMeltingEntry.TotalChargingEntry);

            return await _QueryService.AddAsync("App_ManageProduction", procedureParameters).ConfigureAwait(false);
        }

        /// <summary>
        /// Passes 0 for both the cycle and the machine-shop type; GetPocessNameInhouseOrMachineShop
        /// passes the caller's values.
        /// </summary>
        public async Task<IEnumerable<SetProcessDetail>> FetchPocessNameInhouseOrMachineShop(GetProcessDetail getProcessDetail)
        {
            DataTable dt = _ProcessDataProvider.FetchPocessNameInhouseOrMachineShop(getProcessDetail.IsMachineShop, 0, 0);
            var response = dt.ToList<SetProcessDetail>();
            // The provider call is synchronous, so Task.FromResult only wraps an already computed
            // list. The same pattern is used by the report methods below.
            return await Task.FromResult(response);
        }

        public async Task<SetProcessDetail> FetchNextPocessName(Guid castingId, long metalId, Guid processId, long menuId)
        {
            DataTable dt = _CastingDataProvider.FetchNextPocessName(castingId, metalId, processId, menuId);
            // Returns null when no next process exists.
            var response = dt.ToList<SetProcessDetail>().FirstOrDefault();
            return await Task.FromResult(response);
        }

        public async Task<int> InsertMachineShopEntry(ProductionTransfer getMachineShopEntry)
        {
            synoNor.Common.Models.ApplicationConfiguration applicationConfiguration = _commonService.GetAppConfiguration();

            // The transfer date needs a two-digit hour ("HH"), while the other times accept one
            // digit ("H"). ParseExact throws FormatException when the input does not match
            // exactly.
            DateTime ProcessTransferDate = DateTime.ParseExact(getMachineShopEntry.ProcessTransfer_Date, "dd-MM-yyyy HH:mm:ss", CultureInfo.InvariantCulture);
            DateTime ProcessTransferEndDate = DateTime.ParseExact(getMachineShopEntry.ProcessTransfer_EndDate, "dd-MM-yyyy H:mm:ss", CultureInfo.InvariantCulture);
            DateTime ProcessTransferStartTime = DateTime.ParseExact(getMachineShopEntry.StartTime, "dd-MM-yyyy H:mm:ss", CultureInfo.InvariantCulture);
            DateTime ProcessTransferEndTime = DateTime.ParseExact(getMachineShopEntry.EndTime, "dd-MM-yyyy H:mm:ss", CultureInfo.InvariantCulture);
            DateTime ProcessTransferSetupStartTime = DateTime.ParseExact(getMachineShopEntry.SetupStartTime, "dd-MM-yyyy H:mm:ss", CultureInfo.InvariantCulture);
            DateTime ProcessTransferSetupEndTime = DateTime.ParseExact(getMachineShopEntry.SetupEndTime, "dd-MM-yyyy H:mm:ss", CultureInfo.InvariantCulture);
            DAL.Models.GetMachineShopEntry _getMachineShopEntry = new DAL.Models.GetMachineShopEntry();

            _getMachineShopEntry.PartId = getMachineShopEntry.PartId;
            _getMachineShopEntry.Casting_ID = getMachineShopEntry.Casting_ID;
            _getMachineShopEntry.Process_ID = getMachineShopEntry.Process_ID;
            _getMachineShopEntry.ProcessFrom = getMachineShopEntry.ProcessFrom;
            _getMachineShopEntry.Metal_ID = getMachineShopEntry.Metal_ID;
            _getMachineShopEntry.Transfer_Qty = getMachineShopEntry.Transfer_Qty;
            _getMachineShopEntry.ProcessTransfer_Date = ProcessTransferDate;
            _getMachineShopEntry.ProcessTransfer_EndDate = ProcessTransferEndDate;
            _getMachineShopEntry.StartTime = ProcessTransferStartTime;
            _getMachineShopEntry.EndTime = ProcessTransferEndTime;
            _getMachineShopEntry.Weight = getMachineShopEntry.Weight;
            _getMachineShopEntry.ContractorID = getMachineShopEntry.ContractorID;
            _getMachineShopEntry.UserID = getMachineShopEntry.UserID;
            _getMachineShopEntry.EntityID = getMachineShopEntry.EntityID;
            _getMachineShopEntry.PlantId = getMachineShopEntry.PlantID;
            _getMachineShopEntry.MachineId = getMachineShopEntry.MachineId;
            _getMachineShopEntry.SetupStartTime = ProcessTransferSetupStartTime;
            _getMachineShopEntry.SetupEndTime = ProcessTransferSetupEndTime;
            _getMachineShopEntry.ConvertToPartId = getMachineShopEntry.ConvertToPartId;
            _getMachineShopEntry.IsSetupNotRequired = getMachineShopEntry.IsSetupNotRequired;
            _getMachineShopEntry.LastFewEntriesForWt = getMachineShopEntry.LastFewEntriesForWt;

            _getMachineShopEntry.ShiftId = getMachineShopEntry.ShiftId;
            _getMachineShopEntry.Remarks = getMachineShopEntry.Remarks;

            string XMLConsumption = "";
            string XMLBatch = "";
            string XMLBreakTime = "";
            string XMLToolMapping = "";
            string XMLMaintenance = "";

            #region Create Consumption XML
            // Only consumption rows with Qty > 0 are serialized. CopyToDataTable throws
            // InvalidOperationException when no row passes the filter, so at least one positive
            // quantity is needed once any consumption rows are present.
            if (getMachineShopEntry.ConsumptionDetails != null && getMachineShopEntry.ConsumptionDetails.Count > 0)
            {
                DataTable Dt_consumption = ApplicationHelper.ToDataTable(getMachineShopEntry.ConsumptionDetails);
                Dt_consumption = Dt_consumption.AsEnumerable().Where(h => h.Field<int>("Qty") > 0).CopyToDataTable();
                using (StringWriter sw = new StringWriter())
                {
                    Dt_consumption.TableName = "ConsumptionDetails";
                    Dt_consumption.WriteXml(sw);
                    // Escaped angle brackets are turned back into markup, so XML strings embedded
                    // in a column reach the procedure as nested elements rather than text.
                    XMLConsumption = sw.ToString().Replace("&lt;", "<").Replace("&gt;", ">");
                }
            }
            #endregion

            #region Create Issue Batch Details XML
            // The element names set through TableName ("BatchTable", "XMLBreakTime",
            // "XMLToolMapping", "XMLMaintenance") are what the stored procedure reads, so these
            // names must stay unchanged.
            if (getMachineShopEntry.lstBatchDetails != null && getMachineShopEntry.lstBatchDetails.Count() > 0)
            {
                DataTable Dt_batch = ApplicationHelper.ToDataTable(getMachineShopEntry.lstBatchDetails);
                using (StringWriter sw = new StringWriter())
                {
                    Dt_batch.TableName = "BatchTable";
                    Dt_batch.WriteXml(sw);
                    XMLBatch = sw.ToString();
                }
            }
            #endregion

            #region Create Break Time XML
            if (getMachineShopEntry.lstBreakTimeDetails != null && getMachineShopEntry.lstBreakTimeDetails.Count() > 0)
            {
                DataTable DtBreakTime = ApplicationHelper.ToDataTable(getMachineShopEntry.lstBreakTimeDetails);
                using (StringWriter sw = new StringWriter())
                {
                    DtBreakTime.TableName = "XMLBreakTime";
                    DtBreakTime.WriteXml(sw);
                    XMLBreakTime = sw.ToString();
                }
            }
            #endregion

            #region Create Tool Mapping XML
            if (getMachineShopEntry.lstToolMappingDetails != null && getMachineShopEntry.lstToolMappingDetails.Count() > 0)
            {
                DataTable DtToolTime = ApplicationHelper.ToDataTable(getMachineShopEntry.lstToolMappingDetails);
                using (StringWriter sw = new StringWriter())
                {
                    DtToolTime.TableName = "XMLToolMapping";
                    DtToolTime.WriteXml(sw);
                    XMLToolMapping = sw.ToString();
                }
            }
            #endregion

            #region Create Maintenance Time XML
            if (getMachineShopEntry.lstTimeDetails != null && getMachineShopEntry.lstTimeDetails.Count() > 0)
            {
                DataTable DtMaintenanceTime = ApplicationHelper.ToDataTable(getMachineShopEntry.lstTimeDetails);
                using (StringWriter sw = new StringWriter())
                {
                    DtMaintenanceTime.TableName = "XMLMaintenance";
                    DtMaintenanceTime.WriteXml(sw);
                    XMLMaintenance = sw.ToString();
                }
            }
            #endregion

            // The target is computed from the process's standard times for this casting, metal,
            // process, machine and converted part, using the parsed dates above. The result is
            // written to the request's TargetQty and to the entry that the insert stores.
            DataTable TimeDuration = _productionDataProvider.Fetch_TimeDuration(getMachineShopEntry.Casting_ID, getMachineShopEntry.Metal_ID, getMachineShopEntry.Process_ID, getMachineShopEntry.MachineId, getMachineShopEntry.ConvertToPartId);
            getMachineShopEntry.TargetQty = (long)(Convert.ToInt32(SetTimeDuration(TimeDuration, _getMachineShopEntry.ProcessTransfer_Date, _getMachineShopEntry.ProcessTransfer_EndDate, _getMachineShopEntry.StartTime, _getMachineShopEntry.EndTime, _getMachineShopEntry.SetupStartTime, _getMachineShopEntry.SetupEndTime, getMachineShopEntry.Transfer_Qty)));
            _getMachineShopEntry.TargetQty = getMachineShopEntry.TargetQty;

            return await _productionDataProvider.InsertMachineShopEntryAsync(_getMachineShopEntry, XMLConsumption, XMLBatch, XMLBreakTime, XMLToolMapping, XMLMaintenance, applicationConfiguration.IsConsumptionMethod, applicationConfiguration.IsInwardBatchWise, applicationConfiguration.IsCastCodeEnable).ConfigureAwait(false);
        }

        /// <summary>
        /// Returns the target quantity for a machine-shop run from the clock window, the actual
        /// setup window and the standard times in the first row of TimeDuration. It returns 0 when
        /// the table is null or empty, or when the result is NaN, infinite, negative or outside the
        /// Int32 range.
        /// </summary>
        public int SetTimeDuration(DataTable TimeDuration, DateTime dtpProcessTransferDate, DateTime dtpProcessTransferEndDate, DateTime dtpStartTime, DateTime dtpEndTime, DateTime dtpProcessStartTime, DateTime dtpProcessEndTime, long Transfer_Qty)
        {
            int Target = 0;
            if (TimeDuration != null && TimeDuration.Rows.Count > 0)
            {
                #region Set duration

                // Production run: the end falls on the next day when its time is before the start time
                DateTime runStart = dtpProcessTransferDate.Add(dtpStartTime.TimeOfDay);
                DateTime runEndDay = (dtpEndTime.TimeOfDay < dtpStartTime.TimeOfDay) ? dtpProcessTransferDate.Date.AddDays(1) : dtpProcessTransferDate.Date;
                DateTime runEnd = runEndDay.Add(dtpEndTime.TimeOfDay);

                // Seconds are removed from both ends so that only whole minutes count. One second
                // is then added back to the end, so an 08:00 span becomes 08:00:01 and still
                // formats as "08:00".
                runStart = runStart.AddSeconds(-runStart.Second);
                runEnd = runEnd.AddSeconds(-runEnd.Second);
                runEnd = runEnd.AddSeconds(1);

                // The "hh" format holds only the hours part of the TimeSpan (0 to 23); whole days
                // are dropped. A run of 8 h 15 min gives "08:15", which is 495 minutes.
                string[] runParts = (runEnd - runStart).ToString("hh\\:mm").Split(':');
                double runMinutes = Convert.ToDouble(runParts[0]) * 60 + Convert.ToDouble(runParts[1]);

                // Actual setup time
                DateTime setupStart = dtpProcessTransferDate.Date.Add(dtpProcessStartTime.TimeOfDay);
                DateTime setupEnd = dtpProcessTransferEndDate.Date.Add(dtpProcessEndTime.TimeOfDay);
                setupStart = setupStart.AddSeconds(-setupStart.Second);

                // "hh:mm" drops whole days. When the span is more than one day, the whole days are
                // added back as 24 hours each.
                string setupDuration = (setupEnd - setupStart).ToString("hh\\:mm");
                double setupDays = (setupEnd - setupStart).TotalDays;
                if (setupDays > 1)
                {
                    string[] dayParts = setupDuration.Split(':');
                    double dayHours = Convert.ToDouble(dayParts[0]);
                    double dayMinutes = Convert.ToDouble(dayParts[1]);
                    setupDuration = Convert.ToInt32(Convert.ToInt32(Math.Floor(setupDays)) * 24 + dayHours).ToString() + ":" + dayMinutes.ToString();
                }
                // After the next three lines, setupMinutes ends at 0 and actualSetupMinutes equals
                // the total minutes of the setup string. For example, "02:30" gives 150.
                string[] setupParts = setupDuration.Split(':');
                double setupHours = Convert.ToDouble(setupParts[0]);
                double setupMinutes = setupHours * 60 + Convert.ToDouble(setupParts[1]);
                setupHours = setupMinutes / 60;
                setupMinutes -= setupHours * 60;
                double actualSetupMinutes = setupMinutes + setupHours * 60;

                // Standard times of the process
                DataRow timeRow = TimeDuration.Rows[0];
                string standardSetupTime = timeRow["SetupTime"].ToString();
                string standardSetupTimeSec = timeRow["SetupTimeSec"].ToString();
                string cycleTime = timeRow["Duration"].ToString();
                string cycleTimeSec = timeRow["DurationSec"].ToString();
                string loadingTime = timeRow["LoadingUnloadingTime"].ToString();
                string loadingTimeSec = timeRow["LoadingUnloadingTimeSec"].ToString();
                // Both per-cycle counts are divisors below. A 0 here makes the result infinite or
                // NaN, which the range check at the end turns into a target of 0.
                int partsPerCycle = Convert.ToInt32(timeRow["NoofPartProduce"].ToString());
                int partsPerUnloading = Convert.ToInt32(timeRow["NoOfUnloadingProduce"].ToString());

                // Loading / unloading minutes for the whole quantity
                double loadingMinutes = Convert.ToDouble(loadingTime);
                double loadingSeconds = Convert.ToDouble(loadingTimeSec);
                double loadingSecondsInMinutes = loadingSeconds / 60;
                loadingSeconds -= loadingSecondsInMinutes * 60;
                if (loadingSeconds > 0)
                    loadingMinutes++;
                loadingMinutes += loadingSecondsInMinutes;
                loadingMinutes = loadingMinutes * Transfer_Qty / partsPerUnloading;

                // Standard setup minutes
                double standardSetupMinutes = Convert.ToDouble(standardSetupTime);
                double standardSetupSeconds = Convert.ToDouble(standardSetupTimeSec);
                double standardSetupSecondsInMinutes = standardSetupSeconds / 60;
                standardSetupSeconds -= standardSetupSecondsInMinutes * 60;
                if (standardSetupSeconds > 0)
                    standardSetupMinutes++;
                standardSetupMinutes += standardSetupSecondsInMinutes;
                double availableMinutes = runMinutes - standardSetupMinutes;

                // Cycle minutes for the whole quantity
                double cycleMinutes = Convert.ToDouble(cycleTime);
                double cycleSeconds = Convert.ToDouble(cycleTimeSec);
                cycleMinutes += cycleSeconds / 60;
                cycleMinutes = cycleMinutes * Transfer_Qty / partsPerCycle;

                // Average minutes per part, covering both cycle and loading. With the figures
                // above this is (150 + 125) / 100 = 2.75. Transfer_Qty must fit in an int here,
                // and a quantity of 0 gives NaN.
                double minutesPerPart = (cycleMinutes + loadingMinutes) / Convert.ToInt32(Transfer_Qty.ToString());
                // The actual setup minutes and the available minutes together are divided by
                // minutesPerPart. With a 480-minute run, 30 standard setup minutes and 0 actual
                // setup minutes: (0 + 450) / 2.75 = 163.6, which floors to 163.
                double targetValue = (actualSetupMinutes + (availableMinutes > 0 ? availableMinutes : 0)) / minutesPerPart;

                // Any value that cannot become a non-negative int gives a target of 0 instead of
                // throwing.
                if (!double.IsNaN(targetValue) && !double.IsInfinity(targetValue) && targetValue >= 0 && targetValue >= Int32.MinValue && targetValue <= Int32.MaxValue)
                {
                    Target = Convert.ToInt32(Math.Floor(targetValue));
                }
                else
                {
                    // Handle the invalid value.
                    Target = 0;
                }
                #endregion
            }

            return Target;
        }

        public async Task<IEnumerable<SetProcessDetail>> FetchProcessFromProcess(long userId, Guid castingId, long metalId, int qc, int isDisplayAllProcess, long entityId)
        {
            return await _productionDataProvider.FetchProcessFromProcessAsync<SetProcessDetail>(userId, castingId, metalId, qc, isDisplayAllProcess, entityId).ConfigureAwait(false);
        }

        public async Task<IEnumerable<SetProcessDetail>> FetchProcessToProcess(long userId, Guid castingId, long metalId, int qc, int isDisplayAllProcess, long entityId)
        {
            return await _productionDataProvider.FetchProcessToProcessAsync<SetProcessDetail>(userId, castingId, metalId, qc, isDisplayAllProcess, entityId).ConfigureAwait(false);
        }

        public async Task<SetProcessDetail> SelectedToProcess(Guid processId, Guid castingId, long metalId, long entityId)
        {
            return await _productionDataProvider.SelectedToProcessAsync<SetProcessDetail>(processId, castingId, metalId, entityId).ConfigureAwait(false);
        }

        public async Task<SetStock> FetchCastingGradeprocessStock(Guid castingId, long metalId, Guid processId)
        {
            return await _CastingDataProvider.FetchCastingGradeProcessStockAsync<SetStock>(castingId, metalId, processId).ConfigureAwait(false);
        }

        public async Task<int> ProcessStockTransfer(InsertProcessStockTransfer insertProcessStockTransfer)
        {
            return await _ProcessDataProvider.ProcessStockTransferAsync(insertProcessStockTransfer.CastingID, insertProcessStockTransfer.PartId, insertProcessStockTransfer.MetalID, insertProcessStockTransfer.TransferFromProcessID,
                          insertProcessStockTransfer.TransferToProcessID, insertProcessStockTransfer.TransferQty, insertProcessStockTransfer.ProcessTransferDate, insertProcessStockTransfer.TransferStartTime,
                       insertProcessStockTransfer.TransferEndTime, insertProcessStockTransfer.UserId, insertProcessStockTransfer.EntityID, insertProcessStockTransfer.ContractorID,
                          ApplicationHelper.ToDataTable(insertProcessStockTransfer.lstBatchDetails)).ConfigureAwait(false);
        }

        public async Task<string> GetProductionHeatNo(string batchNo, int hma)
        {
            return await _productionDataProvider.GetProductionHeatNoAsync<string>(batchNo, hma).ConfigureAwait(false);
        }

        public async Task<IEnumerable<SetMeltDetails>> GetMeltPlanNo(string planDate, string plantId)
        {
            return await _PlantDataProvider.GetMeltPlanNoAsync<SetMeltDetails>(planDate, plantId).ConfigureAwait(false);
        }

        public async Task<SetPlanningDetails> GetPlanningDetail(string planMasterId)
        {
            return await _PlantDataProvider.GetPlanningDetailAsync<SetPlanningDetails>(planMasterId).ConfigureAwait(false);
        }

        public async Task<string> CheckMeltingExist(string planMasterId, long entityId)
        {
            return await _productionDataProvider.CheckMeltingExistAsync<string>(planMasterId, entityId).ConfigureAwait(false);
        }

        public async Task<IEnumerable<SetHeatWiseProcessDetail>> GetHeatWiseEntry(GetHeatDetail getHeatDetail)
        {

            synoNor.Common.Models.ApplicationConfiguration applicationConfiguration = _commonService.GetAppConfiguration();

            synoNor.Common.Models.PageConfiguration pageConfiguration = _commonService.GetPageConfiguration((int)getHeatDetail.EntityId);

            return await _productionDataProvider.GetHeatWiseEntryAsync<SetHeatWiseProcessDetail>(getHeatDetail.batchID, pageConfiguration.PrintOrderNo, getHeatDetail.UserId, getHeatDetail.MenuId, getHeatDetail.ProcessId, applicationConfiguration.IsProcessTransferModule, applicationConfiguration.IsProcessInspection, pageConfiguration.DisplayAllProcess, getHeatDetail.EntityId, getHeatDetail.PlantId, getHeatDetail.CastingId, getHeatDetail.CastingName).ConfigureAwait(false);
        }

        public async Task<SetProcessDetail> GetProcessIdFormMenuId(long menuId)
        {
            return await _productionDataProvider.GetProcessIdFormMenuIdAsync<SetProcessDetail>(menuId).ConfigureAwait(false);
        }

        /// <summary>
        /// The heat-wise variant sends the dgv batch list unfiltered as a DataTable, not as
        /// filtered XML.
        /// </summary>
        public async Task<int> InsertInhouseProcessPerformHeatWise(InsertInhouseProcess insertInHouseProcess)
        {
            DateTime ProcessTransfer_Date = DateTime.ParseExact(insertInHouseProcess.ProcessTransfer_Date, "dd-MM-yyyy H:mm:ss", null);
            string ProcessTransferDate = ProcessTransfer_Date.ToString("MM-dd-yyyy HH:mm:ss");
            DateTime ProcessTransfer_End_Date = DateTime.ParseExact(insertInHouseProcess.ProcessTransfer_End_Date, "dd-MM-yyyy H:mm:ss", null);
            string ProcessTransferEndDate = ProcessTransfer_End_Date.ToString("MM-dd-yyyy HH:mm:ss");
            DateTime StartTime = DateTime.ParseExact(insertInHouseProcess.StartTime, "dd-MM-yyyy H:mm:ss", null);
            string startTime = StartTime.ToString("MM-dd-yyyy HH:mm:ss");
            DateTime EndTime = DateTime.ParseExact(insertInHouseProcess.EndTime, "dd-MM-yyyy H:mm:ss", null);
            string endTime = EndTime.ToString("MM-dd-yyyy HH:mm:ss");
            synoNor.Common.Models.ApplicationConfiguration appCon = _commonService.GetAppConfiguration();

            synoNor.Common.Models.PageConfiguration pageCon = _commonService.GetPageConfiguration((int)insertInHouseProcess.EntityID);

            return await _ProcessDataProvider.InsertInhouseProcessPerformHeatWiseAsync(insertInHouseProcess.ProcessID, insertInHouseProcess.ContractorID, ProcessTransferDate, ProcessTransferEndDate, startTime, endTime, insertInHouseProcess.UserID, insertInHouseProcess.EntityID, appCon.IsCastCodeEnable, insertInHouseProcess.MachineId, ApplicationHelper.ToDataTable(insertInHouseProcess.dgvlstBatchDetails), insertInHouseProcess.PlantId, insertInHouseProcess.ProcessRemarks, insertInHouseProcess.ShiftId, pageCon.InspAgainstFinalRej).ConfigureAwait(false);
        }

        public async Task<IEnumerable<ProcessHeatWise>> GetProcessHeatWise(long menuId, Guid processId)
        {
            return await _menuDataProvider.GetProcessHeatWiseAsync<ProcessHeatWise>(menuId, processId).ConfigureAwait(false);
        }

        public async Task<IEnumerable<JOProcess>> GetJOProcess()
        {
            return await _ProcessDataProvider.GetProcessAsync<JOProcess>(false, false).ConfigureAwait(false);
        }

        public async Task<IEnumerable<synoNor.Common.Models.Request.SetShift>> GetShift(GetShift getShift)
        {
            DataTable dt = _productionDataProvider.GetShift(getShift.shiftType, getShift.entityId);
            var response = dt.ToList<synoNor.Common.Models.Request.SetShift>();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<SetFurnace>> GetFurnace(GetShift getShift)
        {
            DataTable dt = _productionDataProvider.GetFurnace(getShift.entityId);
            var response = dt.ToList<SetFurnace>();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetHeatCode(GetHeatCode getHeatCode)
        {
            DataTable dt = _productionDataProvider.GetHeatCode(getHeatCode.castingId, getHeatCode.castingName, getHeatCode.entityId, getHeatCode.fromDate, getHeatCode.toDate);
            var response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<SetHeatCodeRejectionParetoChart>> GetHeatCodeRejectionParetoChart(GetHeatCodeRejectionParetoChart getHeatCodeRejectionParetoChart)
        {
            DataTable dt = _productionDataProvider.GetHeatCode_Rejection_Pareto_Chart(getHeatCodeRejectionParetoChart.entityID, getHeatCodeRejectionParetoChart.fromDate, getHeatCodeRejectionParetoChart.toDate);
            var response = dt.ToList<SetHeatCodeRejectionParetoChart>();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<SetHeatNO>> GetHeatNoRejectionParetoChart(GetHeatCodeRejectionParetoChart getHeatCodeRejectionParetoChart)
        {
            DataTable dt = _productionDataProvider.GetHeatNo_Rejection_Pareto_Chart(getHeatCodeRejectionParetoChart.entityID, getHeatCodeRejectionParetoChart.fromDate, getHeatCodeRejectionParetoChart.toDate);
            var response = dt.ToList<SetHeatNO>();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<SetHeatCodeRejectionParetoChart>> GetHeatCodeRejectionSummary(GetHeatCodeRejectionSummary getHeatCodeRejectionSummary)
        {
            DataTable dt = _productionDataProvider.GetHeatCode_Rejection_Summary(getHeatCodeRejectionSummary.EntityID, getHeatCodeRejectionSummary.FromDate, getHeatCodeRejectionSummary.ToDate, getHeatCodeRejectionSummary.IsInHouseRej, getHeatCodeRejectionSummary.IsProductionDate);
            var response = dt.ToList<SetHeatCodeRejectionParetoChart>();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<Dictionary<string, object>>> GetHeatNameRejectionSummary(GetHeatCodeRejectionSummary getHeatCodeRejectionSummary)
        {
            DataTable dt = _productionDataProvider.GetHeatNo_Rejection_Summary(getHeatCodeRejectionSummary.EntityID, getHeatCodeRejectionSummary.FromDate, getHeatCodeRejectionSummary.ToDate, getHeatCodeRejectionSummary.IsInHouseRej, getHeatCodeRejectionSummary.IsProductionDate);
            var response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<Dictionary<string, object>>> GetHeatNoProductionReport(GetHeatCodeRejectionParetoChart getHeatCodeRejectionParetoChart)
        {
            DataTable dt = _productionDataProvider.GetHeatNo_ProductionReport(getHeatCodeRejectionParetoChart.entityID, getHeatCodeRejectionParetoChart.fromDate, getHeatCodeRejectionParetoChart.toDate);
            var response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<Dictionary<string, object>>> GetHeatCodeProductionReport(GetHeatCodeRejectionSummary getHeatCodeRejectionSummary)
        {
            DataTable dt = _productionDataProvider.GetHeatCode_ProductionReport(getHeatCodeRejectionSummary.EntityID, getHeatCodeRejectionSummary.FromDate, getHeatCodeRejectionSummary.ToDate);
            var response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> GetPlanningVsActualReport(GetPlanningVsActualReport getPlanningVsActualReport)
        {
            DataTable dt = _productionDataProvider.GetPlanningVsActualReport(getPlanningVsActualReport.StartDate, getPlanningVsActualReport.EndDate, getPlanningVsActualReport.Active, getPlanningVsActualReport.CastingID, getPlanningVsActualReport.MetalID, getPlanningVsActualReport.CastingName, getPlanningVsActualReport.EntityID, getPlanningVsActualReport.PlantId, getPlanningVsActualReport.IsApp);
            var response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> GetRequiredCoreForProduction(GetRequiredCoreForProduction getRequiredCoreForProduction)
        {
            DataTable dt = _productionDataProvider.GetRequiredCoreForProduction(getRequiredCoreForProduction.PatternId, getRequiredCoreForProduction.CastingId, getRequiredCoreForProduction.MachineId, getRequiredCoreForProduction.CastingName, getRequiredCoreForProduction.OrderPriority, getRequiredCoreForProduction.TotalOrOrderwise, getRequiredCoreForProduction.IsPlan, getRequiredCoreForProduction.StartDate, getRequiredCoreForProduction.EndDate, getRequiredCoreForProduction.EntityID, getRequiredCoreForProduction.PlantIdString, getRequiredCoreForProduction.OrderApprovalRequire);
            var response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Runs the same query as GetRequiredCoreForProduction and exports it as a PDF through the
        /// "COREPRO" report. It returns the path of the exported file.
        /// </summary>
        public async Task<string> RequiredCoreExport(GetRequiredCoreForProduction getRequiredCore)
        {
            DataTable dtGridReport = _productionDataProvider.GetRequiredCoreForProduction(getRequiredCore.PatternId, getRequiredCore.CastingId, getRequiredCore.MachineId, getRequiredCore.CastingName, getRequiredCore.OrderPriority, getRequiredCore.TotalOrOrderwise, getRequiredCore.IsPlan, getRequiredCore.StartDate, getRequiredCore.EndDate, getRequiredCore.EntityID, getRequiredCore.PlantIdString, getRequiredCore.OrderApprovalRequire);
            //for export details
            string filters = "";
            // The filter text is only a caption on the report; the query above has already been
            // run with these values.
            if (getRequiredCore.IsPlan == true)
                filters += "From Planning";
            else filters += "From Orders";

            // DateTime.MinValue on either date means no date range was chosen, and the date
            // caption is left out.
            if (getRequiredCore.StartDate != DateTime.MinValue && getRequiredCore.EndDate != DateTime.MinValue)
                filters += $" From Date : {getRequiredCore.StartDate:dd MMM yyyy}" + $" To Date : {getRequiredCore.EndDate:dd MMM yyyy}";
            if (!string.IsNullOrEmpty(getRequiredCore.CastingCode))
                filters += $" Casting Code : " + getRequiredCore.CastingCode;
            if (!string.IsNullOrEmpty(getRequiredCore.CastingName))
                filters += $" Casting Name : " + getRequiredCore.CastingName;
            if (!string.IsNullOrEmpty(getRequiredCore.PatternCode))
                filters += $" Pattern Code : " + getRequiredCore.PatternCode;
            if (!string.IsNullOrEmpty(getRequiredCore.MachineName))
                filters += $" Machine Name : " + getRequiredCore.MachineName;
            // The priority caption appears only when a priority is actually selected
            // (OrderPriority other than 0).
            if (!string.IsNullOrEmpty(getRequiredCore.Priority) && getRequiredCore.OrderPriority != 0)
                filters += $" Priority : " + getRequiredCore.Priority;
            synoNor.Common.Models.ApplicationConfiguration applicationConfiguration = _commonService.GetAppConfiguration();
            getRequiredCore.PriorityEnable = applicationConfiguration.Priority;

            Dictionary<string, DataTable> dataSources = new Dictionary<string, DataTable>();
            dataSources.Add("DataSet1", dtGridReport);

            Dictionary<string, string> parameters = new Dictionary<string, string> //Pass comma seperated values
            {
                 {"Filters", filters},{"OrderWise",getRequiredCore.OrderWise},{"FromOrder", getRequiredCore.FromOrder},{"PriorityEnable", applicationConfiguration.Priority.ToString().ToLower() }
            };

            var userName = getRequiredCore.CreatedBy;
            // HttpContext.Current exists only on a request thread, so this export must run inside
            // an ASP.NET request.
            string directoryPath = System.Web.Hosting.HostingEnvironment.MapPath("~/AttachmentPDF/");
            if (!Directory.Exists(directoryPath))
                Directory.CreateDirectory(directoryPath); // Create directory if it doesn't exist
            else
            {
                // Files older than an hour are removed from the shared folder; newer ones may
                // belong to an export that is still being read.
                foreach (string file in Directory.GetFiles(directoryPath)) //Clear folder for reports
                {
                    if (File.GetLastWriteTime(file) < DateTime.Now.AddHours(-1))
                        File.Delete(file);
                }
            }

            ReportContext reportContext = synoNor.Common.Helper.GlobleFunctionsHelper.BuildReportContext(dataSources,
                                   parameters,
                                   Convert.ToInt32(getRequiredCore.EntityID),
                                   userName,
                                   true,
                                   "COREPRO",
                                   false,
                                   ApplicationPathHelper.GetReportPath(),
                                   directoryPath,
                                   false,
                                   true,
                                   ExportFormat.PDF,
                                   false,
                                   null,
                                   null,
                                   false,
                                   false, null, null, null, null,
                                   true, true, false, 0, false, false);
            Report report = ReportFactory.GetReport(reportContext, _DataProviderFactory);
            Viewer _reportViewer = new Viewer(report);
            string exportPath = _reportViewer.Export();
            return await Task.FromResult(exportPath);
        }

        public async Task<IEnumerable<dynamic>> GetMonthWiseProductionVsDispatchReport(GetMonthWiseProductionVsDispatchReport obj)
        {
            DataTable dt = _productionDataProvider.GetMonthWiseProductionVsDispatchReport(obj.StartDate, obj.EndDate, obj.IsQtyWise, obj.CastingId, obj.CustomerId, obj.MetalId, obj.EntityId, obj.PlantId);
            var response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }


        public async Task<IEnumerable<dynamic>> GetAvgHeatTime(GetAvgHeatTime getAvgHeatTime)
        {
            DataTable dt = _productionDataProvider.GetAvgHeatTime(getAvgHeatTime.StartDate, getAvgHeatTime.EndDate, getAvgHeatTime.OperatorId, getAvgHeatTime.Furnace, getAvgHeatTime.Shift, getAvgHeatTime.EntityId, getAvgHeatTime.PlantID);
            var response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }


        public async Task<IEnumerable<dynamic>> GetProductionDifferanceReport(GetProductionDifferanceReport getProductionDifferanceReport)
        {
            DataTable dt = _productionDataProvider.GetProductionDifferanceReport(getProductionDifferanceReport.CastingId, getProductionDifferanceReport.CastingName, getProductionDifferanceReport.StartDate, getProductionDifferanceReport.EndDate, getProductionDifferanceReport.EntityId, getProductionDifferanceReport.PlantId);
            var response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> MoldLineWisePlanningAnalysis(GetMoldLineWisePlanningAnalysis getMoldLineWisePlanningAnalysis)
        {
            DataTable dt = _planningDataProvider.MoldLineWisePlanningAnalysis(getMoldLineWisePlanningAnalysis.CustomerId, getMoldLineWisePlanningAnalysis.CastingId, getMoldLineWisePlanningAnalysis.MetalId, getMoldLineWisePlanningAnalysis.MetalType, getMoldLineWisePlanningAnalysis.CastingName, getMoldLineWisePlanningAnalysis.DateFrom, getMoldLineWisePlanningAnalysis.DateTo, getMoldLineWisePlanningAnalysis.EntityId, getMoldLineWisePlanningAnalysis.PlantIdString);
            var response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<dynamic>> GetKnockOutPattern(GetKnockOutPattern getKnockOutPattern)
        {
            DataTable dt = _productionDataProvider.GetKnockOutPattern(getKnockOutPattern.EntityId, getKnockOutPattern.PlantId);
            var response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> FetchMetalNameFromProduction(GetKnockOutPattern getKnockOutPattern)
        {
            DataTable dt = _metalDataProvider.FetchMetalNameFromProduction(getKnockOutPattern.EntityId);
            var response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> GetKnockOutCustomer()
        {
            DataTable dt = _productionDataProvider.GetKnockOutCustomer();
            var response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> GetMoldlineWiseProductionAnalysis(GetMoldlineWiseProductionAnalysis obj)
        {
            DataTable dt = _productionDataProvider.GetMoldlineWiseProductionAnalysis(obj.PageNumber, obj.PageSize, obj.InitialLoad, obj.DieID, obj.CastingID, obj.OperatorID, obj.MetalID, obj.CastingName, obj.BatchID, obj.CustomerId, obj.Furnace, obj.Shift, obj.HeatCode, obj.CustomerCode, obj.MoldlineId, obj.MetalType, obj.ProductionDatefrom, obj.ProductionDateto, obj.EntityId, obj.PlantIdString);
            var response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> GetMoldlineWiseProductionReportDownload(GetMoldlineWiseProductionAnalysis obj)
        {
            DataTable dt = _productionDataProvider.GetMoldlineWiseProductionReportDownload(obj.DieID, obj.CastingID, obj.OperatorID, obj.MetalID, obj.CastingName, obj.BatchID, obj.CustomerId, obj.Furnace, obj.Shift, obj.HeatCode, obj.CustomerCode, obj.MoldlineId, obj.MetalType, obj.ProductionDatefrom, obj.ProductionDateto, obj.EntityId, obj.PlantIdString);
            var response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> GetHeatNoByHeatCode(GetHeatNoByHeatCode getHeatNoByHeatCode)
        {
            DataTable dt = _productionDataProvider.GetHeatNoByHeatCode(getHeatNoByHeatCode.CastingId, getHeatNoByHeatCode.CastingName, getHeatNoByHeatCode.HeatCode, getHeatNoByHeatCode.EntityId);
            var response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> GetCastingNameCodeByHeatCode(GetHeatNoByHeatCode getHeatNoByHeatCode)
        {
            DataTable dt = _productionDataProvider.GetCastingNameCodeByHeatCode(getHeatNoByHeatCode.CastingId, getHeatNoByHeatCode.CastingName, getHeatNoByHeatCode.HeatCode, getHeatNoByHeatCode.EntityId);
            var response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> GetHeatHistory(GetHeatNoByHeatCode getHeatNoByHeatCode)
        {
            System.Data.DataSet ds = _productionDataProvider.GetHeatHistory(getHeatNoByHeatCode.CastingId, getHeatNoByHeatCode.BatchID, getHeatNoByHeatCode.HeatCode, getHeatNoByHeatCode.IsInwardBatchwise);
            var response = ds.ConvertDataSetToDynamicList();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> GetGradeWiseMeltingCost(GetGradeWiseMeltingCost getGradeWiseMeltingCost)
        {
            DataTable dt = _productionDataProvider.GetGradeWiseMeltingCost(getGradeWiseMeltingCost.StartDate, getGradeWiseMeltingCost.EndDate, getGradeWiseMeltingCost.IsInwardBatchWise, getGradeWiseMeltingCost.MetalId, getGradeWiseMeltingCost.IsApp, getGradeWiseMeltingCost.BatchId);
            var response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        /// <summary>
        /// PDF export of the grade-wise melting cost through the "GWMC" report. It uses the same
        /// folder-clearing step as the other exports.
        /// </summary>
        public async Task<string> GradeWiseMeltingCostExport(GetGradeWiseMeltingCost getGradeWiseMeltingCost)
        {
            DataTable dt = _productionDataProvider.GetGradeWiseMeltingCost(getGradeWiseMeltingCost.StartDate, getGradeWiseMeltingCost.EndDate, getGradeWiseMeltingCost.IsInwardBatchWise, getGradeWiseMeltingCost.MetalId, getGradeWiseMeltingCost.IsApp, getGradeWiseMeltingCost.BatchId);
            string filters = string.Empty;
            // The metal caption needs both a non-zero MetalId and a name.
            if (getGradeWiseMeltingCost.MetalId != 0 && !string.IsNullOrEmpty(getGradeWiseMeltingCost.MetalName))
                filters += " Metal Name : " + getGradeWiseMeltingCost.MetalName;
            if (getGradeWiseMeltingCost.StartDate != DateTime.MinValue && getGradeWiseMeltingCost.EndDate != DateTime.MinValue)
            {
                filters += " Date From : " + getGradeWiseMeltingCost.StartDate.ToString("dd MMM yyyy");
                filters += " To : " + getGradeWiseMeltingCost.EndDate.ToString("dd MMM yyyy");
            }


            DataTable dtData = dt;
            Dictionary<string, DataTable> dataSources = new Dictionary<string, DataTable>();
            dataSources.Add("GradeWiseMeltingCost", dtData);

            Dictionary<string, string> parameters = new Dictionary<string, string> //Pass comma seperated values
            {
                {"Filters", filters}
            };
            // Get the directory path
            string directoryPath = System.Web.Hosting.HostingEnvironment.MapPath("~/AttachmentPDF/");
            if (!Directory.Exists(directoryPath))
                Directory.CreateDirectory(directoryPath); // Create directory if it doesn't exist
            else
            {
                foreach (string file in Directory.GetFiles(directoryPath)) //Clear folder for reports
                {
                    if (File.GetLastWriteTime(file) < DateTime.Now.AddHours(-1))
                        File.Delete(file);
                }
            }

            string userName = getGradeWiseMeltingCost.CreatedBy;
            ReportContext reportContext = synoNor.Common.Helper.GlobleFunctionsHelper.BuildReportContext(dataSources, parameters,
                                                                            getGradeWiseMeltingCost.EntityId,
                                                                            userName,
                                                                            true,
                                                                            "GWMC",
                                                                            false,
                                                                            ApplicationPathHelper.GetReportPath(),
                                                                            directoryPath,
                                                                            false,
                                                                            true,
                                                                            ExportFormat.PDF,
                                                                            false,
                                                                            null,
                                                                            null,
                                                                            false,
                                                                            false, null, null, null, null,
                                                                            false, false, false, 0, false, false);
            Report report = ReportFactory.GetReport(reportContext, _DataProviderFactory);
            Viewer _reportViewer = new Viewer(report);
            string exportPath = _reportViewer.Export();
            return await Task.FromResult(exportPath);
        }

        public async Task<IEnumerable<dynamic>> GetProcess(GetProcess getProcess)
        {
            DataTable dt = _ProcessDataProvider.GetProcess(getProcess.IsAutoProcess, getProcess.IsDefault, getProcess.IsInspProcess, getProcess.IsForging);
            var response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> GetProcessWisePendingCastingStock(GetProcessWisePendingCastingStock getProcessWisePendingCastingStock)
        {
            DataTable dt = _productionDataProvider.GetProcessWisePendingCastingStock(getProcessWisePendingCastingStock.Parameter, getProcessWisePendingCastingStock.ProcessId, getProcessWisePendingCastingStock.ShowHeatCodeWise, getProcessWisePendingCastingStock.ShowHeatWise, getProcessWisePendingCastingStock.PlantId, getProcessWisePendingCastingStock.CastingId, getProcessWisePendingCastingStock.CastingName, getProcessWisePendingCastingStock.IsProcessTransfer, getProcessWisePendingCastingStock.Plant_Id, getProcessWisePendingCastingStock.IgnoreCustomer);
            var response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> GetPendingProcessWiseCastingStock(GetProcessWisePendingCastingStock getProcessWisePendingCastingStock)
        {
            DataTable dt = _productionDataProvider.GetPendingProcessWiseCastingStock(getProcessWisePendingCastingStock.ProcessId, getProcessWisePendingCastingStock.EntityId, getProcessWisePendingCastingStock.IsProcessTransfer);
            var response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> GetPowerFactorDetails(GetPowerFactorDetails getPowerFactorDetails)
        {
            DataTable dt = _productionDataProvider.GetPowerFactorDetails(getPowerFactorDetails.StartDate, getPowerFactorDetails.EndDate, getPowerFactorDetails.MeterId);
            var response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> DailyProductionReport(DailyProductionReport dailyProductionReport)
        {
            DataSet ds = _productionDataProvider.DailyProductionReport(dailyProductionReport.FromDate, dailyProductionReport.EntityId);
            var response = ds.ConvertDataSetToDynamicList();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> LotCardDetail(synoNor.Common.Models.Request.LotCardDetail lotCardDetail)
        {
            DataSet ds = _productionDataProvider.LotCardDetail(lotCardDetail.EntityId, lotCardDetail.PlantId, lotCardDetail.HeatCode, lotCardDetail.CastingName, lotCardDetail.CastingID);
            var response = ds.ConvertDataSetToDynamicList();
            return await Task.FromResult(response);
        }

        /// <summary>
        /// LotCard export: the first result table feeds "LotCardDetail", and a derived table with a
        /// 1-based serial number feeds "DynamicLotCard".
        /// </summary>
        public async Task<string> LotCardDetailExport(synoNor.Common.Models.Request.LotCardDetail lotCardDetail, int entityId)
        {
            DataSet ds = _productionDataProvider.LotCardDetail(lotCardDetail.EntityId, lotCardDetail.PlantId, lotCardDetail.HeatCode, lotCardDetail.CastingName, lotCardDetail.CastingID);
            string filters = string.Empty;
            if (!string.IsNullOrEmpty(lotCardDetail.HeatCode))
                filters += " Heat Code: " + lotCardDetail.HeatCode;
            if (!string.IsNullOrEmpty(lotCardDetail.CastingName))
                filters += " Casting Name: " + lotCardDetail.CastingName;
            // The casting caption shows the Guid itself when a casting is selected.
            if (lotCardDetail.CastingID != Guid.Empty)
            {
                filters += " Casting Code: " + lotCardDetail.CastingID.ToString();
            }
            DataTable dtLotCardDetail = ds.Tables[0];
            DataTable dtDynamicLotCard = new DataTable();
            dtDynamicLotCard.Columns.Add("SrNo");
            dtDynamicLotCard.Columns.Add("HeatCode");
            dtDynamicLotCard.Columns.Add("CastingName");
            dtDynamicLotCard.Columns.Add("CastingCode");

            for (int i = 0; i < dtLotCardDetail.Rows.Count; i++)
            {
                DataRow dr = dtDynamicLotCard.NewRow();
                dr["SrNo"] =  i + 1;
                dr["HeatCode"] = dtLotCardDetail.Rows[i]["HeatCode"].ToString();
                dr["CastingName"] = dtLotCardDetail.Rows[i]["CastingName"].ToString();
                dr["CastingCode"] = dtLotCardDetail.Rows[i]["CastingCode"].ToString();
                dtDynamicLotCard.Rows.Add(dr);
            }
            // Filters
            Dictionary<string, string> parameters = new Dictionary<string, string>() //Pass comma seperated values
                {
                    {"Filters", filters},
                };
            // DataSource
            Dictionary<string, DataTable> dataSources = new Dictionary<string, DataTable>()
                {
                    { "LotCardDetail", dtLotCardDetail },
                     { "DynamicLotCard", dtDynamicLotCard }
                };
            var userName = lotCardDetail.CreatedBy;

            // This export writes to "~/AttechmentPDF/", a different folder from the other exports,
            // so clearing it does not touch their files.
            string directoryPath = System.Web.Hosting.HostingEnvironment.MapPath("~/AttechmentPDF/");
            if (!Directory.Exists(directoryPath))
                Directory.CreateDirectory(directoryPath); // Create directory if it doesn't exist
            else
            {
                foreach (string file in Directory.GetFiles(directoryPath)) //Clear folder for reports
                {
                    if (File.GetLastWriteTime(file) < DateTime.Now.AddHours(-1))
                        File.Delete(file);
                }
            }
            ReportContext reportContext = synoNor.Common.Helper.GlobleFunctionsHelper.BuildReportContext(dataSources, parameters,
                                                                                                     entityId,
                                                                                                     userName,
                                                                                                     true,
                                                                                                     "LOT",
                                                                                                     false,
                                                                                                     ApplicationPathHelper.GetReportPath(),
                                                                                                     directoryPath,
                                                                                                     false,
                                                                                                     true,
                                                                                                     ExportFormat.PDF,
                                                                                                     false,
                                                                                                     null,
                                                                                                     null,
                                                                                                     false,
                                                                                                     false, null, null, null, null,
                                                                                                     true, true, false, 0, false, false);
            Report report = ReportFactory.GetReport(reportContext, _DataProviderFactory);
            Viewer _reportViewer = new Viewer(report);
            string exportPath = _reportViewer.Export();
            return await Task.FromResult(exportPath);
        }

        public async Task<IEnumerable<dynamic>> GetHighestRejectionAndNoRejection(GetHighestRejectionAndNoRejection getHighestRejectionAndNoRejection)
        {
            DataSet ds = _productionDataProvider.GetHighestRejectionAndNoRejection(getHighestRejectionAndNoRejection.EntityId, getHighestRejectionAndNoRejection.PlantId, getHighestRejectionAndNoRejection.StartDate, getHighestRejectionAndNoRejection.EndDate);
            var response = ds.ConvertDataSetToDynamicList();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> GetMonthWiseLoss(GetHighestRejectionAndNoRejection getHighestRejectionAndNoRejection)
        {
            DataTable dt = _productionDataProvider.GetMonthWiseLoss(getHighestRejectionAndNoRejection.EntityId, getHighestRejectionAndNoRejection.PlantId);
            var response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> GetOEEReport(GetOEEReport getOEEReport)
        {
            DataTable dt = _productionDataProvider.OEEReport(getOEEReport.FromDate, getOEEReport.ToDate, getOEEReport.PlantIdString, getOEEReport.EntityId, getOEEReport.PurchaseItemId, getOEEReport.WorkCenterId);
            var response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> GetChemicalAnalysisReport(GetChemicalAnalysisReport getChemicalAnalysisReport)
        {
            DataTable dt = _productionDataProvider.GetChemicalAnalysisReport(getChemicalAnalysisReport.StartDate, getChemicalAnalysisReport.EndDate, getChemicalAnalysisReport.All, getChemicalAnalysisReport.CastingId, getChemicalAnalysisReport.CustomerId, getChemicalAnalysisReport.CastingName, getChemicalAnalysisReport.MetalId, getChemicalAnalysisReport.HeatNo, getChemicalAnalysisReport.EntityId, getChemicalAnalysisReport.PlantIdString,getChemicalAnalysisReport.HeatPropertyreport);
            var response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> ContractorwiseCastingStockBreakup(ContractorwiseCastingStockBreakup obj)
        {
            DataSet ds = _CastingDataProvider.ContractorwiseCastingStockBreakup(obj.CastingID, obj.CastingName, obj.CustomerID, obj.ContractMasterId, obj.ContractorId, obj.StartDate, obj.EndDate, obj.EntityID, obj.PlantId, obj.IsDayWise, obj.ComponentID);
            var response = ds.ConvertDataSetToDynamicList();
            return await Task.FromResult(response);
        }
         public async Task<IEnumerable<dynamic>> GetMicroAnalysisReport(GetMicroAnalysisReport getMicroAnalysisReport)
        {
            DataSet ds = _productionDataProvider.GetMicroAnalysisReport(getMicroAnalysisReport.StartDate, getMicroAnalysisReport.EndDate, getMicroAnalysisReport.All, getMicroAnalysisReport.CastingId, getMicroAnalysisReport.CustomerId, getMicroAnalysisReport.CastingName, getMicroAnalysisReport.MetalId, getMicroAnalysisReport.HeatNo, getMicroAnalysisReport.EntityId, getMicroAnalysisReport.PlantIdString);
            var response = ds.ConvertDataSetToDynamicList();
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<dynamic>> GetMechanicalAnalysisReport(GetMechanicalAnalysisReport getMechanicalAnalysisReport)
        {
            DataTable dt = _productionDataProvider.GetMechanicalAnalysisReport(getMechanicalAnalysisReport.StartDate, getMechanicalAnalysisReport.EndDate, getMechanicalAnalysisReport.All, getMechanicalAnalysisReport.CastingId, getMechanicalAnalysisReport.CustomerId, getMechanicalAnalysisReport.CastingName, getMechanicalAnalysisReport.MetalId, getMechanicalAnalysisReport.HeatNo, getMechanicalAnalysisReport.EntityId, getMechanicalAnalysisReport.PlantIdString);
            var response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<dynamic>> GetDateWiseProcessDetail(GetDateWiseProcessDetail getDateWiseProcessDetail)
        {
            DataTable dt = _productionDataProvider.GetDateWiseProcessDetail(getDateWiseProcessDetail.ProcessDate, getDateWiseProcessDetail.ProcessId,getDateWiseProcessDetail.CastingId, getDateWiseProcessDetail.CastingName, getDateWiseProcessDetail.EntityId, getDateWiseProcessDetail.PlantId, getDateWiseProcessDetail.IsOrderWise, getDateWiseProcessDetail.BatchId, getDateWiseProcessDetail.ToProcessDate, getDateWiseProcessDetail.HeatCodeId);
            var response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> FetchToProcessNameAccrdingUser(FetchToProcessNameAccrdingUser obj)
        {
            DataTable dt = _ProcessDataProvider.FetchToProcessNameAccrdingUser(obj.UserId, obj.AutoProcess, obj.IsStockTransReq, obj.CycleID, obj.UserType);
            var response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> GetPageCode(FetchToProcessNameAccrdingUser obj)
        {
            DataTable dt = _ProcessDataProvider.GetPageCode(obj.ProcessId);
            var response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> GetShortCode(FetchToProcessNameAccrdingUser obj)
        {
            DataTable dt = _ProcessDataProvider.GetShortCode(obj.ProcessId);
            var response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> GetPocessNameInhouseOrMachineShop(GetProcessDetail getProcessDetail)
        {
            DataTable dt = _ProcessDataProvider.FetchPocessNameInhouseOrMachineShop(getProcessDetail.IsMachineShop,getProcessDetail.CycleId,getProcessDetail.MachineShopType);
            var response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Returns the next heat number for a batch, together with a flag that controls whether the
        /// field can be edited.
        /// </summary>
        public async Task<IEnumerable<dynamic>> GetHeatNoMeltingEntry(string batchNo)
        {
            try
            {
                IEnumerable<SetPermitir> getPermitir = await _configDataProvider.GetPermitirAsync<SetPermitir>().ConfigureAwait(false);
                // If no "HMA" entry exists, filteredPermitir is null and the next line throws.
                SetPermitir filteredPermitir = getPermitir.FirstOrDefault(item => item.Code == "HMA");
                string ret = await _productionDataProvider.GetProductionHeatNoAsync<string>(batchNo, filteredPermitir.Permitir).ConfigureAwait(false);

                bool IsEnabled = false;
                string HeatNo = string.Empty;
                // "-1" enables the field and leaves the heat number empty. "0" means no production
                // entry exists yet, so the first heat is the batch number with "01" appended; for
                // example, "B12" gives "B1201". Any other value is used as the heat number.
                if (ret == "-1")
                {
                    IsEnabled = true;
                }
                else if (ret == "0") //If no production entry then ret will be 0
                {
                    IsEnabled = false;
                    HeatNo = batchNo + "01";

                }
                else
                {
                    HeatNo = ret;
                }

                DataTable dataTable = new DataTable();
                dataTable.Columns.Add("HeatNo", typeof(string));
                dataTable.Columns.Add("IsEnabled", typeof(bool));
                dataTable.Rows.Add(HeatNo, IsEnabled);
                var response = dataTable.ConvertDataTableToDynamicList();
                return await Task.FromResult(response);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns only the charge rows of Type 'R', with the extra columns the client expects.
        /// </summary>
        public async Task<IEnumerable<dynamic>> GetChargingEntry(synoNor.Common.Models.Request.MeltingEntryWeb obj)
        {
            try
            {
                System.Data.DataTable dt_RR = await _MeltingDataProvider.GetChargingEntry(obj.MetalID, obj.Chargename, obj.ConsumptionMethod, obj.InitialLoad, obj.EntityId, obj.PlantId, obj.Batchid);

                #region Override RR functionality
                if (dt_RR.Rows.Count > 0)
                {
                    // RRQty is added before filtering so that the copied rows keep the column.
                    if (dt_RR.Columns.Contains("RRQty") == false)
                    {
                        dt_RR.Columns.Add("RRQty");
                    }
                    DataRow[] dr_RR = dt_RR.Select("Type = 'R'");
                    if (dr_RR != null && dr_RR.Length > 0)
                    {
                        dt_RR = dr_RR.CopyToDataTable();
                    }
                    else
                    {
                        // When no 'R' rows exist, the result is a table with no columns, and the
                        // column additions below are skipped.
                        dt_RR = new System.Data.DataTable();
                    }
                }
                #endregion
                if (dt_RR != null && dt_RR.Rows.Count > 0)
                {
                    if (!dt_RR.Columns.Contains("hidenqtyRR"))
                        dt_RR.Columns.Add("hidenqtyRR");
                    if (!dt_RR.Columns.Contains("batchid"))
                        dt_RR.Columns.Add("batchid");
                    if (!dt_RR.Columns.Contains("chargingQnty"))
                        dt_RR.Columns.Add("chargingQnty");
                    if (!dt_RR.Columns.Contains("stockqty"))
                        dt_RR.Columns.Add("stockqty");

                    if (dt_RR.Columns.Contains("RRQty") == false)
                    {
                        dt_RR.Columns.Add("RRQty");
                    }
                }


                var response = dt_RR.ConvertDataTableToDynamicList();
                return await Task.FromResult(response);
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Combines lining life, heat count and the min/max heat time for a furnace into one row.
        /// </summary>
        public async Task<IEnumerable<dynamic>> GetLiningDetails(synoNor.Common.Models.Request.MeltingEntryWeb obj)
        {
            try
            {
                DataTable dtLifeofLining = await _MeltingDataProvider.GetLifeofLining(obj.Furnaceid, obj.EntityId);
                DataTable dtHeatLineNumber = await _MeltingDataProvider.GetHeatLineNumber(obj.Furnaceid);
                DataTable dtAvgHeatTime = await _MeltingDataProvider.GetAvgHeatTimeFurnaceWise(obj.Furnaceid, obj.EntityId);
                // A missing lining or heat-count row is replaced by a row with 0 in its first
                // column, so Rows[0] can be read below. The average-heat-time table gets no such
                // fallback and must return a row.
                if (dtLifeofLining.Rows.Count == 0)
                {
                    dtLifeofLining.Rows.Add(0);
                }
                if (dtHeatLineNumber.Rows.Count == 0)
                {
                    dtHeatLineNumber.Rows.Add(0);
                }
                DataTable dtLiningDetails = new DataTable();
                dtLiningDetails.Columns.Add("LifeofLining", typeof(int));
                dtLiningDetails.Columns.Add("NoofHeat", typeof(int));
                dtLiningDetails.Columns.Add("HeattimeMin", typeof(int));
                dtLiningDetails.Columns.Add("HeattimeMax", typeof(int));
                dtLiningDetails.Rows.Add(dtLifeofLining.Rows[0]["LifeofLining"], dtHeatLineNumber.Rows[0]["NoofHeat"], dtAvgHeatTime.Rows[0]["HeattimeMin"], dtAvgHeatTime.Rows[0]["HeattimeMax"]);
                var response = dtLiningDetails.ConvertDataTableToDynamicList();
                return await Task.FromResult(response);
            }
            catch (Exception)
            {
                throw;
            }
        }
        public async Task<IEnumerable<dynamic>> GetEntryNo(synoNor.Common.Models.Request.MeltingEntryWeb obj)
        {
            try
            {
                // The financial-year month comes from the first cell of the first row. If there is
                // no row, or the value is 0, month 1 is used.
                System.Data.DataTable dt_Month = await _MeltingDataProvider.GetFinancialYearMonth(obj.EntityId);
                if (dt_Month != null && dt_Month.Rows.Count > 0)
                {
                    obj.Month = Convert.ToInt32(dt_Month.Rows[0][0].ToString());
                }
                if (obj.Month == 0)
                {
                    obj.Month = 1;
                }
                DataTable dtLifeofLining = await _MeltingDataProvider.GetEntryNo(obj.Module, obj.ModuleCode, obj.PaddingZeros, obj.Date, obj.EntityId, obj.Month);
                var response = dtLifeofLining.ConvertDataTableToDynamicList();
                return await Task.FromResult(response);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Appends a child element holding the given text. InnerText escapes any markup characters.
        /// </summary>
        public static void AddXmlElement(XmlDocument xmlDoc, XmlElement parentNode, string elementName, string value)
        {
            XmlElement element = xmlDoc.CreateElement(elementName);
            element.InnerText = value;
            parentNode.AppendChild(element);
        }
        public async Task<int> InsertProdMeltingEntryWeb(synoNor.Common.Models.Request.GetInsertMeltingEntryWeb getMeltingEntry)
        {
            synoNor.Common.Models.ApplicationConfiguration applicationConfiguration = _commonService.GetAppConfiguration();
            synoNor.Common.Models.PageConfiguration pageConfiguration = _commonService.GetPageConfiguration(getMeltingEntry.EntityId);
            string serverPath = await _commonService.GetServerPath();

            System.Data.DataTable Dt_RR = new System.Data.DataTable();
            if (getMeltingEntry.RREntry_Table != null)
            {
                #region RR & ProductionMelting Entry
                Dt_RR = ApplicationHelper.ToDataTable(getMeltingEntry.RREntry_Table.ToList());
                #endregion
            }

            System.Data.DataTable dtTappingDetail = new System.Data.DataTable();
            System.Data.DataTable DTLiningDetails = new System.Data.DataTable();

            #region Create ChargeEntry XML
            System.Data.DataTable Dt_chargeEntry = new System.Data.DataTable();
            if (getMeltingEntry.chargeEntry_Table != null)
            {
                var chargeEntries = getMeltingEntry.chargeEntry_Table.ToList();
                // The projection turns the bool into 1 or 0 for the procedure and keeps
                // BatchDetails only so that the column can be replaced by a string column below.
                var chargeEntryList = chargeEntries
                                  .Select(entry => new
                                  {
                                      batchid = entry.batchid,
                                      purchaseitemid = entry.purchaseitemid,
                                      metalid = entry.metalid,
                                      consumptionqty = entry.consumptionqty,
                                      chargeName = entry.chargeName,
                                      ExcludeInConsumption = entry.ExcludeInConsumption ? 1 : 0,
                                      BatchDetails = entry.BatchDetails
                                  })
                                  .ToList();
                Dt_chargeEntry = ApplicationHelper.ToDataTable(chargeEntryList);
                Dt_chargeEntry.Columns.Remove("BatchDetails");
                Dt_chargeEntry.Columns.Add("BatchDetails", typeof(string));
                // The row is found with IndexOf, which returns the first equal entry. The row
                // index therefore matches only while the entries in the list are distinct.
                foreach (var chargeEntry in getMeltingEntry.chargeEntry_Table)
                {
                    if (chargeEntry.BatchDetails != null && chargeEntry.BatchDetails.ItemWiseBatchWiseStock.row.ToList().Count > 0)
                    {
                        DataTable Dt_BatchEntry = new System.Data.DataTable("BatchDetails");
                        // Batch columns come from the properties of the first batch row. All batch
                        // rows must share that type.
                        foreach (var prop in chargeEntry.BatchDetails.ItemWiseBatchWiseStock.row.First().GetType().GetProperties())
                        {
                            Dt_BatchEntry.Columns.Add(prop.Name, Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType);
                        }
                        foreach (var batchDetail in chargeEntry.BatchDetails.ItemWiseBatchWiseStock.row)
                        {
                            // Batch rows are copied only when the charge has a positive
                            // consumption; otherwise an empty BatchDetails table is still written.
                            if (chargeEntry.consumptionqty > 0)
                            {

                                var newRow = Dt_BatchEntry.NewRow();
                                foreach (var prop in batchDetail.GetType().GetProperties())
                                {
                                    newRow[prop.Name] = prop.GetValue(batchDetail);
                                }
                                Dt_BatchEntry.Rows.Add(newRow);
                            }
                        }
                        using (StringWriter sw = new StringWriter())
                        {
                            Dt_BatchEntry.WriteXml(sw);
                            string XMLBatchEntry = sw.ToString();
                            Dt_chargeEntry.Rows[getMeltingEntry.chargeEntry_Table.IndexOf(chargeEntry)]["BatchDetails"] = XMLBatchEntry;
                        }
                    }
                }
                // The columns are renamed after the XML is built, to the names the procedure
                // expects: Charge and chargingQnty.
                Dt_chargeEntry.Columns["chargeName"].ColumnName = "Charge";
                Dt_chargeEntry.Columns["consumptionqty"].ColumnName = "chargingQnty";
            }
            #endregion
            ProcedureParameters procedureParameters = new ProcedureParameters();
            procedureParameters.Add("@Parameter", 12);
            procedureParameters.Add("@CreatedBY", getMeltingEntry.CreatedBY);
            // The creation time is the server clock, not a value from the client.
            procedureParameters.Add("@CreatedOn", DateTime.Now);
            procedureParameters.Add("@EntityId", getMeltingEntry.EntityId);
            procedureParameters.Add("@Furnaceid", getMeltingEntry.Furnaceid);
            procedureParameters.Add("@NoofHeat", getMeltingEntry.NoofHeat);
            procedureParameters.Add("@OurEntryNo", getMeltingEntry.OurEntryNo);
            procedureParameters.Add("@batchno", getMeltingEntry.BatchNo);
            procedureParameters.Add("@Furnace", getMeltingEntry.Furnace);
            procedureParameters.Add("@Shift", getMeltingEntry.Shift);
            procedureParameters.Add("@ProductionDate", getMeltingEntry.ProductionDate);
            procedureParameters.Add("@MetalID", getMeltingEntry.MetalID);
            procedureParameters.Add("@EmployeeId", getMeltingEntry.EmployeeId);
            procedureParameters.Add("@LogsheetNo", getMeltingEntry.LogsheetNo);
            procedureParameters.Add("@TimeDuration", getMeltingEntry.TimeDuration);
            procedureParameters.Add("@Reason", getMeltingEntry.Reason);
            procedureParameters.Add("@FurnaceReadingDiff", getMeltingEntry.FurnaceReadingDiff);
            procedureParameters.Add("@MeterReadingDiff", getMeltingEntry.MeterReadingDiff);
            procedureParameters.Add("@FurnaceMultiplicationFactor", getMeltingEntry.FurnaceMultiplicationFactor);
            procedureParameters.Add("@MeterMultiplicationFactor", getMeltingEntry.MeterMultiplicationFactor);

            // Empty strings leave the parameter out so the procedure default applies. A null value
            // is not equal to "" and is still added.
            if (getMeltingEntry.MeltingTemp != "")
                procedureParameters.Add("@MeltingTemp", getMeltingEntry.MeltingTemp);
            if (getMeltingEntry.FirstBoxPouringTemp != "")
                procedureParameters.Add("@FirstBoxPouringTemp", getMeltingEntry.FirstBoxPouringTemp);
            if (getMeltingEntry.LastBoxPouringTemp != "")
                procedureParameters.Add("@LastBoxPouringTemp", getMeltingEntry.LastBoxPouringTemp);
            // DateTime.MinValue marks a time that was not entered.
            if (getMeltingEntry.StartTime != DateTime.MinValue)
                procedureParameters.Add("@StartTime", getMeltingEntry.StartTime);
            if (getMeltingEntry.EndTime != DateTime.MinValue)
                procedureParameters.Add("@EndTime", getMeltingEntry.EndTime);
            if (getMeltingEntry.SuperHeatTime != DateTime.MinValue)
                procedureParameters.Add("@SuperHeatTime", getMeltingEntry.SuperHeatTime);
            if (getMeltingEntry.FurnaceReadingStart != "")
                procedureParameters.Add("@FurnaceReadingStart", getMeltingEntry.FurnaceReadingStart);
            if (getMeltingEntry.FurnaceReadingEnd != "")
                procedureParameters.Add("@FurnaceReadingEnd", getMeltingEntry.FurnaceReadingEnd);
            if (getMeltingEntry.MeterReadingStart != "")
                procedureParameters.Add("@MeterReadingStart", getMeltingEntry.MeterReadingStart);
            if (getMeltingEntry.MeterReadingEnd != "")
                procedureParameters.Add("@MeterReadingEnd", getMeltingEntry.MeterReadingEnd);
            if (getMeltingEntry.ElectricMeterReadingUnitConsumed != "")
                procedureParameters.Add("@ElectricMeterReadingUnitConsumed", getMeltingEntry.ElectricMeterReadingUnitConsumed);
            if (getMeltingEntry.FurnaceUnitConsumed != "")
                procedureParameters.Add("@FurnaceUnitConsumed", getMeltingEntry.FurnaceUnitConsumed);
            #region Create Tapping Details XML

            if (dtTappingDetail != null && dtTappingDetail.Rows.Count > 0)
            {
                string XMLTapping = "";
                using (StringWriter sw = new StringWriter())
                {
                    dtTappingDetail.TableName = "TappingDetails";
                    dtTappingDetail.WriteXml(sw);
                    XMLTapping = sw.ToString().Replace("&lt;", "<").Replace("&gt;", ">");
                }
                procedureParameters.Add("@TappingDetails", XMLTapping);
            }


            #endregion

            #region Create Lining Details XML
            if (DTLiningDetails != null && DTLiningDetails.Rows.Count > 0)
            {
                string XMLTapping = "";
                using (StringWriter sw = new StringWriter())
                {
                    DTLiningDetails.TableName = "LiningDetails";
                    DTLiningDetails.WriteXml(sw);
                    XMLTapping = sw.ToString().Replace("&lt;", "<").Replace("&gt;", ">");
                }
                procedureParameters.Add("@LiningDetails", XMLTapping);
            }

            #endregion

            #region Create ChargeEntry XML
            if (Dt_chargeEntry != null && Dt_chargeEntry.Rows.Count > 0)
            {
                string XML = "";
                using (StringWriter sw = new StringWriter())
                {
                    Dt_chargeEntry.TableName = "ChargingTable";
                    Dt_chargeEntry.WriteXml(sw);
                    XML = sw.ToString().Replace("&lt;", "<").Replace("&gt;", ">");
                }
                procedureParameters.Add("@ChargeTable", XML);
            }

            #endregion

            #region Create RREntry XML

            string XML_RR = "";
            if (Dt_RR != null && Dt_RR.Rows.Count > 0)
            {

                using (StringWriter sw = new StringWriter())
                {
                    Dt_RR.TableName = "RRTable";
                    Dt_RR.WriteXml(sw);
                    XML_RR = sw.ToString();
                }

            }

            // @RR and @ImagePathDetails are always sent, as an empty string when there are no
            // rows.
            procedureParameters.Add("@RR", XML_RR);
            procedureParameters.Add("@isPouring", getMeltingEntry.isPouring);

            System.Data.DataTable dt_Image = new System.Data.DataTable();
            if (getMeltingEntry.ImagePathDetails != null && getMeltingEntry.ImagePathDetails.Count > 0)
            {
                dt_Image = ApplicationHelper.ToDataTable(getMeltingEntry.ImagePathDetails);
            }

            string XMLImagePathDetails = "";
            if (dt_Image != null && dt_Image.Rows.Count > 0)
            {
                using (StringWriter sw = new StringWriter())
                {
                    dt_Image.TableName = "ImagePath";
                    dt_Image.WriteXml(sw);
                    XMLImagePathDetails = sw.ToString();
                }
            }
            procedureParameters.Add("@ImagePathDetails", XMLImagePathDetails);
            #endregion

            procedureParameters.Add("@TotalChargingEntry", getMeltingEntry.TotalChargingEntry);
            procedureParameters.Add("@ConsumptionMethod", applicationConfiguration.IsConsumptionMethod);
            procedureParameters.Add("@IsInwardBatchWise", applicationConfiguration.IsInwardBatchWise);

            procedureParameters.Add("@PlantId", getMeltingEntry.PlantId);
            procedureParameters.Add("@PlanMasterID", getMeltingEntry.PlanMasterID);
            procedureParameters.Add("@IsMeltConvertToRR", getMeltingEntry.IsMeltConvertToRR);

            return await _QueryService.AddAsync("PourEntry", procedureParameters).ConfigureAwait(false);
        }

        /// <summary>
        /// Loads batch-wise stock for an item and makes the quantity columns writable, so that an
        /// existing consumption can be added back.
        /// </summary>
        public async Task<IEnumerable<dynamic>> GetItemwiseBatchwiseStock(DAL.Models.GetMachineShopEntry obj)
        {
            try
            {
                DataTable dt_BatchStock = await _productionDataProvider.GetItemwiseBatchwiseStock(obj);
                if (dt_BatchStock != null && dt_BatchStock.Rows.Count > 0)
                {
                    if (!dt_BatchStock.Columns.Contains("BatchStock"))
                        dt_BatchStock.Columns.Add("BatchStock", typeof(double));
                    if (!dt_BatchStock.Columns.Contains("ConsumptionQty"))
                        dt_BatchStock.Columns.Add("ConsumptionQty", typeof(double));
                    if (!dt_BatchStock.Columns.Contains("ActualQty"))
                        dt_BatchStock.Columns.Add("ActualQty", typeof(double));
                    // Columns from a query can be read-only; they are unlocked so that the loop
                    // below can assign values.
                    if (dt_BatchStock.Columns["BatchStock"]?.ReadOnly == true)
                    {
                        dt_BatchStock.Columns["BatchStock"].ReadOnly = false;
                    }
                    if (dt_BatchStock.Columns["ConsumptionQty"]?.ReadOnly == true)
                    {
                        dt_BatchStock.Columns["ConsumptionQty"].ReadOnly = false;
                    }
                    if (dt_BatchStock.Columns["ActualQty"]?.ReadOnly == true)
                    {
                        dt_BatchStock.Columns["ActualQty"].ReadOnly = false;
                    }

                    if (dt_BatchStock.Columns.Contains("PurchaseItemId") && dt_BatchStock.Columns["PurchaseItemId"]?.ReadOnly == true)
                    {
                        dt_BatchStock.Columns["PurchaseItemId"].ReadOnly = false;
                    }

                    #region Logic to set ExistConsumQty
                    // When editing, the entry's own earlier consumption is added back to stock,
                    // consumption and actual quantity. For example, a stock of 40 with
                    // ExistConsumQty 5 shows 45.
                    foreach (DataRow dr in dt_BatchStock.Rows)
                    {
                        if (dt_BatchStock.Columns.Contains("ExistConsumQty"))
                        {
                            if (string.IsNullOrEmpty(Convert.ToString(dr["ExistConsumQty"])) != true)
                            {
                                if (Convert.ToDouble(dr["ExistConsumQty"]) > 0)
                                {
                                    dr["BatchStock"] = Convert.ToDouble(dr["BatchStock"]) + Convert.ToDouble(dr["ExistConsumQty"]);
                                    dr["ConsumptionQty"] = Convert.ToDouble(dr["ConsumptionQty"]) + Convert.ToDouble(dr["ExistConsumQty"]);
                                    dr["ActualQty"] = Convert.ToDouble(dr["ActualQty"]) + Convert.ToDouble(dr["ExistConsumQty"]);
                                }
                            }
                        }
                    }
                    #endregion
                }

                // The MachineConsumption page expects the key spelled "PurchaseItemID".
                if (obj.PageName == "MachineConsumption" && dt_BatchStock.Columns.Contains("PurchaseItemId"))
                {
                    dt_BatchStock.Columns["PurchaseItemId"].ColumnName = "PurchaseItemID";
                }

                var response = dt_BatchStock.ConvertDataTableToDynamicList();
                return await Task.FromResult(response);
            }
            catch (Exception)
            {
                throw;
            }
        }
        public async Task<double> GetMultiplicationFactorofHeat(DAL.Models.GetMachineShopEntry obj)
        {
            try
            {
                return await _productionDataProvider.GetMultiplicationFactorofHeat(obj);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the page's back-date settings with MinDate and MaxDate added to the first row as
        /// culture-formatted strings. An empty string means no limit.
        /// </summary>
        public async Task<IEnumerable<dynamic>> GetBackDateSetting(synoNor.Common.Models.Request.MeltingEntryWeb obj)
        {
            try
            {

                DataTable dt = _commonService.GetBackDateSetting(obj.PageCode);
                synoNor.Common.Models.ApplicationConfiguration applicationConfiguration = _commonService.GetAppConfiguration();
                dt.Columns.Add("MinDate", typeof(string));
                dt.Columns.Add("MaxDate", typeof(string));
                string MinDate = string.Empty;
                string MaxDate = string.Empty;

                if (applicationConfiguration.IsBackDateLock == true)
                {
                    // 0 limits entries to today from midnight; -1 means no lower limit; n allows
                    // entries from midnight n days back.
                    int TotalMinDays = _commonDataProvider.GetDateBefore(obj.PageCode);
                    if (TotalMinDays == 0)
                    {
                        MinDate = DateTime.Now.AddDays(TotalMinDays).Date.AddHours(0).AddMinutes(0).AddSeconds(0).ToString();
                    }
                    else if (TotalMinDays == -1)
                    {
                        MinDate = string.Empty;
                    }
                    else
                    {
                        MinDate = (DateTime.Now.AddDays(-TotalMinDays).Date.AddHours(0).AddMinutes(0).AddSeconds(0)).ToString();
                    }
                }
                if (applicationConfiguration.IsForwardDateLock == true)
                {
                    // 0 limits entries to the end of today (23:59:59); -1 means no upper limit; n
                    // allows entries up to the end of the day n days ahead.
                    int TotalDays = TotalDays = _commonDataProvider.GetDateForward(obj.PageCode);
                    if (TotalDays == 0)
                    {
                        MaxDate = DateTime.Now.AddDays(TotalDays).Date.AddHours(23).AddMinutes(59).AddSeconds(59).ToString();
                    }
                    else if (TotalDays == -1)
                    {
                        MaxDate = string.Empty;
                    }
                    else
                    {
                        MaxDate = DateTime.Now.AddDays(TotalDays).Date.AddHours(23).AddMinutes(59).AddSeconds(59).ToString();
                    }
                }

                // The settings table must return at least one row, or Rows[0] throws.
                dt.Rows[0]["MinDate"] = MinDate;
                dt.Rows[0]["MaxDate"] = MaxDate;
                var response = dt.ConvertDataTableToDynamicList();
                return await Task.FromResult(response);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public async Task<int> UpdateProdMeltingEntryWeb(DAL.Models.Request.GetUpdateMeltingEntryWeb obj)
        {
            System.Data.DataTable dtTappingDetail = new System.Data.DataTable();
            System.Data.DataTable DTLiningDetails = new System.Data.DataTable();
            System.Data.DataTable Dt_RR = new System.Data.DataTable();
            System.Data.DataTable Dt_chargeEntry = new System.Data.DataTable();
            System.Data.DataTable dt_Image = new System.Data.DataTable();
            System.Data.DataTable dtDeleteImage = new System.Data.DataTable();
            if (obj.TappingDetails != null)
                dtTappingDetail = ApplicationHelper.ToDataTable(obj.TappingDetails.ToList());
            if (obj.LiningDetails != null)
                DTLiningDetails = ApplicationHelper.ToDataTable(obj.LiningDetails.ToList());
            if (obj.RREntry != null)
                Dt_RR = ApplicationHelper.ToDataTable(obj.RREntry.ToList());
            // ImageDeleteDetails is read without a null check, so the caller must send a list,
            // even an empty one.
            dtDeleteImage = ApplicationHelper.ToDataTable(obj.ImageDeleteDetails.ToList());

            if (obj.ImagePathDetails != null && obj.ImagePathDetails.Count > 0)
            {
                dt_Image = ApplicationHelper.ToDataTable(obj.ImagePathDetails);
            }

            #region Create ChargeEntry XML
            if (obj.chargeEntry != null)
            {
                var chargeEntries = obj.chargeEntry.ToList();
                var chargeEntryList = chargeEntries
                                  .Select(entry => new
                                  {
                                      batchid = entry.batchid,
                                      purchaseitemid = entry.purchaseitemid,
                                      metalid = entry.metalid,
                                      consumptionqty = entry.consumptionqty,
                                      chargeName = entry.chargeName,
                                      ExcludeInConsumption = entry.ExcludeInConsumption ? 1 : 0,
                                      BatchDetails = entry.BatchDetails,
                                      stockqty = entry.stockqty
                                  })
                                  .ToList();
                Dt_chargeEntry = ApplicationHelper.ToDataTable(chargeEntryList);
                Dt_chargeEntry.Columns.Remove("BatchDetails");
                Dt_chargeEntry.Columns.Add("BatchDetails", typeof(string));
                foreach (var chargeEntry in obj.chargeEntry)
                {
                    if (chargeEntry.BatchDetails != null && chargeEntry.BatchDetails.ItemWiseBatchWiseStock.row.ToList().Count > 0)
                    {
                        DataTable Dt_BatchEntry = new System.Data.DataTable("BatchDetails");
                        foreach (var prop in chargeEntry.BatchDetails.ItemWiseBatchWiseStock.row.First().GetType().GetProperties())
                        {
                            Dt_BatchEntry.Columns.Add(prop.Name, Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType);
                        }
                        foreach (var batchDetail in chargeEntry.BatchDetails.ItemWiseBatchWiseStock.row)
                        {
                            if (chargeEntry.consumptionqty > 0)
                            {

                                var newRow = Dt_BatchEntry.NewRow();
                                foreach (var prop in batchDetail.GetType().GetProperties())
                                {
                                    newRow[prop.Name] = prop.GetValue(batchDetail);
                                }
                                Dt_BatchEntry.Rows.Add(newRow);
                            }
                        }
                        using (StringWriter sw = new StringWriter())
                        {
                            Dt_BatchEntry.WriteXml(sw);
                            string XMLBatchEntry = sw.ToString();
                            Dt_chargeEntry.Rows[obj.chargeEntry.IndexOf(chargeEntry)]["BatchDetails"] = XMLBatchEntry;
                        }
                    }
                }
                Dt_chargeEntry.Columns["chargeName"].ColumnName = "Charge";
                Dt_chargeEntry.Columns["consumptionqty"].ColumnName = "chargingQnty";
            }
            #endregion

            return await _MeltingDataProvider.UpdateMeltingEntry(obj, dtTappingDetail, DTLiningDetails, Dt_RR, Dt_chargeEntry, dt_Image, dtDeleteImage);
        }

        public async Task<int> UpdateConsumptionDetails(DAL.Models.Request.GetUpdateMeltingEntryWeb obj)
        {
            System.Data.DataTable Dt_RR = new System.Data.DataTable();

            System.Data.DataTable Dt_chargeEntry = new System.Data.DataTable();
            // A melt converted to RR is processed as a pouring entry.
            if (obj.isPouring == true || obj.IsMeltConvertToRR == true)
            {
                obj.isPouring = true;
            }
            if (obj.RREntry != null)
                Dt_RR = ApplicationHelper.ToDataTable(obj.RREntry.ToList());
            #region Create ChargeEntry XML
            if (obj.chargeEntry != null)
            {
                var chargeEntries = obj.chargeEntry.ToList();
                var chargeEntryList = chargeEntries
                                  .Select(entry => new
                                  {
                                      batchid = entry.batchid,
                                      purchaseitemid = entry.purchaseitemid,
                                      metalid = entry.metalid,
                                      consumptionqty = entry.consumptionqty,
                                      chargeName = entry.chargeName,
                                      ExcludeInConsumption = entry.ExcludeInConsumption ? 1 : 0,
                                      BatchDetails = entry.BatchDetails,
                                      stockqty = entry.stockqty
                                  })
                                  .ToList();
                Dt_chargeEntry = ApplicationHelper.ToDataTable(chargeEntryList);
                Dt_chargeEntry.Columns.Remove("BatchDetails");
                Dt_chargeEntry.Columns.Add("BatchDetails", typeof(string));
                foreach (var chargeEntry in obj.chargeEntry)
                {
                    if (chargeEntry.BatchDetails != null && chargeEntry.BatchDetails.ItemWiseBatchWiseStock.row.ToList().Count > 0)
                    {
                        DataTable Dt_BatchEntry = new System.Data.DataTable("BatchDetails");
                        foreach (var prop in chargeEntry.BatchDetails.ItemWiseBatchWiseStock.row.First().GetType().GetProperties())
                        {
                            Dt_BatchEntry.Columns.Add(prop.Name, Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType);
                        }
                        foreach (var batchDetail in chargeEntry.BatchDetails.ItemWiseBatchWiseStock.row)
                        {
                            // Unlike the insert path, batch rows are also kept when the stock
                            // quantity changed, even with zero consumption.
                            if (chargeEntry.consumptionqty > 0 || chargeEntry.stockqty != 0)
                            {

                                var newRow = Dt_BatchEntry.NewRow();
                                foreach (var prop in batchDetail.GetType().GetProperties())
                                {
                                    newRow[prop.Name] = prop.GetValue(batchDetail);
                                }                                
                                Dt_BatchEntry.Rows.Add(newRow);
                            }
                        }
                        using (StringWriter sw = new StringWriter())
                        {
                            Dt_BatchEntry.WriteXml(sw);
                            string XMLBatchEntry = sw.ToString();
                            Dt_chargeEntry.Rows[obj.chargeEntry.IndexOf(chargeEntry)]["BatchDetails"] = XMLBatchEntry;
                        }
                    }
                }
                Dt_chargeEntry.Columns["chargeName"].ColumnName = "Charge";
                Dt_chargeEntry.Columns["consumptionqty"].ColumnName = "chargingQnty";
            }
            #endregion
            System.Data.DataTable dt_Image = new System.Data.DataTable();
            if (obj.ImagePathDetails != null && obj.ImagePathDetails.Count > 0)
            {
                dt_Image = ApplicationHelper.ToDataTable(obj.ImagePathDetails);
            }
            synoNor.Common.Models.ApplicationConfiguration applicationConfiguration = _commonService.GetAppConfiguration();
            obj.ConsumptionMethod = applicationConfiguration.IsConsumptionMethod;
            obj.IsInwardBatchWise = applicationConfiguration.IsInwardBatchWise;
            return await _MeltingDataProvider.UpdateConsumptionDetails(obj, Dt_chargeEntry, Dt_RR, dt_Image);
        }

        public async Task<IEnumerable<dynamic>> GetHeatDateWise(DAL.Models.Request.GetUpdateMeltingEntryWeb obj)
        {
            var dtError = await _MeltingDataProvider.GetHeatDateWise(obj);
            var response = dtError.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        /// <summary>
        /// For each consumption item of a machine-shop entry, works out the issue quantity and,
        /// with batch-wise inward, allocates it across batches in order. It returns two tables:
        /// items without stock, and the prepared consumption rows.
        /// </summary>
        public async Task<IEnumerable<dynamic>> GetItemConsumptionDetail(DAL.Models.GetMachineShopEntry obj)
        {
            try
            {
                #region Declaring Global variables

                System.Data.DataTable dtTestingCharge = new DataTable();
                System.Data.DataTable dtError = new DataTable();

                int gi_IsEditTime = 0;//This variable validate Shift entry

                #endregion                
                obj.isForBoxPacking = false;
                synoNor.Common.Models.ApplicationConfiguration applicationConfiguration = _commonService.GetAppConfiguration();
                synoNor.Common.Models.PageConfiguration pageConfiguration = _commonService.GetPageConfiguration((int)obj.EntityID);
                System.Data.DataTable dtitemconsume = await _productionDataProvider.GetConsumptionItemList(obj);

                #region fill dtblItems

                dtError.Columns.Add("ItemName");
                dtError.Columns.Add("ErrorMessage");

                dtTestingCharge.Columns.Add("MsConsuptionId");
                dtTestingCharge.Columns.Add("ItemName");
                dtTestingCharge.Columns.Add("Qty");
                dtTestingCharge.Columns.Add("PurchaseitemID");
                dtTestingCharge.Columns.Add("MSProcessPerformID");
                dtTestingCharge.Columns.Add("BatchDetails");
                dtTestingCharge.Columns.Add("TransQty");
                #endregion
                if (dtitemconsume != null && dtitemconsume.Rows.Count > 0)
                {

                    for (int j = 0; j < dtitemconsume.Rows.Count; j++)
                    {
                        // Issue quantity = entry quantity × item quantity per QtyPerCasting
                        // castings. For example, 10 × 3 / 2 = 15. A QtyPerCasting of 0 gives
                        // infinity or NaN.
                        double TotalIssueQty = obj.Qty * Convert.ToDouble(dtitemconsume.Rows[j]["Qty"]) / Convert.ToDouble(dtitemconsume.Rows[j]["QtyPerCasting"]);

                        obj.purchaseItemId = Guid.Parse(dtitemconsume.Rows[j]["PurchaseItemId"].ToString());
                        obj.PlantId = obj.PlantId;
                        obj.PageName = "MachineConsumption";
                        obj.PageType = "Melting";
                        obj.gi_IsEditTime = gi_IsEditTime;
                        DataTable dt = await _productionDataProvider.GetMSConsumptionBatchDet(obj);
                        #region Set editable properties for edit

                        // The quantity columns are unlocked so that the allocation below can write
                        // to them.
                        foreach (DataColumn col in dt.Columns)
                        {
                            if (col.ColumnName == "ConsumptionQty" || col.ColumnName == "TransactionQty")/*For Edit Form */
                            {
                                col.ReadOnly = false;
                            }
                        }

                        #endregion
                        if (dt == null || dt.Rows.Count == 0)
                        {
                            DataRow drError = dtError.NewRow();
                            drError["ItemName"] = dtitemconsume.Rows[j]["ItemName"].ToString();
                            drError["ErrorMessage"] = "Stock unavailable. Please check inventory.";
                            dtError.Rows.Add(drError);
                        }
                        else
                        {

                            // Rounded up, so that a fractional need still issues a whole unit.
                            TotalIssueQty = Math.Ceiling(TotalIssueQty);

                            #region Auto Select Batch and Qty

                            double Temp = TotalIssueQty;
                            if (applicationConfiguration.IsInwardBatchWise == true)
                            {
                                for (int i = 0; i < dt.Rows.Count; i++)
                                {
                                    // Batches with no stock are removed. i is stepped back so that
                                    // the row that moves into this index is checked too.
                                    if (Convert.ToDouble(dt.Rows[i]["BatchStock"]) == 0)
                                    {
                                        dt.Rows.RemoveAt(i);
                                        i = i - 1;
                                    }
                                }

                                bool IsCheck = false;
                                if (dt.Rows.Count > 0)
                                {
                                    decimal TotalBatchQty = Convert.ToDecimal(dt.Compute("SUM(ConsumptionQty)", string.Empty));
                                    if (IsCheck == false)
                                    {
                                        // Any quantities returned by the provider are reset to 0
                                        // before allocation.
                                        for (int i = 0; i < dt.Rows.Count; i++)
                                        {
                                            dt.Rows[i]["ConsumptionQty"] = 0;
                                            dt.Rows[i]["TransactionQty"] = 0;
                                        }
                                    }
                                }

                                double TempQty = 0;
                                if (IsCheck == false)
                                {
                                    // Batches are filled in order until the need is met. For
                                    // example, a need of 15 with stocks of 10 and 8 gives 10 from
                                    // the first batch and 5 from the second.
                                    for (int i = 0; i < dt.Rows.Count; i++)
                                    {
                                        if (dt.Rows[i]["BatchStock"].ToString() != "" && TotalIssueQty > 0)
                                        {
                                            TempQty = Temp;

                                            Temp = Temp - Convert.ToDouble(dt.Rows[i]["BatchStock"].ToString());
                                            if (Temp <= 0)
                                            {
                                                #region 1 - Manual Material Transfers, 2 - Automatic Material Transfers

                                                // With ItemInvMethod 2, no batch quantities are
                                                // filled in, so every batch stays at 0.
                                                if (pageConfiguration.ItemInvMethod == 2)
                                                    break;
                                                dt.Rows[i]["ConsumptionQty"] = TempQty.ToString();
                                                dt.Rows[i]["TransactionQty"] = TempQty.ToString();
                                                break;
                                                #endregion
                                            }

                                            #region 1 - Manual Material Transfers, 2 - Automatic Material Transfers

                                            if (pageConfiguration.ItemInvMethod != 2)
                                            {
                                                dt.Rows[i]["ConsumptionQty"] = dt.Rows[i]["BatchStock"].ToString();
                                                dt.Rows[i]["TransactionQty"] = dt.Rows[i]["BatchStock"].ToString();
                                            }
                                            #endregion
                                        }
                                    }
                                }
                            }
                            #endregion

                            #region fill master entry
                            {
                                DataRow drTestingCharge = dtTestingCharge.NewRow();
                                drTestingCharge["PurchaseitemID"] = dtitemconsume.Rows[j]["PurchaseItemId"].ToString();
                                drTestingCharge["ItemName"] = dtitemconsume.Rows[j]["ItemName"].ToString();
                                drTestingCharge["Qty"] = TotalIssueQty;
                                drTestingCharge["MsConsuptionId"] = "0";
                                drTestingCharge["MSProcessPerformID"] = Guid.Empty;
                                // Batch XML is attached only when inward is batch-wise.
                                if (applicationConfiguration.IsInwardBatchWise == true)
                                {
                                    using (StringWriter sw = new StringWriter())
                                    {
                                        dt.TableName = "BatchDetails";
                                        dt.WriteXml(sw);
                                        drTestingCharge["BatchDetails"] = sw.ToString();
                                    }
                                }

                                drTestingCharge["TransQty"] = TotalIssueQty;

                                dtTestingCharge.Rows.Add(drTestingCharge);
                            }
                            #endregion
                        }
                    }
                }
                #region Generate Source Data Set
                DataSet resultDs = new DataSet();

                resultDs.Tables.Add(dtError.Copy());
                resultDs.Tables.Add(dtTestingCharge.Copy());

                var response = resultDs.ConvertDataSetToDynamicList();
                return await Task.FromResult(response);
                #endregion
            }
            catch (Exception ex)
            {

                throw ex;
            }

        }

        public async Task<IEnumerable<dynamic>> GetConsumptionItemNameCode(DAL.Models.GetMachineShopEntry obj)
        {
            var dtError = await _productionDataProvider.GetConsumptionItemNameCode(obj);
            var response = dtError.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> GetheatNoFromHeatCode(synoNor.Common.Models.Request.HeatNoFromHeatCode obj)
        {
            var dtError = await _productionDataProvider.GetheatNoFromHeatCode(obj.entityId, obj.plantId, obj.ProcessID, obj.HeatCode);
            var response = dtError.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        public async Task<int> UpdateHeatDetails(DAL.Models.Request.GetUpdateMeltingEntryWeb obj)
        {
            System.Data.DataTable dt_Image = new System.Data.DataTable();
            System.Data.DataTable dtDeleteImage = new System.Data.DataTable();
            if (obj.ImagePathDetails != null && obj.ImagePathDetails.Count > 0)
            {
                dt_Image = ApplicationHelper.ToDataTable(obj.ImagePathDetails);
            }

            if (obj.ImageDeleteDetails != null && obj.ImageDeleteDetails.Count > 0)
            {
                dtDeleteImage = ApplicationHelper.ToDataTable(obj.ImageDeleteDetails);
            }
            return await _MeltingDataProvider.UpdateHeatDetails(obj, dt_Image, dtDeleteImage);
        }

        /// <summary>
        /// Updates an existing process perform row identified by ProcessPerformID, with the same
        /// date reformatting and time/consumption XML as the insert.
        /// </summary>
        public async Task<int> UpdateInhouseProcessPerform(InsertInhouseProcess insertInHouseProcess)
        {
            DateTime ProcessTransfer_Date = DateTime.ParseExact(insertInHouseProcess.ProcessTransfer_Date, "dd-MM-yyyy H:mm:ss", null);
            string ProcessTransferDate = ProcessTransfer_Date.ToString("MM-dd-yyyy HH:mm:ss");
            DateTime ProcessTransfer_End_Date = DateTime.ParseExact(insertInHouseProcess.ProcessTransfer_End_Date, "dd-MM-yyyy H:mm:ss", null);
            string ProcessTransferEndDate = ProcessTransfer_End_Date.ToString("MM-dd-yyyy HH:mm:ss");
            DateTime StartTime = DateTime.ParseExact(insertInHouseProcess.StartTime, "dd-MM-yyyy H:mm:ss", null);
            string startTime = StartTime.ToString("MM-dd-yyyy HH:mm:ss");
            DateTime EndTime = DateTime.ParseExact(insertInHouseProcess.EndTime, "dd-MM-yyyy H:mm:ss", null);
            string endTime = EndTime.ToString("MM-dd-yyyy HH:mm:ss");

            DAL.Models.InsertInhouseProcess objInsertInHouseProcess = new DAL.Models.InsertInhouseProcess();

            objInsertInHouseProcess.TransferQty = insertInHouseProcess.TransferQty;
            objInsertInHouseProcess.ProcessTransfer_Date = ProcessTransferDate;
            objInsertInHouseProcess.ProcessTransfer_End_Date = ProcessTransferEndDate;
            objInsertInHouseProcess.StartTime = startTime;
            objInsertInHouseProcess.EndTime = endTime;
            objInsertInHouseProcess.ContractorID = insertInHouseProcess.ContractorID;
            objInsertInHouseProcess.UserID = insertInHouseProcess.UserID;
            objInsertInHouseProcess.EntityID = insertInHouseProcess.EntityID;
            objInsertInHouseProcess.MachineId = insertInHouseProcess.MachineId;
            objInsertInHouseProcess.ShiftId = insertInHouseProcess.ShiftId;
            objInsertInHouseProcess.TargetQty = insertInHouseProcess.TargetQty;
            objInsertInHouseProcess.PlantId = insertInHouseProcess.PlantId;
            objInsertInHouseProcess.ProcessRemarks = insertInHouseProcess.ProcessRemarks;

            string xmlTime = "";
            if (insertInHouseProcess.lstTimeDetails != null)
            {
                DataTable Dt_Time = new DataTable();

                if (insertInHouseProcess.MenuId > 0)
                {
                    Dt_Time = ApplicationHelper.ToDataTable((insertInHouseProcess.lstTimeDetails));
                }
                using (StringWriter sw = new StringWriter())
                {
                    Dt_Time.TableName = "XMLMaintenance";
                    Dt_Time.WriteXml(sw);
                    xmlTime = sw.ToString();
                }
            }

            string XMLConsumption = "";
            if (insertInHouseProcess.ConsumptionDetails != null && insertInHouseProcess.ConsumptionDetails.Count > 0)
            {
                DataTable Dt_consumption = ApplicationHelper.ToDataTable(insertInHouseProcess.ConsumptionDetails);
                // As in the insert, at least one consumption row must have Qty > 0, or
                // CopyToDataTable throws.
                Dt_consumption = Dt_consumption.AsEnumerable().Where(h => h.Field<int>("Qty") > 0).CopyToDataTable();
                using (StringWriter sw = new StringWriter())
                {
                    Dt_consumption.TableName = "ConsumptionDetails";
                    Dt_consumption.WriteXml(sw);
                    XMLConsumption = sw.ToString().Replace("&lt;", "<").Replace("&gt;", ">");
                }
            }
            synoNor.Common.Models.ApplicationConfiguration appCon = _commonService.GetAppConfiguration();
            synoNor.Common.Models.PageConfiguration pageCon = _commonService.GetPageConfiguration((int)objInsertInHouseProcess.EntityID);
            return await _CastingDataProvider.updateInhouseProcessPerformAsync(objInsertInHouseProcess, xmlTime, XMLConsumption, appCon.IsConsumptionMethod, appCon.IsInwardBatchWise, insertInHouseProcess.ProcessPerformID).ConfigureAwait(false);
        }

        /// <summary>
        /// Returns three named tables for the edit form: casting details, item consumption and
        /// delay reasons.
        /// </summary>
        public async Task<IEnumerable<dynamic>> GetProcessPerformEditData(MachineShopRequestContext obj)
        {
            try
            {
                #region Get Process Perform
                DataSet ds = new DataSet();
                DataTable dtBatch = await _productionDataProvider.GetProcessPerformEditData(obj);
                dtBatch.TableName = "CastingDetails";

                DataTable dtConsumption = await _machineShopDataProvider.GetConsumption(obj.ProcessPerformID, 8, null, 0, 0);
                dtConsumption.TableName = "ItemConsumption";

                DataTable dtDelayReason = await _machineShopDataProvider.FetchProcessPerformData_Change_Time(obj.ProcessPerformID, 0, 0);
                dtDelayReason.TableName = "DelayReason";

                ds.Tables.Add(dtBatch);
                ds.Tables.Add(dtConsumption);
                ds.Tables.Add(dtDelayReason);
                var response = ds.ConvertDataSetToDynamicList();
                return await Task.FromResult(response);
                #endregion

            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Update of a machine-shop entry; the target is recalculated in the same way as on insert.
        /// </summary>
        public async Task<int> UpdateMachineShopEntry(Common.Models.Request.GetMachineShopEntry getMachineShopEntry)
        {
            synoNor.Common.Models.ApplicationConfiguration applicationConfiguration = _commonService.GetAppConfiguration();

            DateTime ProcessTransferDate = DateTime.ParseExact(getMachineShopEntry.ProcessTransfer_Date, "dd-MM-yyyy HH:mm:ss", CultureInfo.InvariantCulture);
            DateTime ProcessTransferEndDate = DateTime.ParseExact(getMachineShopEntry.ProcessTransfer_EndDate, "dd-MM-yyyy H:mm:ss", CultureInfo.InvariantCulture);
            DateTime ProcessTransferStartTime = DateTime.ParseExact(getMachineShopEntry.StartTime, "dd-MM-yyyy H:mm:ss", CultureInfo.InvariantCulture);
            DateTime ProcessTransferEndTime = DateTime.ParseExact(getMachineShopEntry.EndTime, "dd-MM-yyyy H:mm:ss", CultureInfo.InvariantCulture);
            DateTime ProcessTransferSetupStartTime = DateTime.ParseExact(getMachineShopEntry.SetupStartTime, "dd-MM-yyyy H:mm:ss", CultureInfo.InvariantCulture);
            DateTime ProcessTransferSetupEndTime = DateTime.ParseExact(getMachineShopEntry.SetupEndTime, "dd-MM-yyyy H:mm:ss", CultureInfo.InvariantCulture);
            DAL.Models.GetMachineShopEntry _getMachineShopEntry = new DAL.Models.GetMachineShopEntry();

            _getMachineShopEntry.MSProcessPerformID = getMachineShopEntry.MSProcessPerformID;
            _getMachineShopEntry.Transfer_Qty = getMachineShopEntry.Transfer_Qty;
            _getMachineShopEntry.ProcessTransfer_Date = ProcessTransferDate;
            _getMachineShopEntry.ProcessTransfer_EndDate = ProcessTransferEndDate;
            _getMachineShopEntry.StartTime = ProcessTransferStartTime;
            _getMachineShopEntry.EndTime = ProcessTransferEndTime;
            _getMachineShopEntry.ContractorID = getMachineShopEntry.ContractorID;
            _getMachineShopEntry.UserID = getMachineShopEntry.UserID;
            _getMachineShopEntry.EntityID = getMachineShopEntry.EntityID;
            _getMachineShopEntry.PlantId = getMachineShopEntry.PlantID;
            _getMachineShopEntry.SetupStartTime = ProcessTransferSetupStartTime;
            _getMachineShopEntry.SetupEndTime = ProcessTransferSetupEndTime;
            _getMachineShopEntry.IsSetupNotRequired = getMachineShopEntry.IsSetupNotRequired;
            _getMachineShopEntry.ShiftId = getMachineShopEntry.ShiftId;
            _getMachineShopEntry.Remarks = getMachineShopEntry.Remarks;

            string XMLConsumption = "";

            string XMLMaintenance = "";

            #region Create Consumption XML


            if (getMachineShopEntry.ConsumptionDetails != null && getMachineShopEntry.ConsumptionDetails.Count > 0)
            {
                DataTable Dt_consumption = ApplicationHelper.ToDataTable(getMachineShopEntry.ConsumptionDetails);
                Dt_consumption = Dt_consumption.AsEnumerable().Where(h => h.Field<int>("Qty") > 0).CopyToDataTable();
                using (StringWriter sw = new StringWriter())
                {
                    Dt_consumption.TableName = "ConsumptionDetails";
                    Dt_consumption.WriteXml(sw);
                    XMLConsumption = sw.ToString().Replace("&lt;", "<").Replace("&gt;", ">");
                }
            }
            #endregion
            #region Create Maintenance Time XML
            if (getMachineShopEntry.lstTimeDetails != null && getMachineShopEntry.lstTimeDetails.Count() > 0)
            {
                DataTable DtMaintenanceTime = ApplicationHelper.ToDataTable(getMachineShopEntry.lstTimeDetails);
                using (StringWriter sw = new StringWriter())
                {
                    DtMaintenanceTime.TableName = "XMLMaintenance";
                    DtMaintenanceTime.WriteXml(sw);
                    XMLMaintenance = sw.ToString();
                }
            }
            #endregion
            DataTable TimeDuration = _productionDataProvider.Fetch_TimeDuration(getMachineShopEntry.Casting_ID, getMachineShopEntry.Metal_ID, getMachineShopEntry.Process_ID, getMachineShopEntry.MachineId, getMachineShopEntry.ConvertToPartId);
            getMachineShopEntry.TargetQty = (long)(Convert.ToInt32(SetTimeDuration(TimeDuration, _getMachineShopEntry.ProcessTransfer_Date, _getMachineShopEntry.ProcessTransfer_EndDate, _getMachineShopEntry.StartTime, _getMachineShopEntry.EndTime, _getMachineShopEntry.SetupStartTime, _getMachineShopEntry.SetupEndTime, getMachineShopEntry.Transfer_Qty)));
            return await _machineShopDataProvider.UpdateMachineShopEntryAsync(_getMachineShopEntry, XMLConsumption, XMLMaintenance, applicationConfiguration.IsConsumptionMethod, applicationConfiguration.IsInwardBatchWise, applicationConfiguration.IsCastCodeEnable).ConfigureAwait(false);
        }

        public async Task<int> UpdateRefDoc(DAL.Models.Request.GetUpdateMeltingEntryWeb obj)
        {
            System.Data.DataTable dt_Image = new System.Data.DataTable();

            System.Data.DataTable dtDeleteImage = new System.Data.DataTable();
            if (obj.ImagePathDetails != null && obj.ImagePathDetails.Count > 0)
            {
                dt_Image = ApplicationHelper.ToDataTable(obj.ImagePathDetails);
            }

            if (obj.ImageDeleteDetails != null && obj.ImageDeleteDetails.Count > 0)
            {
                dtDeleteImage = ApplicationHelper.ToDataTable(obj.ImageDeleteDetails);
            }

            return await _MeltingDataProvider.UpdateRefDoc(obj, dt_Image, dtDeleteImage);
        }

        public async Task<int> HeatCompletionDetails(DAL.Models.Request.GetUpdateMeltingEntryWeb obj)
        {
            return await _MeltingDataProvider.HeatCompletionDetails(obj);
        }

        public async Task<int> InsertCorrectionDetails(DAL.Models.Request.GetUpdateMeltingEntryWeb obj)
        {
            System.Data.DataTable Dt_chargeEntry = new System.Data.DataTable();
            if (obj.chargeEntry != null)
            {
                var chargeEntries = obj.chargeEntry.ToList();
                var chargeEntryList = chargeEntries
                                  .Select(entry => new
                                  {
                                      batchid = entry.batchid,
                                      purchaseitemid = entry.purchaseitemid,
                                      metalid = entry.metalid,
                                      consumptionqty = entry.consumptionqty,
                                      chargeName = entry.chargeName,
                                      ExcludeInConsumption = entry.ExcludeInConsumption ? 1 : 0,
                                      BatchDetails = entry.BatchDetails,
                                      stockqty = entry.stockqty
                                  })
                                  .ToList();
                Dt_chargeEntry = ApplicationHelper.ToDataTable(chargeEntryList);
                Dt_chargeEntry.Columns.Remove("BatchDetails");
                Dt_chargeEntry.Columns.Add("BatchDetails", typeof(string));
                foreach (var chargeEntry in obj.chargeEntry)
                {
                    if (chargeEntry.BatchDetails != null && chargeEntry.BatchDetails.ItemWiseBatchWiseStock.row.ToList().Count > 0)
                    {
                        DataTable Dt_BatchEntry = new System.Data.DataTable("BatchDetails");
                        foreach (var prop in chargeEntry.BatchDetails.ItemWiseBatchWiseStock.row.First().GetType().GetProperties())
                        {
                            Dt_BatchEntry.Columns.Add(prop.Name, Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType);
                        }
                        foreach (var batchDetail in chargeEntry.BatchDetails.ItemWiseBatchWiseStock.row)
                        {
                            if (chargeEntry.consumptionqty > 0 || chargeEntry.stockqty != 0)
                            {

                                var newRow = Dt_BatchEntry.NewRow();
                                foreach (var prop in batchDetail.GetType().GetProperties())
                                {
                                    newRow[prop.Name] = prop.GetValue(batchDetail);
                                }
                                Dt_BatchEntry.Rows.Add(newRow);
                            }
                        }
                        using (StringWriter sw = new StringWriter())
                        {
                            Dt_BatchEntry.WriteXml(sw);
                            string XMLBatchEntry = sw.ToString();
                            Dt_chargeEntry.Rows[obj.chargeEntry.IndexOf(chargeEntry)]["BatchDetails"] = XMLBatchEntry;
                        }
                    }
                }
                Dt_chargeEntry.Columns["chargeName"].ColumnName = "Charge";
                Dt_chargeEntry.Columns["consumptionqty"].ColumnName = "chargingQnty";
            }
            synoNor.Common.Models.ApplicationConfiguration applicationConfiguration = _commonService.GetAppConfiguration();
            obj.ConsumptionMethod = applicationConfiguration.IsConsumptionMethod;
            obj.IsInwardBatchWise = applicationConfiguration.IsInwardBatchWise;
            return await _MeltingDataProvider.InsertCorrectionDetails(obj, Dt_chargeEntry);
        }

        /// <summary>
        /// Correction update: each charge row also carries its consumption id, stock difference and
        /// modification time.
        /// </summary>
        public async Task<int> UpdateCorrectionDetails(DAL.Models.Request.GetUpdateMeltingEntryWeb obj)
        {
            System.Data.DataTable Dt_chargeEntry = new System.Data.DataTable();
            if (obj.UPDATECHARGEENTRY != null)
            {
                var chargeEntries = obj.UPDATECHARGEENTRY.ToList();
                var chargeEntryList = chargeEntries
                                  .Select(entry => new
                                  {
                                      batchid = entry.batchid,
                                      purchaseitemid = entry.purchaseitemid,
                                      metalid = entry.metalid,
                                      consumptionqty = entry.consumptionqty,
                                      chargeName = entry.chargeName,
                                      ExcludeInConsumption = entry.ExcludeInConsumption ? 1 : 0,
                                      BatchDetails = entry.BatchDetails,
                                      stockqty = entry.stockqty,
                                      consumptionID = entry.consumptionID,
                                      stockqtydiff = entry.stockqtydiff,
                                      modifiedon = entry.modifiedon
                                  })
                                  .ToList();
                Dt_chargeEntry = ApplicationHelper.ToDataTable(chargeEntryList);
                Dt_chargeEntry.Columns.Remove("BatchDetails");
                Dt_chargeEntry.Columns.Add("BatchDetails", typeof(string));

                foreach (var chargeEntry in obj.UPDATECHARGEENTRY)
                {
                    if (chargeEntry.BatchDetails != null && chargeEntry.BatchDetails.ItemWiseBatchWiseStock.row.ToList().Count > 0)
                    {
                        DataTable Dt_BatchEntry = new System.Data.DataTable("BatchDetails");
                        foreach (var prop in chargeEntry.BatchDetails.ItemWiseBatchWiseStock.row.First().GetType().GetProperties())
                        {
                            Dt_BatchEntry.Columns.Add(prop.Name, Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType);
                        }
                        foreach (var batchDetail in chargeEntry.BatchDetails.ItemWiseBatchWiseStock.row)
                        {
                            if (chargeEntry.consumptionqty > 0 || chargeEntry.stockqty != 0)
                            {

                                var newRow = Dt_BatchEntry.NewRow();
                                foreach (var prop in batchDetail.GetType().GetProperties())
                                {
                                    newRow[prop.Name] = prop.GetValue(batchDetail);
                                }
                                Dt_BatchEntry.Rows.Add(newRow);
                            }
                        }
                        using (StringWriter sw = new StringWriter())
                        {
                            Dt_BatchEntry.WriteXml(sw);
                            string XMLBatchEntry = sw.ToString();
                            Dt_chargeEntry.Rows[obj.UPDATECHARGEENTRY.IndexOf(chargeEntry)]["BatchDetails"] = XMLBatchEntry;
                        }
                    }
                }
                Dt_chargeEntry.Columns["chargeName"].ColumnName = "Charge";
                Dt_chargeEntry.Columns["consumptionqty"].ColumnName = "chargingQnty";
            }
            synoNor.Common.Models.ApplicationConfiguration applicationConfiguration = _commonService.GetAppConfiguration();
            obj.ConsumptionMethod = applicationConfiguration.IsConsumptionMethod;
            obj.IsInwardBatchWise = applicationConfiguration.IsInwardBatchWise;
            return await _MeltingDataProvider.UpdateCorrectionDetails(obj, Dt_chargeEntry);
        }

        public async Task<int> CheckConsumption(DAL.Models.Request.GetUpdateMeltingEntryWeb obj)
        {
            return await _MeltingDataProvider.CheckConsumption(obj);
        }

        /// <summary>
        /// Sand-pouring insert; tapping, lining, RR, image and charge tables are passed as
        /// DataTables instead of XML strings.
        /// </summary>
        public async Task<int> InsertProductionSandPouringAsync(DAL.Models.Request.GetUpdateMeltingEntryWeb obj)
        {
            System.Data.DataTable dtTappingDetail = new System.Data.DataTable();
            System.Data.DataTable DTLiningDetails = new System.Data.DataTable();
            System.Data.DataTable Dt_RR = new System.Data.DataTable();
            System.Data.DataTable Dt_chargeEntry = new System.Data.DataTable();
            System.Data.DataTable dt_Image = new System.Data.DataTable();
            System.Data.DataTable dtDeleteImage = new System.Data.DataTable();

            if (obj.TappingDetails != null)
            {
                var tap = obj.TappingDetails.ToList();
                var dt_tab = ApplicationHelper.ToDataTable(tap);
                dtTappingDetail = dt_tab;
            }
            if (obj.LiningDetails != null)
            {
                var lin = obj.LiningDetails.ToList();
                var dt_lin = ApplicationHelper.ToDataTable(lin);
                DTLiningDetails = dt_lin;
            }

            #region "Set DataTable for RR Entry"
            if (obj.RREntry != null)
            {
                System.Data.DataTable dt_RR = ApplicationHelper.ToDataTable(obj.RREntry.ToList());
                Dt_RR = dt_RR;
            }
            if (obj.ImagePathDetails != null && obj.ImagePathDetails.Count > 0)
            {
                dt_Image = ApplicationHelper.ToDataTable(obj.ImagePathDetails);
            }
            #endregion

            #region Create ChargeEntry XML
            if (obj.chargeEntry != null)
            {
                var chargeEntries = obj.chargeEntry.ToList();
                var chargeEntryList = chargeEntries
                                  .Select(entry => new
                                  {
                                      batchid = entry.batchid,
                                      purchaseitemid = entry.purchaseitemid,
                                      metalid = entry.metalid,
                                      consumptionqty = entry.consumptionqty,
                                      chargeName = entry.chargeName,
                                      ExcludeInConsumption = entry.ExcludeInConsumption ? 1 : 0,
                                      BatchDetails = entry.BatchDetails,
                                      stockqty = entry.stockqty
                                  })
                                  .ToList();
                Dt_chargeEntry = ApplicationHelper.ToDataTable(chargeEntryList);
                Dt_chargeEntry.Columns.Remove("BatchDetails");
                Dt_chargeEntry.Columns.Add("BatchDetails", typeof(string));
                foreach (var chargeEntry in obj.chargeEntry)
                {
                    if (chargeEntry.BatchDetails != null && chargeEntry.BatchDetails.ItemWiseBatchWiseStock.row.ToList().Count > 0)
                    {
                        DataTable Dt_BatchEntry = new System.Data.DataTable("BatchDetails");
                        foreach (var prop in chargeEntry.BatchDetails.ItemWiseBatchWiseStock.row.First().GetType().GetProperties())
                        {
                            Dt_BatchEntry.Columns.Add(prop.Name, Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType);
                        }
                        foreach (var batchDetail in chargeEntry.BatchDetails.ItemWiseBatchWiseStock.row)
                        {
                            if (chargeEntry.consumptionqty > 0)
                            {

                                var newRow = Dt_BatchEntry.NewRow();
                                foreach (var prop in batchDetail.GetType().GetProperties())
                                {
                                    newRow[prop.Name] = prop.GetValue(batchDetail);
                                }
                                Dt_BatchEntry.Rows.Add(newRow);
                            }
                        }
                        using (StringWriter sw = new StringWriter())
                        {
                            Dt_BatchEntry.WriteXml(sw);
                            string XMLBatchEntry = sw.ToString();
                            Dt_chargeEntry.Rows[obj.chargeEntry.IndexOf(chargeEntry)]["BatchDetails"] = XMLBatchEntry;
                        }
                    }
                }
                Dt_chargeEntry.Columns["chargeName"].ColumnName = "Charge";
                Dt_chargeEntry.Columns["consumptionqty"].ColumnName = "chargingQnty";
            }
            #endregion
            return await _MeltingDataProvider.InsertProductionSandPouringAsync(obj, dt_Image, Dt_chargeEntry, Dt_RR, dtTappingDetail, DTLiningDetails);
        }
    }
}
