/*
 * Maps the quantity produced in a pouring onto customer order rows and checks heat codes for a
 * pouring request. GetSetOrderDetails parses posted order XML into a table and compares the summed
 * PourQty with the produced quantity. It then calls RemoveOrderMappedQty when too much is mapped,
 * SetOrderData when some is unmapped, or SetHeatCodeInOrderTable when the two are equal. These
 * methods share state through PouringRequestContext: DTORDERDETAILS, UPDATEDSTOCK or OKQTYPREV is
 * set on it before each call, and the helpers change the table in place.
 * GetSetMappedOrderDataAsync rebuilds per-casting summaries from stored order XML, and
 * ValidateHeatCodeAsync checks a heat code against the data provider and against other castings'
 * order XML.
 */
using DAL.DataProviders;
using DAL.DataProviders.ProductionModule;
using DAL.Models;
using DAL.Models.Request;
using synoNor.Common;
using synoNor.Common.Helper;
using synoNor.Servicie.Interface;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using CommonUtilities;
using synoNor.Common.Models;
using System.Xml;

namespace synoNor.Servicie.Concrete
{
    public partial class PouringServiceAsync : ServiceBase, IPouringServiceAsync
    {
        /// <summary>
        /// Returns the order rows for one casting with PourQty matched to obj.PRODQNTY. With no
        /// posted XML, or XML that yields no rows, SetOrderData builds the rows from
        /// obj.DTORDERDETAILS or the data provider. Otherwise the posted PourQty sum is compared
        /// with PRODQNTY. For 10 produced against a posted 5+3+6=14, the difference is -4 and rows
        /// are trimmed. For 12 against 8 it is +4 and spread over the rows. When the two are equal,
        /// only the heat code is restamped.
        /// </summary>
        public async Task<IEnumerable<object>> GetSetOrderDetails(PouringRequestContext obj)
        {
            try
            {
                var orderDetailsXml = obj.ORDERDETAILSXML;
                var castingId = obj.CastingId.ToString();
                var prodQty = obj.PRODQNTY;
                // Stays empty unless the XML yields rows; it is also the table that the
                // fall-through return at the end converts.
                DataTable dtOrderDetails = new DataTable();

                if (!string.IsNullOrEmpty(orderDetailsXml))
                {
                    XmlDocument xml = new XmlDocument();
                    // LoadXml throws on malformed input, and the catch below passes that exception
                    // on to the caller.
                    xml.LoadXml(orderDetailsXml);

                    // Every column except CustomerOrderId is text, so quantities stay strings
                    // until they are summed or converted. CustomerOrderId is Guid-typed, so its
                    // text must parse as a Guid or setting the cell throws.
                    DataTable dtTemp = new DataTable();
                    dtTemp.Columns.Add("CustomerOrderId", typeof(Guid));
                    dtTemp.Columns.Add("CustomerOrderNo", typeof(string));
                    dtTemp.Columns.Add("PendingQty", typeof(string));
                    dtTemp.Columns.Add("OrderTranseId", typeof(string));
                    dtTemp.Columns.Add("PourQty", typeof(string));
                    dtTemp.Columns.Add("AlreadyPouredQty", typeof(string));
                    dtTemp.Columns.Add("HeatCode", typeof(string));
                    dtTemp.Columns.Add("HeatCodeID", typeof(string));
                    dtTemp.Columns.Add("OldBatchStock", typeof(string));
                    dtTemp.Columns.Add("OldHeatCode", typeof(string));
                    dtTemp.Columns.Add("OldHeatCodeID", typeof(string));
                    dtTemp.Columns.Add("PlanQty", typeof(string));
                    dtTemp.Columns.Add("BatchStock", typeof(string));

                    // Only OrderDetailTable elements directly under a DocumentElement root are
                    // read, which is the shape DataTable.WriteXml produces for a table of that
                    // name; any other layout yields no rows.
                    XmlNodeList xnList = xml.SelectNodes("/DocumentElement/OrderDetailTable");
                    foreach (XmlNode xn in xnList)
                    {
                        DataRow dr = dtTemp.NewRow();

                        // Each missing child element gets a default: Guid.Empty text for the two
                        // id fields, "0" for HeatCodeID and empty text for the rest. Later code
                        // therefore never sees DBNull in these columns.
                        if (xn["CustomerOrderId"] != null)
                            dr["CustomerOrderId"] = xn["CustomerOrderId"].InnerText;
                        else
                            dr["CustomerOrderId"] = Guid.Empty.ToString();

                        if (xn["CustomerOrderNo"] != null)
                            dr["CustomerOrderNo"] = xn["CustomerOrderNo"].InnerText;
                        else
                            dr["CustomerOrderNo"] = "";

                        if (xn["PendingQty"] != null)
                            dr["PendingQty"] = xn["PendingQty"].InnerText;
                        else
                            dr["PendingQty"] = "";

                        if (xn["OrderTranseId"] != null)
                            dr["OrderTranseId"] = xn["OrderTranseId"].InnerText;
                        else
                            dr["OrderTranseId"] = Guid.Empty.ToString();

                        if (xn["PourQty"] != null)
                            dr["PourQty"] = xn["PourQty"].InnerText;
                        else
                            dr["PourQty"] = "";

                        if (xn["PlanQty"] != null)
                            dr["PlanQty"] = xn["PlanQty"].InnerText;
                        else
                            dr["PlanQty"] = "";

                        if (xn["AlreadyPouredQty"] != null)
                            dr["AlreadyPouredQty"] = xn["AlreadyPouredQty"].InnerText;
                        else
                            dr["AlreadyPouredQty"] = "";

                        if (xn["HeatCode"] != null)
                            dr["HeatCode"] = xn["HeatCode"].InnerText;
                        else
                            dr["HeatCode"] = "";

                        // HeatCodeID falls back to "0", while OldHeatCodeID below falls back to
                        // empty text.
                        if (xn["HeatCodeID"] != null)
                            dr["HeatCodeID"] = xn["HeatCodeID"].InnerText;
                        else
                            dr["HeatCodeID"] = "0";

                        if (xn["OldBatchStock"] != null)
                            dr["OldBatchStock"] = xn["OldBatchStock"].InnerText;
                        else
                            dr["OldBatchStock"] = "";

                        if (xn["OldHeatCode"] != null)
                            dr["OldHeatCode"] = xn["OldHeatCode"].InnerText;
                        else
                            dr["OldHeatCode"] = "";

                        if (xn["OldHeatCodeID"] != null)
                            dr["OldHeatCodeID"] = xn["OldHeatCodeID"].InnerText;
                        else
                            dr["OldHeatCodeID"] = "";

                        if (xn["BatchStock"] != null)
                            dr["BatchStock"] = xn["BatchStock"].InnerText;
                        else
                            dr["BatchStock"] = "";

                        dtTemp.Rows.Add(dr);
                    }

                    // Copied so the working table is separate from dtTemp.
                    dtOrderDetails = dtTemp.Copy();

                    if (!dtOrderDetails.IsNullOrEmpty())
                    {
                        // Empty PourQty counts as 0. Any other text must be an integer, or
                        // Convert.ToInt32 throws and the whole request fails through the catch.
                        var OldPouredQty = dtOrderDetails.AsEnumerable().Sum(s => s.Field<string>("PourQty").IsNullOrEmpty() ? 0 : Convert.ToInt32(s.Field<string>("PourQty")));

                        var TotalQtys = prodQty;
                        // Negative means more is already mapped than was produced; positive means
                        // part of the produced quantity is still unmapped. For example, PRODQNTY
                        // 10 with posted PourQty 5, 3 and 6 gives 10 - 14 = -4.
                        var UpdatedHeatQty = (TotalQtys - OldPouredQty);

                        if (UpdatedHeatQty < 0)
                        {
                            // RemoveOrderMappedQty reads the table and the negative difference
                            // from these two fields and edits this same table instance.
                            obj.DTORDERDETAILS = dtOrderDetails;
                            obj.UPDATEDSTOCK = UpdatedHeatQty;
                            var FinaldtOrderDetails = await RemoveOrderMappedQty(obj);
                            if (!FinaldtOrderDetails.IsNullOrEmpty())
                            {
                                using (var sw = new StringWriter())
                                {
                                    // A copy is stamped, so the trimmed table that
                                    // RemoveOrderMappedQty returned is not itself changed by
                                    // SetHeatCodeInOrderTable.
                                    obj.DTORDERDETAILS = FinaldtOrderDetails.Copy();
                                    FinaldtOrderDetails = await SetHeatCodeInOrderTable(obj);
                                    if (!FinaldtOrderDetails.IsNullOrEmpty())
                                    {
                                        var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(FinaldtOrderDetails);
                                        return await Task.FromResult(response);
                                    }
                                }
                            }
                        }
                        else if (UpdatedHeatQty > 0)
                        {
                            // SetOrderData spreads prodQty minus OKQTYPREV over obj.DTORDERDETAILS,
                            // so both are set to spread the difference over the parsed rows.
                            obj.DTORDERDETAILS = dtOrderDetails;
                            obj.OKQTYPREV = OldPouredQty;
                            // For example, PRODQNTY 12 with a posted total of 8 leaves 4 for
                            // SetOrderData to add onto rows that still have room.
                            var FinaldtOrderDetails = await SetOrderData(obj);
                            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(FinaldtOrderDetails);
                            return await Task.FromResult(response);
                        }
                        else
                        {
                            if (!dtOrderDetails.IsNullOrEmpty())
                            {
                                using (var sw = new StringWriter())
                                {
                                    // Zero difference: quantities stay as posted and only the heat
                                    // code is restamped. obj.DTORDERDETAILS is set from the
                                    // parsed XML first.
                                    obj.DTORDERDETAILS = dtOrderDetails;
                                    var FinaldtOrderDetails = await SetHeatCodeInOrderTable(obj);
                                    var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(FinaldtOrderDetails);
                                    return await Task.FromResult(response);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Reached when the XML parsed to no rows. SetOrderData then works from
                        // whatever obj.DTORDERDETAILS the caller supplied, not from the parsed
                        // table, and loads orders from the provider if that table is empty too.
                        dtOrderDetails = await SetOrderData(obj);
                        var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dtOrderDetails);
                        return await Task.FromResult(response);
                    }
                }
                else
                {
                    // No XML was posted, so quantities are allocated from the start, using
                    // OKQTYPREV as the caller set it.
                    dtOrderDetails = await SetOrderData(obj);
                    var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dtOrderDetails);
                    return await Task.FromResult(response);
                }
                // Reached only from the negative branch when one of its IsNullOrEmpty checks
                // fails. dtOrderDetails is the instance RemoveOrderMappedQty edited in place, so
                // the trimmed quantities still come back.
                var result = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dtOrderDetails);
                return await Task.FromResult(result);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Takes the negative UPDATEDSTOCK off PourQty, starting at the last row and moving up, and
        /// sets BatchStock to each row's new PourQty. A row that cannot absorb the rest is set to 0
        /// and the remainder carries upward; rows with PourQty 0 are skipped. For example, PourQty
        /// 5, 3, 2 with -4: the last row drops to 0 leaving -2, the middle row becomes 1, and the
        /// first stays 5. The table is changed in place and also returned.
        /// </summary>
        public async Task<DataTable> RemoveOrderMappedQty(PouringRequestContext obj)
        {
            return await Task.Run(() =>
            {
                var dtOrderDetails = obj.DTORDERDETAILS;
                var UpdatedHeatQty = obj.UPDATEDSTOCK;

                if (!dtOrderDetails.IsNullOrEmpty())
                {
                    foreach (DataColumn dc in dtOrderDetails.Columns)
                    {
                        // Columns are made writable so the quantity updates below do not fail on a
                        // column that whatever built the table marked read-only.
                        dc.ReadOnly = false;
                    }

                    var difQty = UpdatedHeatQty;

                    if (dtOrderDetails != null && dtOrderDetails.Rows.Count > 0)
                    {
                        for (int row = (dtOrderDetails.Rows.Count - 1); row >= 0; row--)
                        {
                            var StrPourQty = Convert.ToString(dtOrderDetails.Rows[row]["PourQty"]);
                            var PourQty = string.IsNullOrEmpty(StrPourQty) ? 0 : Convert.ToInt32(StrPourQty);

                            // Once difQty reaches 0, the remaining rows higher up are left
                            // untouched.
                            if ((difQty != 0) && (PourQty != 0))
                            {
                                // The row can take the whole remainder without going below zero,
                                // so the adjustment ends with this row.
                                if ((PourQty + difQty) >= 0)
                                {
                                    dtOrderDetails.Rows[row]["PourQty"] = Convert.ToInt32(dtOrderDetails.Rows[row]["PourQty"]) + difQty;
                                    // BatchStock mirrors the new PourQty; on the string columns
                                    // built from XML, the integer is stored as its text.
                                    dtOrderDetails.Rows[row]["BatchStock"] = Convert.ToInt32(dtOrderDetails.Rows[row]["PourQty"]);
                                    difQty = 0;
                                }
                                else
                                {
                                    // Adding this row's positive PourQty moves the negative
                                    // remainder toward zero by the amount the row gave up.
                                    difQty = difQty + PourQty;
                                    dtOrderDetails.Rows[row]["PourQty"] = 0;
                                    dtOrderDetails.Rows[row]["BatchStock"] = 0;
                                }
                            }
                        }
                    }
                }

                return dtOrderDetails;
            });
        }

        /// <summary>
        /// Writes the trimmed obj.HeatCode into the HeatCode cell of each order row whose casting
        /// id equals a CastingId in obj.DTCAVITYDATA, editing obj.DTORDERDETAILS in place and
        /// returning it. Nothing changes when the order table is null or has no rows, when the
        /// cavity table is null or empty, or when the heat code is null or empty.
        /// </summary>
        public async Task<DataTable> SetHeatCodeInOrderTable(PouringRequestContext obj)
        {
            try
            {
                var dtOrderDetails = obj.DTORDERDETAILS;
                var dtCavity = obj.DTCAVITYDATA;
                var castingId = obj.CastingId.ToString();
                var heatCode = obj.HeatCode;

                return await Task.Run(() =>
                {
                    if (dtOrderDetails == null || dtOrderDetails.Rows.Count == 0)
                    {
                        return dtOrderDetails;
                    }
                    else
                    {
                        if (dtCavity != null && dtCavity.Rows.Count > 0)
                        {
                            foreach (DataRow dr in dtCavity.Rows)
                            {
                                string actualCastingId = "";
                                // Without a CastingId column in the cavity table the id stays
                                // empty, so only order rows whose casting id is also empty text
                                // can match.
                                if (dtCavity.Columns.Contains("CastingId"))
                                    actualCastingId = Convert.ToString(dr["CastingId"]);

                                for (int i = 0; i < dtOrderDetails.Rows.Count; i++)
                                {
                                    string orderCastingId = "";
                                    // An order table without a CastingID column uses the request's
                                    // casting id for every row, so all of its rows are stamped as
                                    // soon as any cavity row carries that id.
                                    if (dtOrderDetails.Columns.Contains("CastingID"))
                                        orderCastingId = Convert.ToString(dtOrderDetails.Rows[i]["CastingID"]);
                                    else if (!string.IsNullOrEmpty(castingId))
                                        orderCastingId = castingId;

                                    if (actualCastingId == orderCastingId && !string.IsNullOrEmpty(heatCode))
                                    {
                                        dtOrderDetails.Rows[i]["HeatCode"] = heatCode.Trim();
                                    }
                                }
                            }
                        }
                        return dtOrderDetails;
                    }
                });
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Spreads PRODQNTY minus OKQTYPREV over the order rows in up to three passes, then
        /// restamps the heat code. Each pass adds to PourQty and sets BatchStock to the same value,
        /// and PourQty already in a row counts toward that row's limit. An empty order table is
        /// first filled from the data provider for the request.
        /// </summary>
        public async Task<DataTable> SetOrderData(PouringRequestContext obj)
        {
            var dtOrderDetails = obj.DTORDERDETAILS;
            var castingId = obj.CastingId.ToString();
            var prodQty = obj.PRODQNTY;
            var okQtyPrev = obj.OKQTYPREV;

            var applicationConfiguration = _commonService.GetAppConfiguration();
            var pageConfiguration = _commonService.GetPageConfiguration(obj.EntityId);

            if (dtOrderDetails.IsNullOrEmpty())
            {
                // The provider fetch reads PrintOrderNo from the request, so it is copied over
                // from the entity's page configuration first.
                obj.PrintOrderNo = pageConfiguration.PrintOrderNo;
                var FinalOrderResult = await _PouringDataProvider.FetchCustomerOrderDetailsPouringForMeltingAsync(obj);
                dtOrderDetails = FinalOrderResult;
            }

            return await Task.Run(async () =>
            {
                // A table with no columns at all gets the columns the allocation reads, added as
                // string columns, so the lookups by name below do not throw. A table that already
                // has some columns is left as it is.
                if (dtOrderDetails != null && dtOrderDetails.Columns.Count == 0)
                {
                    if (!dtOrderDetails.Columns.Contains("CustomerOrderId")) dtOrderDetails.Columns.Add("CustomerOrderId");
                    if (!dtOrderDetails.Columns.Contains("CustomerOrderNo")) dtOrderDetails.Columns.Add("CustomerOrderNo");
                    if (!dtOrderDetails.Columns.Contains("PendingQty")) dtOrderDetails.Columns.Add("PendingQty");
                    if (!dtOrderDetails.Columns.Contains("OrderTranseId")) dtOrderDetails.Columns.Add("OrderTranseId");
                    if (!dtOrderDetails.Columns.Contains("PourQty")) dtOrderDetails.Columns.Add("PourQty");
                    if (!dtOrderDetails.Columns.Contains("BatchStock")) dtOrderDetails.Columns.Add("BatchStock");
                    if (!dtOrderDetails.Columns.Contains("PlanQty")) dtOrderDetails.Columns.Add("PlanQty");
                }

                // For example, PRODQNTY 10 and OKQTYPREV 0 give 10 to allocate. A negative result
                // changes no quantities; only the heat code is restamped.
                var TotalQtys = prodQty - okQtyPrev;

                if (!dtOrderDetails.IsNullOrEmpty())
                {
                    var TmpPndgQty = TotalQtys;
                    foreach (DataColumn dc in dtOrderDetails.Columns)
                    {
                        dc.ReadOnly = false;
                    }

                    if (TotalQtys > 0 && dtOrderDetails != null && dtOrderDetails.Rows.Count > 0)
                    {
                        // First pass: each row is filled up to the smaller of PlanQty and
                        // PendingQty. Example with 10 to place over row A (Plan 3, Pending 5) and
                        // row B (Plan 2, Pending 4), both at PourQty 0: A gets 3 and B gets 2,
                        // leaving 5.
                        if (dtOrderDetails.Columns.Contains("PlanQty"))
                        {
                            for (int row = 0; row < dtOrderDetails.Rows.Count; row++)
                            {
                                // Once the amount is used up, later rows are left as they are.
                                if (TmpPndgQty > 0)
                                {
                                    var StrPlanQty = Convert.ToString(dtOrderDetails.Rows[row]["PlanQty"]);
                                    var StrOrderPendingQty = Convert.ToString(dtOrderDetails.Rows[row]["PendingQty"]);

                                    var PlanQty = string.IsNullOrEmpty(StrPlanQty) ? 0 : Convert.ToInt32(StrPlanQty);
                                    var OrderPendingQty = string.IsNullOrEmpty(StrOrderPendingQty) ? 0 : Convert.ToInt32(StrOrderPendingQty);

                                    var CurrentPourQty = string.IsNullOrEmpty(Convert.ToString(dtOrderDetails.Rows[row]["PourQty"])) ? 0 : Convert.ToInt32(Convert.ToString(dtOrderDetails.Rows[row]["PourQty"]));
                                    // Room left in this row is the lesser of plan and pending,
                                    // minus what is already poured; a row already at or over that
                                    // limit is skipped.
                                    var PndgQty = (((PlanQty <= OrderPendingQty) ? PlanQty : OrderPendingQty) - CurrentPourQty);
                                    if (PndgQty > 0)
                                    {
                                        if (PndgQty >= TmpPndgQty)
                                        {
                                            dtOrderDetails.Rows[row]["PourQty"] = CurrentPourQty + TmpPndgQty;
                                            dtOrderDetails.Rows[row]["BatchStock"] = CurrentPourQty + TmpPndgQty;
                                            TmpPndgQty = 0;
                                        }
                                        else
                                        {
                                            dtOrderDetails.Rows[row]["PourQty"] = CurrentPourQty + PndgQty;
                                            dtOrderDetails.Rows[row]["BatchStock"] = CurrentPourQty + PndgQty;
                                            TmpPndgQty = TmpPndgQty - PndgQty;
                                        }
                                    }
                                }
                            }
                        }

                        // Second pass ignores PlanQty and fills each row up to PendingQty.
                        // Continuing the example, A rises to 5 and B to 4, leaving 1.
                        if (TmpPndgQty > 0)
                        {
                            for (int row = 0; row < dtOrderDetails.Rows.Count; row++)
                            {
                                if (TmpPndgQty > 0)
                                {
                                    var PendingQtyStr = Convert.ToString(dtOrderDetails.Rows[row]["PendingQty"]);
                                    var PourQtyStr = Convert.ToString(dtOrderDetails.Rows[row]["PourQty"]);

                                    var PendingQty = string.IsNullOrEmpty(PendingQtyStr) ? 0 : Convert.ToInt32(PendingQtyStr);
                                    var CurrentPourQty = string.IsNullOrEmpty(PourQtyStr) ? 0 : Convert.ToInt32(PourQtyStr);
                                    var PndgQty = PendingQty - CurrentPourQty;

                                    if (PndgQty > 0)
                                    {
                                        if (PndgQty >= TmpPndgQty)
                                        {
                                            dtOrderDetails.Rows[row]["PourQty"] = CurrentPourQty + TmpPndgQty;
                                            dtOrderDetails.Rows[row]["BatchStock"] = CurrentPourQty + TmpPndgQty;
                                            TmpPndgQty = 0;
                                        }
                                        else
                                        {
                                            dtOrderDetails.Rows[row]["PourQty"] = CurrentPourQty + PndgQty;
                                            dtOrderDetails.Rows[row]["BatchStock"] = CurrentPourQty + PndgQty;
                                            TmpPndgQty = TmpPndgQty - PndgQty;
                                        }
                                    }
                                }
                            }
                        }

                        if (TmpPndgQty > 0 && dtOrderDetails.Rows.Count > 0)
                        {
                            //assign to last record
                            var lastRowIndex = dtOrderDetails.Rows.Count - 1;
                            // Third pass: whatever is left goes onto the last row, even past its
                            // pending quantity, so all of the amount is placed. In the example, B
                            // ends at 5 and the rows total 10.
                            var lastPourQty = string.IsNullOrEmpty(Convert.ToString(dtOrderDetails.Rows[lastRowIndex]["PourQty"])) ? 0 : Convert.ToInt32(Convert.ToString(dtOrderDetails.Rows[lastRowIndex]["PourQty"]));
                            dtOrderDetails.Rows[lastRowIndex]["PourQty"] = lastPourQty + TmpPndgQty;
                            dtOrderDetails.Rows[lastRowIndex]["BatchStock"] = lastPourQty + TmpPndgQty;
                            TmpPndgQty = 0;
                        }
                    }
                    else if (TotalQtys == 0 && dtOrderDetails != null && dtOrderDetails.Rows.Count > 0)
                    {
                        // With nothing to allocate, every row is reset to 0 poured, discarding the
                        // quantities that came in with the table.
                        for (int row = 0; row < dtOrderDetails.Rows.Count; row++)
                        {
                            dtOrderDetails.Rows[row]["PourQty"] = 0;
                            dtOrderDetails.Rows[row]["BatchStock"] = 0;
                        }
                    }

                    if (!dtOrderDetails.IsNullOrEmpty())
                    {
                        using (var sw = new StringWriter())
                        {
                            // SetHeatCodeInOrderTable works on obj.DTORDERDETAILS, so a copy is
                            // put there; the stamped copy replaces the local table, and obj keeps
                            // a reference to it.
                            obj.DTORDERDETAILS = dtOrderDetails.Copy();
                            dtOrderDetails = await SetHeatCodeInOrderTable(obj);
                        }
                    }
                }
                else
                    dtOrderDetails = null;

                // Null when the table was null or failed the IsNullOrEmpty check, which includes a
                // provider fetch that returned nothing.
                return dtOrderDetails;
            });
        }

        /// <summary>
        /// Produces an empty casting-wise list with the same columns as the CastingWiseOrder table
        /// in GetSetMappedOrderDataAsync. The lambda returns a Task, and Task.Run unwraps it, so
        /// the awaited value is the converted list with no rows.
        /// </summary>
        public async Task<IEnumerable<object>> CreateCastingWiseOrderDT()
        {
            return await Task.Run(() =>
            {
                DataTable dt = new DataTable();
                dt.Columns.Add("CastingId", typeof(Guid));
                dt.Columns.Add("CastingName", typeof(string));
                dt.Columns.Add("CastingCode", typeof(string));
                dt.Columns.Add("AvailablePourQty", typeof(string));
                dt.Columns.Add("OrderXml", typeof(string));
                dt.Columns.Add("OrderNo", typeof(string));
                dt.Columns.Add("PouredQty", typeof(string));
                dt.Columns.Add("OldPouredQty", typeof(string));

                var Response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
                return Task.FromResult(Response);
            });
        }

        /// <summary>
        /// Builds one summary row for each casting in obj.DtMappingCastingOrder that has order XML,
        /// normalising that XML through the fixed order-detail structure. The result is a data set
        /// with an OrderDetails table and a CastingWiseOrder table, converted to a dynamic list.
        /// </summary>
        public async Task<IEnumerable<object>> GetSetMappedOrderDataAsync(PouringRequestContext obj)
        {
            return await Task.Run(() =>
            {
                var DtMappingCastingOrder = obj.DtMappingCastingOrder;
                DataTable DtCastingOrderWise = new DataTable();
                DataTable DtPreviousCustOrders = new DataTable();
                DataSet ds = new DataSet();

                #region CastingWiseOrder
                //Casting
                DtCastingOrderWise.Columns.Add("CastingId", typeof(Guid));
                DtCastingOrderWise.Columns.Add("CastingName", typeof(string));
                DtCastingOrderWise.Columns.Add("CastingCode", typeof(string));
                DtCastingOrderWise.Columns.Add("AvailablePourQty", typeof(string));
                DtCastingOrderWise.Columns.Add("OrderXml", typeof(string));
                DtCastingOrderWise.Columns.Add("OrderNo", typeof(string));
                DtCastingOrderWise.Columns.Add("PouredQty", typeof(string));
                DtCastingOrderWise.Columns.Add("OldPouredQty", typeof(string));
                if (DtMappingCastingOrder != null && DtMappingCastingOrder.Rows.Count > 0)
                {
                    for (int i = 0; i < DtMappingCastingOrder.Rows.Count; i++)
                    {
                        var CastingOrderDataXml = Convert.ToString(DtMappingCastingOrder.Rows[i]["OrderXml"]);

                        // A mapping row with empty OrderXml produces no summary row and leaves
                        // OrderDetails as it was.
                        if (!string.IsNullOrEmpty(CastingOrderDataXml))
                        {
                            DataRow dr = DtCastingOrderWise.NewRow();
                            dr["CastingId"] = DtMappingCastingOrder.Rows[i]["CastingId"];
                            dr["CastingName"] = DtMappingCastingOrder.Rows[i]["CastingName"];
                            dr["CastingCode"] = DtMappingCastingOrder.Rows[i]["CastingCode"];
                            dr["AvailablePourQty"] = DtMappingCastingOrder.Rows[i]["AvailablePourQty"];

                            XmlDocument xml = new XmlDocument();
                            // Malformed XML throws here; with no catch in this method, the
                            // exception reaches the caller through the awaited task.
                            xml.LoadXml(CastingOrderDataXml);

                            DataTable DtCastingXmlOrderData = CreateOrderDetailTableStructure();

                            XmlNodeList xnList = xml.SelectNodes("/DocumentElement/OrderDetailTable");
                            foreach (XmlNode xn in xnList)
                            {
                                DataRow drXml = DtCastingXmlOrderData.NewRow();
                                // Missing elements get the same defaults as in GetSetOrderDetails,
                                // plus Guid.Empty for CastingHeatCodeID.
                                drXml["CustomerOrderId"] = xn["CustomerOrderId"]?.InnerText ?? Guid.Empty.ToString();
                                drXml["CustomerOrderNo"] = xn["CustomerOrderNo"]?.InnerText ?? "";
                                drXml["PendingQty"] = xn["PendingQty"]?.InnerText ?? "";
                                drXml["OrderTranseId"] = xn["OrderTranseId"]?.InnerText ?? Guid.Empty.ToString();
                                drXml["PourQty"] = xn["PourQty"]?.InnerText ?? "";
                                drXml["AlreadyPouredQty"] = xn["AlreadyPouredQty"]?.InnerText ?? "";
                                drXml["HeatCode"] = xn["HeatCode"]?.InnerText ?? "";
                                drXml["HeatCodeID"] = xn["HeatCodeID"]?.InnerText ?? "0";
                                drXml["OldBatchStock"] = xn["OldBatchStock"]?.InnerText ?? "";
                                drXml["OldHeatCode"] = xn["OldHeatCode"]?.InnerText ?? "";
                                drXml["OldHeatCodeID"] = xn["OldHeatCodeID"]?.InnerText ?? "";
                                drXml["PlanQty"] = xn["PlanQty"]?.InnerText ?? "";
                                drXml["BatchStock"] = xn["BatchStock"]?.InnerText ?? "";
                                drXml["CastingHeatCodeID"] = xn["CastingHeatCodeID"]?.InnerText ?? Guid.Empty.ToString();
                                DtCastingXmlOrderData.Rows.Add(drXml);
                            }

                            if (DtCastingXmlOrderData != null && DtCastingXmlOrderData.Rows.Count > 0)
                            {
                                using (StringWriter sw = new StringWriter())
                                {
                                    // Naming the table OrderDetailTable makes WriteXml emit
                                    // OrderDetailTable elements under DocumentElement, the shape
                                    // that the XPath above and GetSetOrderDetails read back.
                                    DtCastingXmlOrderData.TableName = "OrderDetailTable";
                                    DtCastingXmlOrderData.WriteXml(sw);
                                    // Entity-escaped angle brackets in the written text are turned
                                    // back into literal characters before the XML is stored on the
                                    // summary row.
                                    dr["OrderXml"] = sw.ToString().Replace("&lt;", "<").Replace("&gt;", ">");
                                }
                            }

                            // Lists the order numbers of rows whose PourQty text is not exactly
                            // "0"; rows with empty PourQty are included, and so is text such as
                            // "00".
                            string[] CustomerOrderNo = DtCastingXmlOrderData.AsEnumerable().Where(x => x.Field<string>("PourQty") != "0").Select(s => s.Field<string>("CustomerOrderNo")).ToArray();
                            dr["OrderNo"] = string.Join(",", CustomerOrderNo);

                            // PouredQty is the sum of the normalised PourQty values, with empty
                            // text counting as 0, while OldPouredQty is copied unchanged from the
                            // mapping row.
                            var OldPouredQty = DtCastingXmlOrderData.AsEnumerable().Sum(s => string.IsNullOrEmpty(s.Field<string>("PourQty")) ? 0 : Convert.ToInt32(s.Field<string>("PourQty")));
                            dr["PouredQty"] = OldPouredQty;
                            dr["OldPouredQty"] = DtMappingCastingOrder.Rows[i]["OldPouredQty"];
                            DtCastingOrderWise.Rows.Add(dr);
                            // Each qualifying casting replaces this table, so OrderDetails ends up
                            // holding only the last such casting's rows. When there is none, it
                            // stays an empty table with no columns.
                            DtPreviousCustOrders = DtCastingXmlOrderData.Copy();
                        }
                    }
                }
                #endregion

                DtCastingOrderWise.TableName = "CastingWiseOrder";
                DtPreviousCustOrders.TableName = "OrderDetails";
                ds.Tables.Add(DtPreviousCustOrders);
                ds.Tables.Add(DtCastingOrderWise);

                var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
                return Task.FromResult(response);
            });
        }

        /// <summary>
        /// Returns true when obj.HeatCode may be used: CheckHeatCode reports false, and the code is
        /// not in the order XML of any other casting in DtCastingWiseOrder or DtAddedCastingsData.
        /// The IsHeatCodeDuplicate flag returns true before any check. Any exception, including a
        /// missing column or bad XML, yields false.
        /// </summary>
        public async Task<bool> ValidateHeatCodeAsync(PouringRequestContext obj)
        {
            return await Task.Run(async () =>
            {
                try
                {
                    if (obj.IsHeatCodeDuplicate) return true;

                    var heatCode = obj.HeatCode;
                    var castingId = obj.CastingId;

                    // True here marks the code as taken; the two scans below only run while
                    // nothing has matched yet.
                    bool result = await _PouringDataProvider.CheckHeatCode(obj);
                    if (!result)
                    {
                        if (obj.DtCastingWiseOrder != null && obj.DtCastingWiseOrder.Rows.Count > 0)
                        {
                            foreach (DataRow row in obj.DtCastingWiseOrder.Rows)
                            {
                                string strCastingId = Convert.ToString(row["CastingId"]);

                                // Rows for the request's own casting are skipped, so that
                                // casting's current heat code does not count against it.
                                if (strCastingId != castingId.ToString())
                                {
                                    string xmlData = Convert.ToString(row["OrderXml"]);
                                    if (!string.IsNullOrEmpty(xmlData))
                                    {
                                        DataSet dataSet = new DataSet();
                                        using (StringReader reader = new StringReader(xmlData))
                                        {
                                            // ReadXml infers the schema from the text, so HeatCode
                                            // comes back as a string column. Only the first table
                                            // is searched, and if it has no HeatCode column, Field
                                            // throws and the method returns false.
                                            dataSet.ReadXml(reader);
                                        }

                                        if (dataSet.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0)
                                        {
                                            // The comparison ignores case, so hc01 and HC01
                                            // collide; rows with an empty HeatCode never match.
                                            bool heatCodeExist = dataSet.Tables[0].AsEnumerable()
                                                .Any(x => !string.IsNullOrEmpty(x.Field<string>("HeatCode")) &&
                                                          x.Field<string>("HeatCode").Equals(heatCode, StringComparison.OrdinalIgnoreCase));

                                            if (heatCodeExist)
                                            {
                                                result = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    if (!result)
                    {
                        if (obj.DtAddedCastingsData != null && obj.DtAddedCastingsData.Rows.Count > 0)
                        {
                            foreach (DataRow row in obj.DtAddedCastingsData.Rows)
                            {
                                string strCastingId = Convert.ToString(row["CastingId"]);

                                if (strCastingId != castingId.ToString())
                                {
                                    // Added castings keep their order XML in an OrderDetails
                                    // column rather than OrderXml; otherwise this scan works like
                                    // the one above.
                                    string xmlData = Convert.ToString(row["OrderDetails"]);
                                    if (!string.IsNullOrEmpty(xmlData))
                                    {
                                        DataSet dataSet = new DataSet();
                                        using (StringReader reader = new StringReader(xmlData))
                                        {
                                            dataSet.ReadXml(reader);
                                        }

                                        if (dataSet.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0)
                                        {
                                            bool heatCodeExist = dataSet.Tables[0].AsEnumerable()
                                                .Any(x => !string.IsNullOrEmpty(x.Field<string>("HeatCode")) &&
                                                          x.Field<string>("HeatCode").Equals(heatCode, StringComparison.OrdinalIgnoreCase));

                                            if (heatCodeExist)
                                            {
                                                result = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Inverted so that true means the heat code was found nowhere.
                    return !result;
                }
                catch
                {
                    return false;
                }
            });
        }

        /// <summary>
        /// Returns an empty table with the same columns GetSetOrderDetails builds, plus a
        /// Guid-typed CastingHeatCodeID, so a text value assigned to that column must parse as a
        /// Guid. GetSetMappedOrderDataAsync fills it from each casting's XML.
        /// </summary>
        private DataTable CreateOrderDetailTableStructure()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("CustomerOrderId", typeof(Guid));
            dt.Columns.Add("CustomerOrderNo", typeof(string));
            dt.Columns.Add("PendingQty", typeof(string));
            dt.Columns.Add("OrderTranseId", typeof(string));
            dt.Columns.Add("PourQty", typeof(string));
            dt.Columns.Add("AlreadyPouredQty", typeof(string));
            dt.Columns.Add("HeatCode", typeof(string));
            dt.Columns.Add("HeatCodeID", typeof(string));
            dt.Columns.Add("OldBatchStock", typeof(string));
            dt.Columns.Add("OldHeatCode", typeof(string));
            dt.Columns.Add("OldHeatCodeID", typeof(string));
            dt.Columns.Add("PlanQty", typeof(string));
            dt.Columns.Add("BatchStock", typeof(string));
            dt.Columns.Add("CastingHeatCodeID", typeof(Guid));
            return dt;
        }
    }
}
