/*
 * Each method takes one request object, passes its fields in order to a data provider held by this
 * class, and reshapes the returned DataTable or DataSet into the return type. A DataTable becomes
 * either a dictionary list through GlobleFunctionsHelper or a typed list through the ToList
 * extension; a DataSet becomes an object list. Two methods map rows to typed objects by hand,
 * column by column. GetStockTransactionReport is the only method that changes data: it recomputes
 * running balances across rows and stamps opening and closing stock labels onto every row. All
 * provider calls are synchronous, so each Task is already complete when it is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Linq;
using DAL;
using System.Data.SqlClient;
using System.Data;
using AutoMapper;
using Newtonsoft.Json;
using synoNor.Common.Models;
using synoNor.Common.Helper;
using synoNor.Servicie.Interface;
using synoNor.Common.Models.Response;
using synoNor.Common.Models.Request;
using synoNor.Repository;
using synoNor.Repository.Interface;
using CommonUtilities;

namespace synoNor.Servicie.Concrete
{
    public partial class ReportsServiceAsync : ServiceBase, IReportsServiceAsync
    {
        public async Task<IEnumerable<Dictionary<string, object>>> GetExcessStockReport(ExcessStockReport excessStockReport)
        {

            // Arguments are positional and must follow the provider's parameter order exactly. Two
            // nulls, three falses and the trailing 0 are fixed values that this report always
            // sends, whatever the request holds.
            DataTable dt = _ProductionDataProvider.GetPendingProduction(excessStockReport.isOrderWise, excessStockReport.orderWisePouring, excessStockReport.dieId, excessStockReport.castingId,
            excessStockReport.metalId, excessStockReport.metalType, excessStockReport.orderNo, excessStockReport.castingName, excessStockReport.customerId, excessStockReport.patternId, excessStockReport.moldlineId,
            excessStockReport.customerOrderId, excessStockReport.priority, excessStockReport.sandTypeId, excessStockReport.core, excessStockReport.availPattern, excessStockReport.active, excessStockReport.includeSaftyStock,
            excessStockReport.entityId, excessStockReport.plantId, null, null, excessStockReport.IsExcessReport, excessStockReport.ShowAll, excessStockReport.excludeScheduleOrder, excessStockReport.isCustomerWiseGrouping, excessStockReport.excludePendingQty, false, false, false, 0);

            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            // Task.FromResult wraps a value that is already computed, so the await finishes at
            // once. The blocking database call above runs on the caller's thread, and the method
            // gains no real asynchrony.
            return await Task.FromResult(response);

        }

        public async Task<IEnumerable<SetStockTransferBreakUp>> GetStockTransferBreakUp(GetStockTransferBreakUp getStockTransferBreakUp)
        {

            List<SetStockTransferBreakUp> response = new List<SetStockTransferBreakUp>();
            // The customer id and the date range are the only filters this breakdown takes from
            // the request.
            DataTable dt = _castingStockDataProvider.GetStockTransferBreakUp(getStockTransferBreakUp.customerId, getStockTransferBreakUp.startDate, getStockTransferBreakUp.endDate);
            foreach (DataRow row in dt.Rows)
            {
                SetStockTransferBreakUp stockTransferBreakUp = new SetStockTransferBreakUp();
                // A DBNull cell turns into an empty string through ToString, so the three text
                // fields come out as "" rather than null when the column holds no value.
                stockTransferBreakUp.CastingCode = Convert.ToString(row["CastingCode"].ToString());
                stockTransferBreakUp.CastingName = Convert.ToString(row["CastingName"].ToString());
                stockTransferBreakUp.ProcessDate = Convert.ToString(row["ProcessDate"].ToString());
                // Convert.ToDecimal parses the cell's text under the current culture and throws
                // FormatException on an empty string. A single null TransferKg or TransferQty cell
                // therefore fails the whole call rather than skipping that row.
                stockTransferBreakUp.TransferKg = Convert.ToDecimal(row["TransferKg"].ToString());
                stockTransferBreakUp.TransferQty = Convert.ToDecimal(row["TransferQty"].ToString());
                response.Add(stockTransferBreakUp);
            }
            // Rows keep the provider's order; nothing here sorts or groups them.
            return await Task.FromResult(response);

        }

        public async Task<IEnumerable<SetHeatNumber>> GetHeatNo(GetHeatNumber getHeatNumber)
        {
            List<SetHeatNumber> response = new List<SetHeatNumber>();

            // Only these three fields are set on the DAL model; any other members it has keep
            // their default values.
            DataTable dt = _ProductionDataProvider.GetHeatNo(new DAL.Models.HeatNumber { CastingId = getHeatNumber.CastingId, EntityId = getHeatNumber.EntityId, PlantId = getHeatNumber.PlantId });

            foreach (DataRow row in dt.Rows)
            {
                SetHeatNumber setHeatNumber = new SetHeatNumber();
                // Convert.ToInt64 on the cell's text throws on an empty or DBNull value, so every
                // row must carry a BatchId.
                setHeatNumber.BatchId = Convert.ToInt64(row["BatchId"].ToString());
                setHeatNumber.BatchNo = Convert.ToString(row["BatchNo"].ToString());
                response.Add(setHeatNumber);
            }
            return await Task.FromResult(response);

        }

        public async Task<IEnumerable<Dictionary<string, object>>> GetHeatWiseInventory(GetHeatWiseInventory getHeatWiseInventory)
        {
            DataTable dt = _castingStockDataProvider.GetHeatWiseInventory(getHeatWiseInventory.castingId, getHeatWiseInventory.batchId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);

        }

        public async Task<IEnumerable<Object>> GetInhouseVsPurchaseCastingStock(GetInhouseVsPurchaseCastingStock getInhouseVsPurchaseCastingStock)
        {
            // This provider returns a DataSet, so the whole set goes through
            // ConvertDataSetToDynamicList. The result is typed only as IEnumerable<Object>.
            DataSet ds = _StoreDataProvider.GetInhouseVsPurchaseCastingStock(getInhouseVsPurchaseCastingStock.castingId, getInhouseVsPurchaseCastingStock.entityId, getInhouseVsPurchaseCastingStock.plantId);
            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);

        }

        public async Task<IEnumerable<Dictionary<string, object>>> GetInvemtoryValue(GetInvemtoryValue getInvemtoryValue)
        {
            var castingList = new List<SetInvemtoryValue>();

            // The request's start and end dates, casting flags, item grouping, entity, plant and
            // stock flag all go to the provider in this fixed order.
            DataTable dt = _itemStockDataProvider.GetTopInvemtoryByStore(getInvemtoryValue.startDate, getInvemtoryValue.endDate, getInvemtoryValue.isCasting, getInvemtoryValue.isInwardBatchWise, getInvemtoryValue.castingId, getInvemtoryValue.customerId, getInvemtoryValue.castingName, getInvemtoryValue.itemGroupId, getInvemtoryValue.itemSubGroupId, getInvemtoryValue.itemtypeId, getInvemtoryValue.entityId, getInvemtoryValue.plantId, getInvemtoryValue.stockFlag);

            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<Dictionary<string, object>>> GetGRNWiseInventoryValue(GetInvemtoryValue getInvemtoryValue)
        {
            // Reuses the GetInvemtoryValue request type but reads only the item and grouping
            // fields, entity, plant and stock flag; the dates and casting fields are ignored.
            DataTable dt = _itemStockDataProvider.GetGRNWiseInventoryValue(getInvemtoryValue.itemid, getInvemtoryValue.itemGroupId, getInvemtoryValue.itemSubGroupId, getInvemtoryValue.itemtypeId, getInvemtoryValue.entityId, getInvemtoryValue.plantId, getInvemtoryValue.stockFlag);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);

        }

        public async Task<IEnumerable<Dictionary<string, object>>> GetMaterialIssueValueWiseReport(GetMaterialIssueValueWiseReport getMaterialIssueValueWiseReport)
        {
            // The provider method is GetConsuptionReport, so this report is built from consumption
            // data filtered by date range, item, group, subgroup, rate type and the batch-wise
            // flag.
            DataTable dt = _StoreDataProvider.GetConsuptionReport(getMaterialIssueValueWiseReport.startDate, getMaterialIssueValueWiseReport.endDate, getMaterialIssueValueWiseReport.purchaseItemId, getMaterialIssueValueWiseReport.itemGroup, getMaterialIssueValueWiseReport.itemSubGroup, getMaterialIssueValueWiseReport.rateType, getMaterialIssueValueWiseReport.inwardBatchWise, getMaterialIssueValueWiseReport.parameter, getMaterialIssueValueWiseReport.entityId, getMaterialIssueValueWiseReport.plantId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);

        }

        public async Task<IEnumerable<Dictionary<string, object>>> GetRawMaterialDetailsWithExpiryDate(GetMaterialWithExpDate getMaterialWithExpDate)
        {
            // The checkExpired flag and the shelfLife value are passed through unchanged; this
            // method does no expiry arithmetic of its own.
            DataTable dt = _itemStockDataProvider.GetRawMaterialDetailsWithExpiryCard(getMaterialWithExpDate.startDate, getMaterialWithExpDate.endDate, getMaterialWithExpDate.itemId, getMaterialWithExpDate.itemTypeId, getMaterialWithExpDate.itemCategoryId, getMaterialWithExpDate.itemGroupId, getMaterialWithExpDate.checkExpired, getMaterialWithExpDate.shelfLife);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);

        }

        public async Task<IEnumerable<SetEmployee>> GetEmployee(GetEmployee getEmployee)
        {
            DataTable dt = _employeeDataProvider.GetEmployee(getEmployee.departmentCode, getEmployee.entityId);
            // Unlike the dictionary-based reports, this one returns typed SetEmployee objects
            // built by the ToList extension on the DataTable.
            var response = dt.ToList<SetEmployee>();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<Dictionary<string, object>>> GetMoldingReport(GetMoldingReport getMoldingReport)
        {
            // The includeZero and availableStock flags go straight to the provider, which decides
            // which rows come back.
            DataTable dt = _StoreDataProvider.GetMoldingReport(getMoldingReport.startDate, getMoldingReport.endDate, getMoldingReport.patternID, getMoldingReport.operatorId, getMoldingReport.includeZero, getMoldingReport.availableStock, getMoldingReport.customerID, getMoldingReport.entityID, getMoldingReport.plantId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);

        }

        public async Task<IEnumerable<Dictionary<string, object>>> GetPatternLogDetails(GetPatternLogDetails getPatternLogDetails)
        {
            DataTable dt = _patternDataProvider.GetPatternLogDetails(getPatternLogDetails.patternId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);

        }

        public async Task<IEnumerable<Dictionary<string, object>>> GetPendingReturnReport(GetPendingReturnReport getPendingReturnReport)
        {
            // The isSandOrDie flag is forwarded unchanged; how it splits the rows is left to
            // PendingReturnReport.
            DataTable dt = _StoreDataProvider.PendingReturnReport(getPendingReturnReport.customerId, getPendingReturnReport.issueId, getPendingReturnReport.dateFrom, getPendingReturnReport.dateTo, getPendingReturnReport.isSandOrDie);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<Dictionary<string, object>>> GetPendingReturnableGatepass(GetPendingReturnableGatepass getPendingReturnableGatepass)
        {
            // Plants are passed as plantIdString, a string form of the plant filter, rather than
            // as a single plant id.
            DataTable dt = _StoreDataProvider.GetAllOutwardData(getPendingReturnableGatepass.customerId, getPendingReturnableGatepass.purchaseItemId, getPendingReturnableGatepass.purchaseOrderId, getPendingReturnableGatepass.entityId, getPendingReturnableGatepass.plantIdString, getPendingReturnableGatepass.StartDate, getPendingReturnableGatepass.EndDate);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<Dictionary<string, object>>> GetPurchaseItemWiseStockBreakUp(GetPurchaseItemWiseStockBreakUp getPurchaseItemWiseStockBreakUp)
        {
            // The provider's parameter order differs from the order of the request's fields, with
            // isStockDeduct first and the date range after it. Keep the positions in step with the
            // provider signature when adding filters.
            DataTable dt = _itemStockDataProvider.GetItemBalancedStockDteWise(getPurchaseItemWiseStockBreakUp.isStockDeduct, getPurchaseItemWiseStockBreakUp.startDate, getPurchaseItemWiseStockBreakUp.endDate, getPurchaseItemWiseStockBreakUp.itemId, getPurchaseItemWiseStockBreakUp.groupId, getPurchaseItemWiseStockBreakUp.subGroupId, getPurchaseItemWiseStockBreakUp.typeId, getPurchaseItemWiseStockBreakUp.isIncludeZero, getPurchaseItemWiseStockBreakUp.isFloorStockDisplay, getPurchaseItemWiseStockBreakUp.entityId);

            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<Dictionary<string, object>>> GetGRNWiseStock(GetPurchaseItemWiseStockBreakUp getPurchaseItemWiseStockBreakUp)
        {
            // Shares the GetPurchaseItemWiseStockBreakUp request type with the two neighbouring
            // reports but sends no stock-deduct, include-zero or floor-stock flags.
            DataTable dt = _itemStockDataProvider.GetGRNWiseStock(getPurchaseItemWiseStockBreakUp.startDate, getPurchaseItemWiseStockBreakUp.endDate, getPurchaseItemWiseStockBreakUp.itemId, getPurchaseItemWiseStockBreakUp.groupId, getPurchaseItemWiseStockBreakUp.subGroupId, getPurchaseItemWiseStockBreakUp.typeId, getPurchaseItemWiseStockBreakUp.entityId);

            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<Dictionary<string, object>>> GetDeadInventoryDetails(GetPurchaseItemWiseStockBreakUp getPurchaseItemWiseStockBreakUp)
        {
            // Days and isDeadItemList come from the same shared request type; the date range is
            // not used here.
            DataTable dt = _itemStockDataProvider.GetDeadInventoryDetails(getPurchaseItemWiseStockBreakUp.Days, getPurchaseItemWiseStockBreakUp.itemId, getPurchaseItemWiseStockBreakUp.groupId, getPurchaseItemWiseStockBreakUp.subGroupId, getPurchaseItemWiseStockBreakUp.typeId, getPurchaseItemWiseStockBreakUp.entityId, getPurchaseItemWiseStockBreakUp.isDeadItemList);

            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<Dictionary<string, object>>> GetStockTransactionReport(GetStockTransactionReport getStockTransactionReport)
        {
            DataTable dt = _itemStockDataProvider.GetStockTransactionReport(getStockTransactionReport.startDate, getStockTransactionReport.endDate, getStockTransactionReport.castingId, getStockTransactionReport.isTransection, getStockTransactionReport.entityId, getStockTransactionReport.withBatchDetails);
            // The recalculation runs only when rows exist. A null or empty table skips it and goes
            // straight to conversion.
            if (dt != null && dt.Rows.Count > 0)
            {
                // The work is done on a copy, and dt is replaced only at the end. Row 0 keeps the
                // StockQty and BalanceQty values the provider returned, and it is the seed for
                // every later balance.
                DataTable dtCastingTransaction = dt.Copy();
                // Each row's StockQty is set to the previous row's BalanceQty, and its BalanceQty
                // becomes StockQty plus TransactionQty. Example: row 0 balance 15; row 1 with
                // TransactionQty -3 gets StockQty 15 and BalanceQty 12; row 2 with TransactionQty
                // 4 gets StockQty 12 and BalanceQty 16.
                for (int i = 1; i < dtCastingTransaction.Rows.Count; i++)
                {
                    // Each operand is rounded to 3 decimals after parsing as decimal, so the balance
                    // carries decimal precision. decimal.Parse uses the current culture, and it throws
                    // on an empty or DBNull value, because DBNull.ToString() gives an empty string.
                    dtCastingTransaction.Rows[i]["StockQty"] = Math.Round(decimal.Parse(dtCastingTransaction.Rows[i - 1]["BalanceQty"].ToString()), 3);
                    // The StockQty written one line earlier is read back here, so these two
                    // statements must stay in this order.
                    dtCastingTransaction.Rows[i]["BalanceQty"] = Math.Round(decimal.Parse(dtCastingTransaction.Rows[i]["StockQty"].ToString()), 3) + Math.Round(decimal.Parse(dtCastingTransaction.Rows[i]["TransactionQty"].ToString()), 3);
                }
                // AcceptChanges marks the edited rows as unchanged. It does not alter any value.
                dtCastingTransaction.AcceptChanges();

                string lblOpeningStockText = "";
                string lblClosingStockText = "";
                if (dtCastingTransaction.Rows.Count > 0)
                {
                    // The opening figure is row 0's StockQty, which comes straight from the
                    // provider, and the closing figure is the last row's recomputed BalanceQty. In
                    // the example above they read "Opening Stock : " followed by row 0's stock and
                    // "Closing Stock : 16".
                    lblOpeningStockText = "Opening Stock : " + dtCastingTransaction.Rows[0]["StockQty"].ToString();
                    lblClosingStockText = "Closing Stock : " + dtCastingTransaction.Rows[dtCastingTransaction.Rows.Count - 1]["BalanceQty"].ToString();
                }
                else
                {
                    lblOpeningStockText = "";
                    lblClosingStockText = "";
                }

                // Checking first prevents a DuplicateNameException if the provider already returns
                // a column with this name. Columns.Add with only a name creates a string column.
                if (!dtCastingTransaction.Columns.Contains("lblOpeningStockText"))
                {
                    dtCastingTransaction.Columns.Add("lblOpeningStockText");
                }
                if (!dtCastingTransaction.Columns.Contains("lblClosingStockText"))
                {
                    dtCastingTransaction.Columns.Add("lblClosingStockText");
                }
                // Every row gets the same two label strings, so a consumer can read the totals
                // from any row of the result.
                foreach (DataRow row in dtCastingTransaction.Rows)
                {
                    row["lblOpeningStockText"] = lblOpeningStockText;
                    row["lblClosingStockText"] = lblClosingStockText;
                }
                // The processed copy replaces the provider's table, and the conversion below sees
                // the recomputed balances and the label columns.
                dt = dtCastingTransaction.Copy();
            }

            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<Object>> GetInventoryProcessReportValueWise(GetInventoryProcessReport getInventoryProcessReport)
        {
            // The value-wise variant sends fewer filters than GetInventoryProcessReport below; it
            // takes no batch, heat, kg or days options.
            DataSet ds = _castingStockDataProvider.GetInventoryReportValueWise(getInventoryProcessReport.castingId, getInventoryProcessReport.castingName, getInventoryProcessReport.customerId, getInventoryProcessReport.metalId, getInventoryProcessReport.entityId, getInventoryProcessReport.plantId, getInventoryProcessReport.CustomerGroupId);
            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<Object>> GetInventoryProcessReport(GetInventoryProcessReport getInventoryProcessReport)
        {
            // Fifteen arguments are passed in a fixed order. The heat-wise, heat-code-wise, kg and
            // machine-shop-days switches are all forwarded for the provider to apply.
            DataSet ds = _castingStockDataProvider.GetInventoryReport(getInventoryProcessReport.castingId, getInventoryProcessReport.castingName, getInventoryProcessReport.customerId, getInventoryProcessReport.metalId, getInventoryProcessReport.batchId, getInventoryProcessReport.showHeatWise, getInventoryProcessReport.isKg, getInventoryProcessReport.showHeatCodeWise, getInventoryProcessReport.entityId, getInventoryProcessReport.plantId, getInventoryProcessReport.heatCode, getInventoryProcessReport.isMachineShopdays, getInventoryProcessReport.days, getInventoryProcessReport.iscustomerwise, getInventoryProcessReport.CustomerGroupId);
            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<Object>> GetWipProcessCost(GetInventoryProcessReport getInventoryProcessReport)
        {
            // Reuses the inventory report request and reads its processId and ispendingcost
            // fields, which the two inventory reports above do not send.
            DataTable dt = _castingStockDataProvider.GetWipProcessCost(getInventoryProcessReport.castingId, getInventoryProcessReport.castingName, getInventoryProcessReport.entityId, getInventoryProcessReport.processId, getInventoryProcessReport.metalId, getInventoryProcessReport.ispendingcost);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<Dictionary<string, object>>> GetMoldRequiredForProduction(GetMoldRequiredForProduction getMoldRequiredForProduction)
        {
            // The isPlan and moldPlanAuto flags are forwarded unchanged alongside the pattern,
            // casting and date filters.
            DataTable dt = _StoreDataProvider.GetMoldRequiredForProduction(getMoldRequiredForProduction.patternId, getMoldRequiredForProduction.castingId, getMoldRequiredForProduction.startDate, getMoldRequiredForProduction.endDate, getMoldRequiredForProduction.isPlan, getMoldRequiredForProduction.entityID, getMoldRequiredForProduction.plantId, getMoldRequiredForProduction.moldPlanAuto);

            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        //SearchOrderNumber
        public async Task<IEnumerable<SetWorkOrderNo>> GetOrderNumber(GetOrderNo getOrderNo)
        {
            // Only printOrderNumber reaches the provider; no entity or plant filter is applied to
            // this lookup.
            DataTable dt = _OrderDataProvider.GetOrderNumber(getOrderNo.printOrderNumber);
            var response = dt.ToList<SetWorkOrderNo>();
            return await Task.FromResult(response);

        }

        /// <summary>
        /// Overload of GetHeatNo chosen by the GetHeatNo request type. It sets only entity and
        /// plant, leaves CastingId at its default, and calls the available-stock query instead of
        /// GetHeatNo.
        /// </summary>
        public async Task<IEnumerable<SetHeatNO>> GetHeatNo(GetHeatNo getHeatNo)
        {
            DAL.Models.HeatNumber _HeatNumber = new DAL.Models.HeatNumber();
            _HeatNumber.EntityId = getHeatNo.entityId;
            _HeatNumber.PlantId = getHeatNo.plantId;
            DataTable dt = _ProductionDataProvider.GetHeatNoOfAvailStock(_HeatNumber);
            var response = dt.ToList<SetHeatNO>();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<SetHeatCode>> GetHeatCode(GetHeatCode getHeatCode)
        {
            // Builds the same entity-and-plant model as the overload above but calls the heat-code
            // query for available stock.
            DAL.Models.HeatNumber _HeatNumber = new DAL.Models.HeatNumber();
            _HeatNumber.EntityId = getHeatCode.entityId;
            _HeatNumber.PlantId = getHeatCode.plantId;
            DataTable dt = _ProductionDataProvider.GetHeatCodeOfAvailStock(_HeatNumber);
            var response = dt.ToList<SetHeatCode>();
            return await Task.FromResult(response);
        }

        /// <summary>
        /// The parameterless overload applies no filter and returns an untyped list instead of
        /// SetHeatCode objects.
        /// </summary>
        public async Task<IEnumerable<Object>> GetHeatCode()
        {
            DataTable dt = _ProductionDataProvider.GetHeatCode();
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<Object>> GetOrderWiseStockReport(GetOrderWiseStockReport getOrderWiseStockReport)
        {
            var orderWiseStockList = new List<SetOrderWiseStockReport>();

            // The trailing empty string is a fixed value; no field of the request feeds that last
            // parameter.
            DataSet ds = _OrderDataProvider.OrderWiseStockReport(getOrderWiseStockReport.customerId, getOrderWiseStockReport.castingName, getOrderWiseStockReport.castingId,
            getOrderWiseStockReport.metalId, getOrderWiseStockReport.showHeatWise, getOrderWiseStockReport.showHeatCodeWise, getOrderWiseStockReport.isKgCheck, getOrderWiseStockReport.orderId,
            getOrderWiseStockReport.batchId, getOrderWiseStockReport.printOrderNumber, getOrderWiseStockReport.entityId, getOrderWiseStockReport.plantId, "");
            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);

            return await Task.FromResult(response);

        }

        public async Task<IEnumerable<SetAllDieCode>> GetDieCode(GetAllDieCode getAllDieCode)
        {
            // The die-name argument is always an empty string here. GetDieCodeByName calls the
            // same provider method with the request's DieNames instead.
            DataTable dt = _patternDataProvider.GetAllDieCode(getAllDieCode.entityID, "");
            var response = dt.ToList<SetAllDieCode>();
            return await Task.FromResult(response);

        }

        public async Task<IEnumerable<Object>> GetDieCodeByName(GetAllDieCode context)
        {
            // Same query as GetDieCode but filtered by DieNames, and the result is returned as
            // untyped dictionaries rather than SetAllDieCode objects.
            DataTable dt = _patternDataProvider.GetAllDieCode(context.entityID, context.DieNames);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<SetAllDieName>> GetDieName(GetAllDieCode getAllDieCode)
        {
            // Uses the GetAllDieCode request type but reads only its entityID.
            DataTable dt = _patternDataProvider.GetAllDieName(getAllDieCode.entityID);

            var response = dt.ToList<SetAllDieName>();
            return await Task.FromResult(response);

        }
    }
}
