/*
 * Serves the order, delivery, dispatch, schedule and lookup reports of the reports service. Each
 * grid method passes request fields to a data provider and returns the resulting DataTable as a
 * list of row dictionaries or typed objects. Each export method runs the same query, then builds a
 * filter caption and a parameter dictionary and picks a page code. It passes these with the table
 * to GlobleFunctionsHelper.BuildReportContext, renders through ReportFactory and Viewer, and
 * returns the exported PDF path. All work runs synchronously, and every async method returns an
 * already completed task.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using AutoMapper;
using synoNor.Common;
using synoNor.Common.Helper;
using synoNor.Common.Models;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.Db;
using synoNor.Servicie.Interface;
using Newtonsoft.Json;
using Reports;
using ReportViewer;
using CommonUtilities;
using System.Net.Http;

namespace synoNor.Servicie.Concrete
{
    public partial class ReportsServiceAsync : ServiceBase, IReportsServiceAsync
    {
        /// <summary>
        /// Builds the delivery status PDF; the entityId argument drives the configuration lookups
        /// and the report context, while the query uses the entityId inside the request.
        /// </summary>
        public async Task<string> DeliveryStatusReportExport(GetDeliveryStatus getDeliveryStatus, long entityId)
        {
            // Both configuration objects are fetched here; the rest of the method reads neither of
            // them.
            ApplicationConfiguration applicationConfiguration = _commonService.GetAppConfiguration();
            // The long entityId is narrowed to int here and again at BuildReportContext, so the id
            // must fit in an int for both calls to agree with the caller's value.
            PageConfiguration pageConfiguration = _commonService.GetPageConfiguration((int)entityId);

            // Returns every row matching the request's casting, customer, order number, plant and
            // both date ranges; the same table feeds the report as DataSet1.
            DataTable dt = _OrderDataProvider.GetDeliveryStatus(
                        getDeliveryStatus.castingId,
                        getDeliveryStatus.customerId,
                        getDeliveryStatus.castingName,
                        getDeliveryStatus.customerOrderNumber,
                        getDeliveryStatus.dispatchDateFrom,
                        getDeliveryStatus.dispatchDateTo,
                        getDeliveryStatus.orderDateFrom,
                        getDeliveryStatus.orderDateTo,
                        getDeliveryStatus.entityId,
                        getDeliveryStatus.plantId);

            // The caption always opens with two lines, order dates then dispatch dates. Optional
            // filters follow on the third line, each with a trailing space.
            string Filter_Parameter = string.Empty;
            // The "dd MMM yyyy" pattern gives a two-digit day, the month abbreviation of the
            // current culture and a four-digit year; both ranges print even when the query ignores
            // them.
            Filter_Parameter += "Order Date From: " + getDeliveryStatus.orderDateFrom.ToString("dd MMM yyyy") + " To: " + getDeliveryStatus.orderDateTo.ToString("dd MMM yyyy") + Environment.NewLine;
            Filter_Parameter += "Dispatch Date From: " + getDeliveryStatus.dispatchDateFrom.ToString("dd MMM yyyy") + " To: " + getDeliveryStatus.dispatchDateTo.ToString("dd MMM yyyy") + Environment.NewLine;
            // The casting code is printed only when a casting id was chosen; the code itself is
            // not checked, so an empty code still yields the "Casting Code: " label.
            if (getDeliveryStatus.castingId != Guid.Empty)
                Filter_Parameter = Filter_Parameter + "Casting Code: " + getDeliveryStatus.castingCode + " ";
            if (!string.IsNullOrEmpty(getDeliveryStatus.castingName))
                Filter_Parameter = Filter_Parameter + "Casting Name: " + getDeliveryStatus.castingName + " ";
            // As with casting, the customer name is shown on the strength of the id alone.
            if (getDeliveryStatus.customerId != Guid.Empty)
                Filter_Parameter = Filter_Parameter + "Customer Name: " + getDeliveryStatus.customerName + " ";
            if (!string.IsNullOrEmpty(getDeliveryStatus.customerOrderNumber))
                Filter_Parameter = Filter_Parameter + "Order No: " + getDeliveryStatus.customerOrderNumber + " ";

            // The key names the data set inside the report definition the table is bound to.
            Dictionary<string, DataTable> dataSource = new Dictionary<string, DataTable>();
            dataSource.Add("DataSet1", dt);

            Dictionary<string, string> parameters = new Dictionary<string, string>();
            // The whole filter caption goes to the report as the single "Filters" parameter.
            parameters.Add("Filters", Filter_Parameter);

            // MapPath resolves the virtual folder against the hosted site, so this line relies on
            // running inside an ASP.NET host.
            string directoryPath = System.Web.Hosting.HostingEnvironment.MapPath("~/AttechmentPDF/");
            // A fresh folder has nothing to clean, so deletion runs only when the folder already
            // existed.
            if (!Directory.Exists(directoryPath))
            {
                Directory.CreateDirectory(directoryPath);
            }
            else
            {
                // Files older than an hour are removed from the shared folder; newer ones may
                // belong to an export that is still being read.
                string[] files = Directory.GetFiles(directoryPath);
                foreach (var file in files)
                {
                    // Both sides are local time; a file last written 61 minutes ago is deleted,
                    // and one written 59 minutes ago is kept.
                    if (File.GetLastWriteTime(file) < DateTime.Now.AddHours(-1))
                        File.Delete(file);
                }
            }

            // The request's CreatedBy value is passed to the report context as the user name.
            string userName = getDeliveryStatus.CreatedBy;
            string reportPath = ApplicationPathHelper.GetReportPath();
            // Page code "DS" selects the delivery status layout; output goes into the cleaned
            // folder as PDF.
            ReportContext reportContext = GlobleFunctionsHelper.BuildReportContext(dataSource, parameters, (int)entityId, userName, true, "DS", true, reportPath, directoryPath, false, true, ExportFormat.PDF);
            Report report = ReportFactory.GetReport(reportContext, _DataProviderFactory);
            Viewer reportViewer = new Viewer(report);
            // Export renders the report and returns the path of the written file, which becomes
            // this method's result.
            string exportPath = reportViewer.Export();
            // Task.FromResult wraps a value that already exists, so the await adds no waiting.
            return await Task.FromResult(exportPath);
        }

        /// <summary>
        /// Grid data for the order status screen; the same provider call is repeated by
        /// OrderStatusReportExport, so the screen and the PDF show the same rows.
        /// </summary>
        public async Task<IEnumerable<Dictionary<string, object>>> OrderStatusReport(GetOrderStatus getOrderStatus)
        {
            // Twenty-one request fields are passed by position, so their order must match the
            // provider's parameter list.
            DataTable dt = _OrderDataProvider.GetOrderStatusReport(
                 getOrderStatus.customerOrderNo,
                 getOrderStatus.castingName,
                 getOrderStatus.castingId,
                 getOrderStatus.customerId,
                 getOrderStatus.moldLineId,
                 getOrderStatus.priority,
                 getOrderStatus.sandTypeId,
                 getOrderStatus.core,
                 getOrderStatus.seriesId,
                 getOrderStatus.entityId,
                 getOrderStatus.plantId,
                 getOrderStatus.isDelivered,
                 getOrderStatus.pageType,
                 getOrderStatus.fromDate,
                 getOrderStatus.toDate, getOrderStatus.metalType
                   , getOrderStatus.metalId,
                   getOrderStatus.OStatus,
                   getOrderStatus.portCode,
                   getOrderStatus.OrderApprovalRequire,
                   getOrderStatus.CustomerGroupId);

            // Each DataRow becomes one dictionary keyed by column name, so columns added to the
            // query reach the caller with no model change.
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Same arguments as OrderStatusReport, but it reads the stock variant of the query.
        /// </summary>
        public async Task<IEnumerable<Dictionary<string, object>>> OrderStatusReportStock(GetOrderStatus getOrderStatus)
        {
            // The argument order matches the non-stock call, so both queries take the same filter
            // set.
            DataTable dt = _OrderDataProvider.GetOrderStatusReportStock(
                 getOrderStatus.customerOrderNo,
                 getOrderStatus.castingName,
                 getOrderStatus.castingId,
                 getOrderStatus.customerId,
                 getOrderStatus.moldLineId,
                 getOrderStatus.priority,
                 getOrderStatus.sandTypeId,
                 getOrderStatus.core,
                 getOrderStatus.seriesId,
                 getOrderStatus.entityId,
                 getOrderStatus.plantId,
                 getOrderStatus.isDelivered,
                 getOrderStatus.pageType,
                 getOrderStatus.fromDate,
                 getOrderStatus.toDate,
                 getOrderStatus.metalType,
                   getOrderStatus.metalId,
                   getOrderStatus.OStatus,
                   getOrderStatus.portCode,
                   getOrderStatus.OrderApprovalRequire,
                   getOrderStatus.CustomerGroupId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }



        /// <summary>
        /// Builds the order status PDF, choosing one of several layouts from the page type and the
        /// summary checkboxes.
        /// </summary>
        public async Task<string> OrderStatusReportExport(GetOrderStatus getOrderStatus)
        {
            // Same query and arguments as OrderStatusReport.
            DataTable dtGrid = _OrderDataProvider.GetOrderStatusReport(
                 getOrderStatus.customerOrderNo,
                 getOrderStatus.castingName,
                 getOrderStatus.castingId,
                 getOrderStatus.customerId,
                 getOrderStatus.moldLineId,
                 getOrderStatus.priority,
                 getOrderStatus.sandTypeId,
                 getOrderStatus.core,
                 getOrderStatus.seriesId,
                 getOrderStatus.entityId,
                 getOrderStatus.plantId,
                 getOrderStatus.isDelivered,
                 getOrderStatus.pageType,
                 getOrderStatus.fromDate,
                 getOrderStatus.toDate, getOrderStatus.metalType, getOrderStatus.metalId,
                   getOrderStatus.OStatus,
                   getOrderStatus.portCode,
                   getOrderStatus.OrderApprovalRequire,
                   getOrderStatus.CustomerGroupId);

            // Each chosen filter adds a segment that starts with a space, so a request with a
            // customer and an order number gives " Customer Name: X OrderNo : Y".
            string filters = string.Empty;
            if (getOrderStatus.customerId != Guid.Empty)
                filters = filters += " Customer Name: " + getOrderStatus.CustomerName;
            if (!string.IsNullOrEmpty(getOrderStatus.customerOrderNo))
                filters = filters += " OrderNo : " + getOrderStatus.customerOrderNo;
            if (getOrderStatus.castingId != Guid.Empty)
                filters = filters += " Item Code: " + getOrderStatus.ItemCode;
            if (!string.IsNullOrEmpty(getOrderStatus.ItemName))
                filters = filters += " Item Name : " + getOrderStatus.ItemName;
            // Presence is tested on metalType, but the text printed is MetalGroup.
            if (!string.IsNullOrEmpty(getOrderStatus.metalType))
                filters = filters += " Metal Group : " + getOrderStatus.MetalGroup;
            // Priority counts as chosen for any value above -1, so 0 is a real priority and -1
            // means none.
            if (getOrderStatus.priority > -1)
                filters = filters += " Priority : " + getOrderStatus.PriorityName;
            // Sand type and series use 0 for none; mold line and customer group use Guid.Empty.
            if (getOrderStatus.sandTypeId != 0)
                filters = filters += " Sand Type : " + getOrderStatus.SandTypeName;
            if (getOrderStatus.moldLineId != Guid.Empty)
                filters = filters += " Mold Line : " + getOrderStatus.MoldLineName;
            if (getOrderStatus.seriesId != 0)
                filters = filters += " Series Type : " + getOrderStatus.SeriesName;
            if (getOrderStatus.metalId != 0)
                filters = filters += " Metal Grade : " + getOrderStatus.MetalGrade;
            if (!string.IsNullOrEmpty(getOrderStatus.OStatus))
                filters = filters += " Order Status : " + getOrderStatus.OStatus;
            if (!string.IsNullOrEmpty(getOrderStatus.portCode))
                filters = filters += " Port Code : " + getOrderStatus.portCode;
            if (getOrderStatus.CustomerGroupId != Guid.Empty)
                filters = filters += " Customer Group : " + getOrderStatus.CustomerGroupName;

            // The core code is turned into text and written back onto the request object: 0 gives
            // "With Core", 1 gives "Without Core", any other value gives an empty string and no
            // caption segment.
            switch (getOrderStatus.core)
            {
                case 0:
                    getOrderStatus.coreType = "With Core";
                    break;
                case 1:
                    getOrderStatus.coreType = "Without Core";
                    break;
                default:
                    getOrderStatus.coreType = "";
                    break;
            }

            // Only the two known core codes reach the caption, since the default branch leaves
            // coreType empty.
            if (!string.IsNullOrEmpty(getOrderStatus.coreType))
            {
                filters = filters += " Core Type : " + getOrderStatus.coreType;
            }
            // The grid table is bound under the same data set name as in the delivery export.
            Dictionary<string, DataTable> dataSource = new Dictionary<string, DataTable>();
            dataSource.Add("DataSet1", dtGrid);

            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("Filters", filters);
            // Booleans and the priority number go to the report as strings, for example "True" or
            // "-1".
            parameters.Add("FlagForCus", getOrderStatus.FlagForCustomerGroup.ToString());
            parameters.Add("Priority", getOrderStatus.priority.ToString());
            parameters.Add("Pagetype", getOrderStatus.pageType);
            // This parameter is fixed to the literal text "OtherName" on every call.
            parameters.Add("OtherName", "OtherName");
            // This first choice is replaced in every case by the if/else chain below, which sets
            // pageCode on each of its branches.
            string pageCode = "POR";
            if (getOrderStatus.pageType == "OrderStatus")
            {
                pageCode = "ORS";
            }
            else if (getOrderStatus.pageType == "JOBIN")
                pageCode = "JOPOR2";

            // Both customer-group boxes must be ticked; with only one of them ticked, control
            // falls through to the item-wise test.
            if (getOrderStatus.chkCustomerGroupWise && getOrderStatus.chkCusSummary)
            {
                // Customer-group summary: "OrderStatus" gives ORSCWS, "JOBIN" gives JOPOR, and any
                // other page type keeps POERCWS.
                pageCode = "POERCWS";
                if (getOrderStatus.pageType == "OrderStatus")
                    pageCode = "ORSCWS";
                else if (getOrderStatus.pageType == "JOBIN")
                    pageCode = "JOPOR";
            }
            else if (getOrderStatus.chkItemWiseSummary)
            {
                // Item-wise summary: "OrderStatus" gives ORSIWS, "JOBIN" gives JOPOR1, and any
                // other page type keeps POERIWS.
                pageCode = "POERIWS";
                if (getOrderStatus.pageType == "OrderStatus")
                    pageCode = "ORSIWS";
                else if (getOrderStatus.pageType == "JOBIN")
                    pageCode = "JOPOR1";
            }
            else
            {
                // Detail layout: "OrderStatus" gives ORS, "JOBIN" gives JOPOR2, and any other page
                // type keeps POR.
                pageCode = "POR";
                if (getOrderStatus.pageType == "OrderStatus")
                    pageCode = "ORS";
                else if (getOrderStatus.pageType == "JOBIN")
                    pageCode = "JOPOR2";

                // Only the detail layout gets a Status parameter, and a null status is sent as an
                // empty string.
                parameters.Add("Status", getOrderStatus.status ?? "");
            }
            // The folder is under the application base directory, not the hosted
            // "~/AttechmentPDF/" path of the other exports, and no old files are deleted from it.
            string directoryPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"AttachmentPDF");
            if (!Directory.Exists(directoryPath))
                Directory.CreateDirectory(directoryPath);

            // The entity id comes from the request, with no int cast here, unlike the delivery and
            // schedule exports.
            ReportContext reportContext = GlobleFunctionsHelper.BuildReportContext(dataSource, parameters, getOrderStatus.entityId, getOrderStatus.CreatedBy, true, pageCode, false, ApplicationPathHelper.GetReportPath(), directoryPath, false, true, ExportFormat.PDF);
            Report report = ReportFactory.GetReport(reportContext, _DataProviderFactory);
            Viewer reportViewer = new Viewer(report);
            string exportPath = reportViewer.Export();
            return await Task.FromResult(exportPath);

        }

        /// <summary>
        /// Grid data for ready-for-dispatch; ReadyForDispatchExport repeats the same call for its
        /// PDF.
        /// </summary>
        public async Task<IEnumerable<Dictionary<string, object>>> GetReadyForDispatchReport(GetReadyForDispatch getReadyForDispatch)
        {
            DataTable dt = _OrderDataProvider.GetReadyForDispatchReport(getReadyForDispatch.castingId, getReadyForDispatch.customerId, getReadyForDispatch.entityId, getReadyForDispatch.plantId, getReadyForDispatch.userId, getReadyForDispatch.printCustomerCode);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Returns the plant rows tied to the user, entity and plant; ReadyForDispatchExport uses
        /// it only to test whether any rows exist.
        /// </summary>
        public async Task<IEnumerable<object>> GetUserWisePlants(GetUserDetail obj)
        {
            DataTable dt = _PlantDataProvider.GetUserWisePlants(obj.UserId, obj.EntityId, obj.PlantId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<string> ReadyForDispatchExport(GetReadyForDispatch getReadyForDispatch)
        {
            // Same query and arguments as GetReadyForDispatchReport.
            DataTable dtGrid = _OrderDataProvider.GetReadyForDispatchReport(getReadyForDispatch.castingId, getReadyForDispatch.customerId, getReadyForDispatch.entityId, getReadyForDispatch.plantId, getReadyForDispatch.userId, getReadyForDispatch.printCustomerCode);
            string Filters = string.Empty;
            // Each segment needs both the id and its display text, so a chosen casting with an
            // empty name adds nothing.
            if (getReadyForDispatch.castingId != Guid.Empty && !string.IsNullOrEmpty(getReadyForDispatch.castingName))
                Filters = Filters + " Casting Name: " + getReadyForDispatch.castingName;
            if (getReadyForDispatch.castingId != Guid.Empty && !string.IsNullOrEmpty(getReadyForDispatch.castingCode))
                Filters = Filters + " Casting Code: " + getReadyForDispatch.castingCode;
            if (getReadyForDispatch.customerId != Guid.Empty && !string.IsNullOrEmpty(getReadyForDispatch.customerName))
                Filters = Filters + " Customer Name: " + getReadyForDispatch.customerName;

            // Copies the user, entity and plant from the request into the shape GetUserWisePlants
            // expects.
            GetUserDetail getUserDetail = new GetUserDetail
            {
                UserId = getReadyForDispatch.userId,
                EntityId = getReadyForDispatch.entityId,
                PlantId = getReadyForDispatch.plantId
            };

            // The awaited call has already finished when it returns, because GetUserWisePlants
            // completes synchronously.
            IEnumerable<object> userPlants = await GetUserWisePlants(getUserDetail);
            // Plants are shown when at least one row comes back; a null or empty result gives
            // "False".
            bool PlantVisibility = userPlants != null && userPlants.Any();

            Dictionary<string, DataTable> dataSources = new Dictionary<string, DataTable>();
            // The table is bound under this named data set instead of DataSet1.
            dataSources.Add("ItemwiseOrdervsDispatchReport", dtGrid);
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("Filters", Filters);
            parameters.Add("PlantVisibility", PlantVisibility.ToString());

            // This uses the same folder and clear-all step as the delivery status
            // export, so either export removes the other's earlier output.
            string directoryPath = System.Web.Hosting.HostingEnvironment.MapPath("~/AttechmentPDF/");
            if (!Directory.Exists(directoryPath))
            {
                Directory.CreateDirectory(directoryPath);
            }
            else
            {
                // The same one-hour rule applies: only files last written more than an hour ago
                // are deleted.
                string[] files = Directory.GetFiles(directoryPath);
                foreach (var file in files)
                {
                    if (File.GetLastWriteTime(file) < DateTime.Now.AddHours(-1))
                        File.Delete(file);
                }
            }

            string userName = getReadyForDispatch.CreatedBy;
            string reportPath = ApplicationPathHelper.GetReportPath();
            // Page code "RFDR" selects the ready-for-dispatch layout.
            ReportContext reportContext = GlobleFunctionsHelper.BuildReportContext(dataSources, parameters, getReadyForDispatch.entityId, userName, true, "RFDR", false, reportPath, directoryPath, false, true, ExportFormat.PDF);
            Report report = ReportFactory.GetReport(reportContext, _DataProviderFactory);
            Viewer reportViewer = new Viewer(report);
            string exportPath = reportViewer.Export();
            return await Task.FromResult(exportPath);
        }

        /// <summary>
        /// The dates are cut to midnight with .Date, so any time of day in the request does not
        /// narrow the range.
        /// </summary>
        public async Task<IEnumerable<Dictionary<string, object>>> ScheduledDeliveryReports(GetScheduleReportStatus getScheduleReportStatus)
        {
            DataTable dt = _OrderDataProvider.GetScheduleDeliveries(
                                        getScheduleReportStatus.entityId,
                                        getScheduleReportStatus.plantId,
                                        getScheduleReportStatus.orderOrSchedule,
                                        getScheduleReportStatus.customerId,
                                        getScheduleReportStatus.castingId,
                                        getScheduleReportStatus.castingName,
                                        getScheduleReportStatus.isPending,
                                        getScheduleReportStatus.customerOrderID,
                                        getScheduleReportStatus.deliveryDateFrom.Date,
                                        getScheduleReportStatus.deliveryDateTo.Date,
                                        getScheduleReportStatus.OrderApprovalRequire,
                                        getScheduleReportStatus.CustomerGroupId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Builds the scheduled delivery PDF; as in the delivery export, the query uses the
        /// request's entity id, while the report context uses the entityId argument cast to int.
        /// </summary>
        public async Task<string> ScheduledDeliveryExport(GetScheduleReportStatus getScheduleReportStatus, long entityId)
        {
            // Same query and date handling as ScheduledDeliveryReports.
            DataTable dtGrid = _OrderDataProvider.GetScheduleDeliveries(
                getScheduleReportStatus.entityId,
                getScheduleReportStatus.plantId,
                getScheduleReportStatus.orderOrSchedule,
                getScheduleReportStatus.customerId,
                getScheduleReportStatus.castingId,
                getScheduleReportStatus.castingName,
                getScheduleReportStatus.isPending,
                getScheduleReportStatus.customerOrderID,
                getScheduleReportStatus.deliveryDateFrom.Date,
                getScheduleReportStatus.deliveryDateTo.Date,
                getScheduleReportStatus.OrderApprovalRequire,
                getScheduleReportStatus.CustomerGroupId);
            string filters = string.Empty;
            // With grade-wise ticked, the caption opens with " Grade Wise Current Stock" before
            // the date line.
            if (getScheduleReportStatus.chkGradewise)
                filters += " Grade Wise Current Stock";
            // Dispatch dates always print and end the first line, so the optional filters below
            // start on a new line.
            filters += " Dispatch From: " + getScheduleReportStatus.deliveryDateFrom.ToString("dd MMM yyyy") + " To: " + getScheduleReportStatus.deliveryDateTo.ToString("dd MMM yyyy") + Environment.NewLine;
            if (getScheduleReportStatus.customerId != Guid.Empty && !string.IsNullOrEmpty(getScheduleReportStatus.customerName))
                filters = filters + " Customer Name: " + getScheduleReportStatus.customerName;
            // Casting code and name print together, but only the code is checked; an empty name
            // still prints its label.
            if (getScheduleReportStatus.castingId != Guid.Empty && !string.IsNullOrEmpty(getScheduleReportStatus.castingCode))
                filters = filters + " Casting Code: " + getScheduleReportStatus.castingCode + " Casting Name: " + getScheduleReportStatus.castingName;
            if (getScheduleReportStatus.customerOrderID != Guid.Empty && !string.IsNullOrEmpty(getScheduleReportStatus.customerOrderNo))
                filters = filters + " Customer Order No: " + getScheduleReportStatus.customerOrderNo;
            if (getScheduleReportStatus.CustomerGroupId != Guid.Empty && !string.IsNullOrEmpty(getScheduleReportStatus.CustomerGroupName))
                filters = filters + " Customer Group: " + getScheduleReportStatus.CustomerGroupName;
            // The pending/all note appears only for that report mode; in the other mode isPending
            // is still sent through IsPendingOrAll.
            if (getScheduleReportStatus.IsScheduleDelOrOrderSchedule)
                filters += getScheduleReportStatus.isPending ? " Pending Records" : " All Records";


            Dictionary<string, DataTable> dataSources = new Dictionary<string, DataTable>();
            dataSources.Add("DataSet1", dtGrid);
            Dictionary<string, string> parameters = new Dictionary<string, string>
            {
                { "Filters", filters },
                { "IsScheduleDelOrOrderSchedule", getScheduleReportStatus.IsScheduleDelOrOrderSchedule.ToString() },
                { "IsPendingOrAll", getScheduleReportStatus.isPending.ToString() },
                { "Gradewise", getScheduleReportStatus.chkGradewise ? "Gradewise Current Stock" : " " },
                { "IsCustomerWiseOrOrderWise", getScheduleReportStatus.chkCustomerWise.ToString() }
            };

            // Either the customer-wise or the order-date-wise box switches the layout from SD to
            // COSR; with neither, SD stays.
            string pageCode = "SD";
            if (getScheduleReportStatus.chkCustomerWise || getScheduleReportStatus.chkOrderDateWise)
                pageCode = "COSR";

            string directoryPath = System.Web.Hosting.HostingEnvironment.MapPath("~/AttechmentPDF/");

            // Uses the same hosted folder and one-hour cleanup as the delivery and
            // ready-for-dispatch exports.
            if (!Directory.Exists(directoryPath))
            {
                Directory.CreateDirectory(directoryPath);
            }
            else
            {
                string[] files = Directory.GetFiles(directoryPath);
                foreach (var file in files)
                {
                    if (File.GetLastWriteTime(file) < DateTime.Now.AddHours(-1))
                        File.Delete(file);
                }
            }

            string reportPath = ApplicationPathHelper.GetReportPath();
            // This call spells out the longer optional argument list with null and false values.
            ReportContext reportContext = GlobleFunctionsHelper.BuildReportContext(dataSources, parameters, (int)entityId, getScheduleReportStatus.CreatedBy, true, pageCode, false, reportPath, directoryPath, false, true, ExportFormat.PDF, false, null, null, false, false, null, null, null, null, false, false);
            Report report = ReportFactory.GetReport(reportContext, _DataProviderFactory);
            Viewer reportViewer = new Viewer(report);
            string exportPath = reportViewer.Export();
            return await Task.FromResult(exportPath);
        }

        /// <summary>
        /// The table is mapped straight onto ResponseSeriesTypes through the ToList extension.
        /// </summary>
        public async Task<IEnumerable<ResponseSeriesTypes>> GetSeriesType(string PlantId, int SeriesType, string PageName, bool IsBlock)
        {
            DataTable dt = _OrderDataProvider.GetSeriesType(PlantId, SeriesType, PageName, IsBlock);
            var response = dt.ToList<ResponseSeriesTypes>();
            return await Task.FromResult(response);
        }

        /// <summary>
        /// The same mapping pattern as GetSeriesType, this time onto SetMetalType.
        /// </summary>
        public async Task<IEnumerable<SetMetalType>> GetMetalType(int entityId, int assemblyNotFetch)
        {
            DataTable dt = _OrderDataProvider.GetMetalType(entityId, assemblyNotFetch);
            var response = dt.ToList<SetMetalType>();
            return await Task.FromResult(response);
        }


        public async Task<IEnumerable<SetMetalMaster>> GetMetalGrade(GetMetalGrade getMetalDetails)
        {
            try
            {
                // Only the entity id comes from the request; the other provider arguments are
                // fixed at 0 and null.
                DataTable dt = _OrderDataProvider.GetMetalGrade(getMetalDetails.entityId, 0, 0, null, 0);
                var response = new List<SetMetalMaster>();
                foreach (DataRow row in dt.Rows)
                {
                    SetMetalMaster metalmaster = new SetMetalMaster();
                    // Convert.ToInt32 throws on a DBNull value, so a null MetalId or IsDeleted
                    // fails the whole call.
                    metalmaster.MetalId = Convert.ToInt32(row["MetalId"]);
                    // Convert.ToString turns a DBNull value into an empty string, so null names
                    // and types do not throw.
                    metalmaster.MetalName = Convert.ToString(row["MetalName"]);
                    metalmaster.IsDeleted = Convert.ToInt32(row["IsDeleted"]);
                    metalmaster.MetalType = Convert.ToString(row["MetalType"]);
                    response.Add(metalmaster);
                }
                return await Task.FromResult(response);
            }
            catch (Exception)
            {
                // A bare throw rethrows the same exception with its original stack trace.
                throw;
            }
        }

        /// <summary>
        /// Unlike ScheduledDeliveryReports, this passes the delivery dates as given, time of day
        /// included.
        /// </summary>
        public async Task<IEnumerable<Dictionary<string, object>>> CustomerOrderScheduleReport(GetScheduleReportStatus getScheduleReportStatus)
        {
            DataTable dt = _OrderDataProvider.GetScheduleDeliveries(
                                            getScheduleReportStatus.entityId,
                                            getScheduleReportStatus.plantId,
                                            getScheduleReportStatus.orderOrSchedule,
                                            getScheduleReportStatus.customerId,
                                            getScheduleReportStatus.castingId,
                                            getScheduleReportStatus.castingName,
                                            getScheduleReportStatus.isPending,
                                            getScheduleReportStatus.customerOrderID,
                                            getScheduleReportStatus.deliveryDateFrom,
                                            getScheduleReportStatus.deliveryDateTo,
                                            getScheduleReportStatus.OrderApprovalRequire,
                                            getScheduleReportStatus.CustomerGroupId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<Dictionary<string, object>>> SetRateHistoryReportData(GetSetRateHistoryData getSetRateHistoryData)
        {
            // Set rate history rows are filtered by set id, customer, set name, entity and plant.
            DataTable dt = _customerDataProvider.GetSetRateHistoryReportData(getSetRateHistoryData.SetId, getSetRateHistoryData.customerId, getSetRateHistoryData.SetName, getSetRateHistoryData.EntityId, getSetRateHistoryData.PlantId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<Dictionary<string, object>>> SetRateHistorySubReportData(GetSetRateHistoryData getSetRateHistoryData)
        {
            // The sub-report query is keyed by set id and customer only.
            DataTable dt = _customerDataProvider.GetSetRateHistorySubReportdata(getSetRateHistoryData.SetId, getSetRateHistoryData.customerId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<GetSetName>> GetSetName(GetSetRate getSetRateHistoryData)
        {
            // Set names are looked up by customer and entity.
            DataTable dt = _customerDataProvider.GetSetName(getSetRateHistoryData.customerId, getSetRateHistoryData.EntityId);
            var response = dt.ToList<GetSetName>();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<SetOrderNo>> GetOrderNo(GetOrderNo getOrderNo)
        {
            // Order numbers are filtered by page name, entity, plant, the typed order number and
            // the approval flag.
            DataTable dt = _customerDataProvider.GetOrderNo(getOrderNo.pageName, getOrderNo.entityId, getOrderNo.plantId, getOrderNo.orderNo, getOrderNo.OrderApprovalRequire);
            var response = dt.ToList<SetOrderNo>();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<SetSandType>> GetSandType(GetSandType getSandType)
        {
            // The id arguments are fixed at 0 and Guid.Empty, so the query is limited only by the
            // entity id from the request.
            DataTable dt = _sandTypeDataProvider.GetSandType(getSandType.entityId, 0, Guid.Empty);
            var response = new List<SetSandType>();
            foreach (DataRow row in dt.Rows)
            {
                SetSandType setSandType = new SetSandType();
                // As in GetMetalGrade, a DBNull id throws, while a DBNull SandType becomes an
                // empty string.
                setSandType.SandTypeId = Convert.ToInt32(row["SandTypeId"]);
                setSandType.SandType = Convert.ToString(row["SandType"]);
                response.Add(setSandType);
            }
            return await Task.FromResult(response);
        }
    }
}
