/*
 * Spreads a casting's pour or molding quantity across the customer orders it serves and returns
 * the order rows as dynamic lists. The file also holds thin wrappers that fetch BOQ,
 * batch-quantity and production-casting data. GetSetOrderDataAsync builds the order table from the
 * OrderXml of the matching grid row, then from the casting-wise order row, then from the database.
 * On pages other than Molding it passes that table to AutoMapOrders, while Molding redistributes
 * its quantities itself. AutoMapOrders compares the wanted total with what the rows already hold
 * and calls SetOrderDataQty to add the shortfall or RemoveOrderMappedQty to take back the excess;
 * these helpers edit rows in place and keep PourQty and BatchStock equal on each row they write.
 */
using BAL.Production;
using CommonUtilities;
using DAL;
using DAL.DataProviders.ProductionModule;
using DAL.Models.Request;
using synoNor.Common;
using synoNor.Common.Helper;
using synoNor.Common.Models;
using synoNor.Servicie.Interface;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;

namespace synoNor.Servicie.Concrete
{
    public partial class PouringServiceAsync : ServiceBase, IPouringServiceAsync
    {
        /// <summary>
        /// Brings the PourQty column's total in line with totalQty by moving only the difference.
        /// For Pouring and CastingInward pages the oldPouredQty argument is discarded and
        /// recomputed as the sum of PourQty in the table, with blank cells counting as zero; other
        /// pages keep the caller's value. A difference of zero leaves the table untouched. Example:
        /// totalQty 20 with rows already holding 12 gives 8 to add; totalQty 10 with 12 mapped
        /// gives -2 to take back.
        /// </summary>
        private DataTable AutoMapOrders(DataTable dtOrderDetails, int totalQty, int oldPouredQty, string pageName)
        {
            if (pageName == "Pouring" || pageName == "CastingInward")
            {
                if (dtOrderDetails != null && dtOrderDetails.Rows.Count > 0)
                {
                    oldPouredQty = dtOrderDetails.AsEnumerable().Sum(s => string.IsNullOrEmpty(s.Field<string>("PourQty")) ? 0 : Convert.ToInt32(s.Field<string>("PourQty")));
                }
            }
            // Positive means the orders are short of the total; negative is the excess already
            // mapped, and it is passed on still negative.
            int pendingQty = totalQty - oldPouredQty;
            if (pendingQty < 0)
            {
                dtOrderDetails = RemoveOrderMappedQty(dtOrderDetails, pendingQty);
            }
            else if (pendingQty > 0)
            {
                dtOrderDetails = SetOrderDataQty(dtOrderDetails, pendingQty);
            }
            return dtOrderDetails;
        }

        /// <summary>
        /// Turns a cell into an int, treating null, DBNull and whitespace-only text as 0, since
        /// Convert.ToString of DBNull yields an empty string. Non-numeric text still throws
        /// FormatException.
        /// </summary>
        private static int ParseQty(object value)
        {
            string text = Convert.ToString(value);
            return string.IsNullOrWhiteSpace(text) ? 0 : Convert.ToInt32(text);
        }

        /// <summary>
        /// Adds totalQty to the rows' PourQty in up to three passes. Each pass runs in row order
        /// and stops once nothing is left. The first pass fills each row up to its PlanQty, capped
        /// by PendingQty; the second fills up to PendingQty; the third puts any remainder on the
        /// last row regardless of its limits. Example: row A has PendingQty 10 and PlanQty 6, row B
        /// has PendingQty 5 and PlanQty 5, both unpoured, and totalQty is 14. Pass one gives A 6
        /// and B 5, leaving 3; pass two gives A 3 more, up to 9; nothing reaches pass three.
        /// </summary>
        private DataTable SetOrderDataQty(DataTable dtOrderDetails, int totalQty)
        {
            if (totalQty > 0 && dtOrderDetails != null && dtOrderDetails.Rows.Count > 0)
            {
                foreach (DataColumn dc in dtOrderDetails.Columns)
                {
                    // Clears ReadOnly on every column so the writes to PourQty and BatchStock
                    // below succeed even when the table arrives with locked columns.
                    dc.ReadOnly = false;
                }
                var allocatableQty = totalQty;

                // The plan-based pass runs only when the table has a PlanQty column; otherwise
                // allocation starts at the PendingQty pass.
                if (dtOrderDetails.Columns.Contains("PlanQty"))
                {
                    for (int i = 0; i < dtOrderDetails.Rows.Count; i++)
                    {
                        if (allocatableQty <= 0)
                        {
                            break;
                        }
                        int alreadyPouredQty = ParseQty(dtOrderDetails.Rows[i]["PourQty"]);
                        int pendingQty = ParseQty(dtOrderDetails.Rows[i]["PendingQty"]);
                        // Only rows with nothing poured, or still below PendingQty, are
                        // considered. The cap computed next can still come out zero or negative,
                        // and such a row is then skipped.
                        if (alreadyPouredQty == 0 || pendingQty - alreadyPouredQty > 0)
                        {
                            string plnQuantStr = Convert.ToString(dtOrderDetails.Rows[i]["PlanQty"]);
                            int plnQuant = string.IsNullOrEmpty(plnQuantStr) ? 0 : Convert.ToInt32(plnQuantStr);
                            // The row's room is the smaller of PlanQty and PendingQty, minus what
                            // it already holds. A blank PlanQty counts as 0, so such a row gets
                            // nothing in this pass.
                            int orderPendingQty = (plnQuant <= pendingQty ? plnQuant : pendingQty) - alreadyPouredQty;

                            if (orderPendingQty > 0)
                            {
                                // A row with room for the whole remainder takes all of it and ends
                                // allocation; otherwise the row is filled to its cap and the rest
                                // moves on to later rows.
                                if (orderPendingQty >= allocatableQty)
                                {
                                    dtOrderDetails.Rows[i]["PourQty"] = alreadyPouredQty + allocatableQty;
                                    dtOrderDetails.Rows[i]["BatchStock"] = alreadyPouredQty + allocatableQty;
                                    allocatableQty = 0;
                                }
                                else
                                {
                                    dtOrderDetails.Rows[i]["PourQty"] = alreadyPouredQty + orderPendingQty;
                                    dtOrderDetails.Rows[i]["BatchStock"] = alreadyPouredQty + orderPendingQty;
                                    allocatableQty -= orderPendingQty;
                                }
                            }
                        }
                    }
                }

                //Stage code starts

                if (allocatableQty > 0)
                {
                    // This pass re-reads PourQty, so rows filled in the plan pass only get their
                    // remaining gap up to PendingQty, now ignoring PlanQty.
                    for (int i = 0; i < dtOrderDetails.Rows.Count; i++)
                    {
                        if (allocatableQty <= 0)
                        {
                            break;
                        }
                        int alreadyPouredQty = ParseQty(dtOrderDetails.Rows[i]["PourQty"]);
                        int pendingQty = ParseQty(dtOrderDetails.Rows[i]["PendingQty"]);

                        int orderPendingQty = pendingQty - alreadyPouredQty;

                        if (orderPendingQty > 0)
                        {
                            if (orderPendingQty >= allocatableQty)
                            {
                                dtOrderDetails.Rows[i]["PourQty"] = alreadyPouredQty + allocatableQty;
                                dtOrderDetails.Rows[i]["BatchStock"] = alreadyPouredQty + allocatableQty;
                                allocatableQty = 0;
                            }
                            else
                            {
                                dtOrderDetails.Rows[i]["PourQty"] = alreadyPouredQty + orderPendingQty;
                                dtOrderDetails.Rows[i]["BatchStock"] = alreadyPouredQty + orderPendingQty;
                                allocatableQty -= orderPendingQty;
                            }
                        }
                    }
                }
                //Stage code ends


                if (allocatableQty > 0 && dtOrderDetails.Rows.Count > 0)
                {
                    // Whatever exceeds every row's PendingQty is piled onto the last row, so the
                    // rows together gain exactly totalQty.
                    int lastrow = dtOrderDetails.Rows.Count - 1;
                    int alreadyPouredQty = ParseQty(dtOrderDetails.Rows[lastrow]["PourQty"]);
                    dtOrderDetails.Rows[lastrow]["PourQty"] = alreadyPouredQty + allocatableQty;
                    dtOrderDetails.Rows[lastrow]["BatchStock"] = alreadyPouredQty + allocatableQty;
                }
            }
            else if (totalQty == 0 && dtOrderDetails != null && dtOrderDetails.Rows.Count > 0)
            {
                // A zero total resets every row to "0". A negative total or an empty table returns
                // the table unchanged.
                for (int i = 0; i < dtOrderDetails.Rows.Count; i++)
                {
                    dtOrderDetails.Rows[i]["PourQty"] = "0";
                    dtOrderDetails.Rows[i]["BatchStock"] = "0";
                }
            }
            return dtOrderDetails;
        }

        /// <summary>
        /// Takes back an over-mapped quantity, given as a negative updatedStock. It starts from the
        /// last row and works upward, so the earliest rows keep their allocation longest. Rows with
        /// nothing poured are skipped. A row that can absorb the rest is reduced and the loop
        /// stops; otherwise the row is zeroed and its amount is credited back. Example: PourQty 4
        /// and 3 with updatedStock -5 sends the last row to 0, leaving -2, and the first row then
        /// drops to 2.
        /// </summary>
        private DataTable RemoveOrderMappedQty(DataTable dtOrderDetails, int updatedStock)
        {
            if (dtOrderDetails != null && dtOrderDetails.Rows.Count > 0)
            {
                foreach (DataColumn dc in dtOrderDetails.Columns)
                {
                    dc.ReadOnly = false;
                }
                var allocatableQty = updatedStock;
                for (int i = (dtOrderDetails.Rows.Count - 1); i >= 0; i--)
                {
                    if (allocatableQty == 0)
                    {
                        break;
                    }
                    // Unlike ParseQty, a blank or DBNull PourQty here makes Convert.ToInt32 throw
                    // a FormatException.
                    int alreadyPouredQty = Convert.ToInt32(Convert.ToString(dtOrderDetails.Rows[i]["PourQty"]));
                    if (alreadyPouredQty > 0)
                    {
                        if ((alreadyPouredQty + allocatableQty) >= 0)
                        {
                            dtOrderDetails.Rows[i]["PourQty"] = alreadyPouredQty + allocatableQty;
                            dtOrderDetails.Rows[i]["BatchStock"] = alreadyPouredQty + allocatableQty;
                            allocatableQty = 0;
                        }
                        else
                        {
                            allocatableQty += alreadyPouredQty;
                            dtOrderDetails.Rows[i]["PourQty"] = 0;
                            dtOrderDetails.Rows[i]["BatchStock"] = 0;
                        }
                    }
                }
            }
            return dtOrderDetails;
        }
        /// <summary>
        /// Returns the order rows for one casting with its quantity distributed. The target
        /// quantity comes from AvailablePourQty in the casting's row of DtCastingWiseOrder,
        /// multiplied by MoldQty on the Molding page, and stays "0" when that row or value is
        /// missing. The order rows come from the first source that yields data: the OrderXml of the
        /// matching grid row, then the OrderXml of the casting-wise row, then a database fetch.
        /// </summary>
        public async Task<IEnumerable<object>> GetSetOrderDataAsync(PouringRequestContext obj)
        {
            var dtOrderDetails = new DataTable();
            PageConfiguration pageConfiguration = _commonService.GetPageConfiguration(obj.EntityId);
            ApplicationConfiguration applicationConfiguration = _commonService.GetAppConfiguration();
            Guid strCastingId = obj.CastingId;
            DataRow drCastingOrder = null;
            // CastingId is compared as text, ignoring case, because this table's column is read as
            // a string, whereas the grid table below reads it as a Guid.
            if (obj.DtCastingWiseOrder != null && obj.DtCastingWiseOrder.Rows.Count > 0)
            {
                drCastingOrder = obj.DtCastingWiseOrder.AsEnumerable().FirstOrDefault(x => string.Equals(x.Field<string>("CastingId"), strCastingId.ToString(), StringComparison.OrdinalIgnoreCase));
            }
            string tmppor = "0";

            if (drCastingOrder != null && drCastingOrder.Table != null && !string.IsNullOrEmpty(Convert.ToString(drCastingOrder.Field<string>("AvailablePourQty"))))
            {
                // Example: AvailablePourQty "3" with MoldQty 4 on Molding gives a target of 12.
                if (obj.PAGENAME == "Molding")
                    tmppor = Convert.ToString(Convert.ToInt32(drCastingOrder.Field<string>("AvailablePourQty")) * obj.MoldQty);
                else
                    tmppor = Convert.ToString(drCastingOrder.Field<string>("AvailablePourQty"));                
            }
            int OldPouredQty = 0;
            // OldPouredQty is read only when the column exists, and AutoMapOrders replaces it on
            // Pouring and CastingInward pages anyway.
            if (drCastingOrder != null && drCastingOrder.Table != null && drCastingOrder.Table.Columns.Contains("OldPouredQty") && !string.IsNullOrEmpty(Convert.ToString(drCastingOrder.Field<string>("OldPouredQty"))))
            {
                OldPouredQty = Convert.ToInt32(Convert.ToString(drCastingOrder.Field<string>("OldPouredQty")));
            }


            if (obj.DTDGVCASTINGWISEORDER != null && obj.DTDGVCASTINGWISEORDER.Rows.Count > 0)
            {
              
                // Working on copies leaves the caller's grid table unchanged.
                DataTable dtAddCastingWiseOrder = obj.DTDGVCASTINGWISEORDER.Copy();
                DataTable dgvdata = dtAddCastingWiseOrder.Copy();

                // Field<Guid> needs CastingId typed as Guid in this table. Only the first matching
                // row's OrderXml is used.
                var castingexist = dgvdata.AsEnumerable().Where(
                   x => x.Field<System.Guid>("CastingId") == strCastingId);

                if (castingexist.Any() && !string.IsNullOrEmpty(Convert.ToString(castingexist.FirstOrDefault().Field<string>("OrderXml"))))
                {
                    string strXML = string.Empty;
                    int ttlQty = 0;


                    strXML = Convert.ToString(castingexist.FirstOrDefault().Field<string>("OrderXml"));


                    XmlDocument xml = new XmlDocument();
                    // A null resolver stops LoadXml from fetching external entities or DTDs.
                    xml.XmlResolver = null;
                    xml.LoadXml(strXML);
                    DataTable dtTemp = CreateOrderDetailTableStructure();
                    // Each OrderDetailTable element under DocumentElement becomes one row. Missing
                    // child elements default to Guid.Empty's text for id columns, "0" for
                    // HeatCodeID and an empty string for the rest.
                    XmlNodeList xnList = xml.SelectNodes("/DocumentElement/OrderDetailTable");
                    foreach (XmlNode xn in xnList)
                    {
                        DataRow dr = dtTemp.NewRow();
                        if (xn["CustomerOrderId"] != null)
                            dr["CustomerOrderId"] = xn["CustomerOrderId"].InnerText;
                        else
                            dr["CustomerOrderId"] = Guid.Empty.ToString();
                        if (xn["CustomerOrderNo"] != null)
                            dr["CustomerOrderNo"] = xn["CustomerOrderNo"].InnerText;
                        else
                            dr["CustomerOrderNo"] = "";
                        if (xn["PendingQty"] != null)
                        {
                            dr["PendingQty"] = xn["PendingQty"].InnerText;
                            // Whitespace-only text counts as 0 in the running sum; non-numeric
                            // text throws FormatException.
                            string TmpQty = Convert.ToString(xn["PendingQty"].InnerText).Trim();
                            if (TmpQty == string.Empty) TmpQty = "0";
                            ttlQty += Convert.ToInt32(TmpQty);
                        }
                        else
                            dr["PendingQty"] = "";
                        if (xn["OrderTranseId"] != null)
                            dr["OrderTranseId"] = xn["OrderTranseId"].InnerText;
                        else
                            dr["OrderTranseId"] = Guid.Empty.ToString();
                        if (xn["PourQty"] != null)
                        {
                            dr["PourQty"] = xn["PourQty"].InnerText;
                            string TmpQty = xn["PourQty"].InnerText.ToString();
                            TmpQty = TmpQty.Trim(); if (TmpQty == string.Empty) TmpQty = "0";
                            ttlQty += Convert.ToInt32(TmpQty);
                        }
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
                        //For Edit all selected order id need
                        if (xn["CastingHeatCodeID"] != null)
                            dr["CastingHeatCodeID"] = xn["CastingHeatCodeID"].InnerText;
                        else
                            dr["CastingHeatCodeID"] = Guid.Empty.ToString();
                        // Every column assigned above must exist in the table from
                        // CreateOrderDetailTableStructure, otherwise the DataRow indexer throws.
                        dtTemp.Rows.Add(dr);
                    }
                    dtOrderDetails = dtTemp.Copy();
                }

                // Molding skips AutoMapOrders; its quantities are redistributed at the end of this
                // method.
                if (!dtOrderDetails.IsNullOrEmpty() && obj.PAGENAME != "Molding")
                    dtOrderDetails = AutoMapOrders(dtOrderDetails, Convert.ToInt32(tmppor), OldPouredQty, obj.PAGENAME);
              
            }

            // Reached when the grid had no rows, no matching casting, no OrderXml, or XML with no
            // order elements.
            if (dtOrderDetails.IsNullOrEmpty())
            {
                // Uses the same parsing as above, applied to the OrderXml held on the casting-wise
                // order row.
                if (drCastingOrder != null && drCastingOrder.Table != null && !string.IsNullOrEmpty(Convert.ToString(drCastingOrder.Field<string>("OrderXml"))))
                {
                    string strXML = string.Empty;
                    int ttlQty = 0;


                    strXML = Convert.ToString(drCastingOrder.Field<string>("OrderXml"));


                    XmlDocument xml = new XmlDocument();
                    xml.XmlResolver = null;
                    xml.LoadXml(strXML);
                    DataTable dtTemp = CreateOrderDetailTableStructure();
                    XmlNodeList xnList = xml.SelectNodes("/DocumentElement/OrderDetailTable");
                    foreach (XmlNode xn in xnList)
                    {
                        DataRow dr = dtTemp.NewRow();
                        if (xn["CustomerOrderId"] != null)
                            dr["CustomerOrderId"] = xn["CustomerOrderId"].InnerText;
                        else
                            dr["CustomerOrderId"] = Guid.Empty.ToString();
                        if (xn["CustomerOrderNo"] != null)
                            dr["CustomerOrderNo"] = xn["CustomerOrderNo"].InnerText;
                        else
                            dr["CustomerOrderNo"] = "";
                        if (xn["PendingQty"] != null)
                        {
                            dr["PendingQty"] = xn["PendingQty"].InnerText;
                            string TmpQty = Convert.ToString(xn["PendingQty"].InnerText).Trim();
                            if (TmpQty == string.Empty) TmpQty = "0";
                            ttlQty += Convert.ToInt32(TmpQty);
                        }
                        else
                            dr["PendingQty"] = "";
                        if (xn["OrderTranseId"] != null)
                            dr["OrderTranseId"] = xn["OrderTranseId"].InnerText;
                        else
                            dr["OrderTranseId"] = Guid.Empty.ToString();
                        if (xn["PourQty"] != null)
                        {
                            dr["PourQty"] = xn["PourQty"].InnerText;
                            string TmpQty = xn["PourQty"].InnerText.ToString();
                            TmpQty = TmpQty.Trim(); if (TmpQty == string.Empty) TmpQty = "0";
                            ttlQty += Convert.ToInt32(TmpQty);
                        }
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
                        //For Edit all selected order id need
                        if (xn["CastingHeatCodeID"] != null)
                            dr["CastingHeatCodeID"] = xn["CastingHeatCodeID"].InnerText;
                        else
                            dr["CastingHeatCodeID"] = Guid.Empty.ToString();
                        dtTemp.Rows.Add(dr);
                    }
                    dtOrderDetails = dtTemp.Copy();
                    if (!dtOrderDetails.IsNullOrEmpty() && obj.PAGENAME != "Molding")
                        dtOrderDetails = AutoMapOrders(dtOrderDetails, Convert.ToInt32(tmppor), OldPouredQty, obj.PAGENAME);
                }
                else
                {
                    // With no stored XML, the orders come from the database: through the molding
                    // provider for Molding and through the pouring provider for every other page.
                    if (obj.PAGENAME == "Molding")
                    {
                        MoldingEntryContext _MoldingEntryContext = new MoldingEntryContext()
                        {
                            CASTINGID = obj.CastingId,
                            PLANMASTERID = obj.PlanMasterID,
                            PRINTORDERNO = pageConfiguration.PrintOrderNo,
                            MOLDINGENTRYMASTERID = obj.MoldingEntryMasterId
                        };
                        dtOrderDetails = await _MoldingEntryDataProvider.FetchCustomerOrderDetailsForMoldingAsync(_MoldingEntryContext);
                    }
                    else
                    {
                        dtOrderDetails = await _PouringDataProvider.FetchCustomerOrderDetailsPouringForMeltingAsync(obj);
                    }
                    // An empty or null result is given the six core columns so later code can
                    // index PourQty and the others without failing. AutoMapOrders leaves a table
                    // with no rows unchanged.
                    if (dtOrderDetails == null || !(dtOrderDetails.Rows.Count > 0)) //not mapped
                    {
                        if (dtOrderDetails == null)
                            dtOrderDetails = new DataTable();
                        if (!dtOrderDetails.Columns.Contains("CustomerOrderId"))
                            dtOrderDetails.Columns.Add("CustomerOrderId");
                        if (!dtOrderDetails.Columns.Contains("CustomerOrderNo"))
                            dtOrderDetails.Columns.Add("CustomerOrderNo");
                        if (!dtOrderDetails.Columns.Contains("PendingQty"))
                            dtOrderDetails.Columns.Add("PendingQty");
                        if (!dtOrderDetails.Columns.Contains("OrderTranseId"))
                            dtOrderDetails.Columns.Add("OrderTranseId");
                        if (!dtOrderDetails.Columns.Contains("PourQty"))
                            dtOrderDetails.Columns.Add("PourQty");
                        if (!dtOrderDetails.Columns.Contains("BatchStock"))
                            dtOrderDetails.Columns.Add("BatchStock");
                    }

                    // The target is the full AvailablePourQty; AutoMapOrders then moves only its
                    // difference from what the fetched rows already hold.
                    int TotalQtys = Convert.ToInt32(tmppor);
                    int TmpPndgQty = TotalQtys;

                    if (obj.PAGENAME != "Molding")
                        dtOrderDetails = AutoMapOrders(dtOrderDetails, TotalQtys, OldPouredQty, obj.PAGENAME);
                }
            }

            if (!dtOrderDetails.IsNullOrEmpty())
            {
                // On Molding, the rows are refilled from scratch whenever their PourQty total
                // differs from the target. Each row in turn takes up to PendingQty minus
                // AlreadyPouredQty; rows with no room, or past the target, get 0; any target
                // beyond the combined room is left unassigned. Example: a target of 12 over rows
                // with room 8 and 6 gives 8 and 4. BatchStock is not touched here.
                if (obj.PAGENAME == "Molding")
                {
                    int RemaintQty = Convert.ToInt32(tmppor);
                    int OrderPouredqty = dtOrderDetails.AsEnumerable().Sum(x => string.IsNullOrEmpty(x.Field<string>("PourQty")) ? 0 : Convert.ToInt32(x.Field<string>("PourQty")));
                    if (!(Convert.ToInt32(OrderPouredqty) == RemaintQty))
                    {
                        for (int i = 0; i < dtOrderDetails.Rows.Count; i++)
                        {
                            int Diff = ParseQty(dtOrderDetails.Rows[i]["PendingQty"]) - ParseQty(dtOrderDetails.Rows[i]["AlreadyPouredQty"]);
                            if (Diff > 0 && RemaintQty > 0)
                            {
                                if (Diff >= RemaintQty)
                                {
                                    dtOrderDetails.Rows[i]["PourQty"] = RemaintQty;
                                    RemaintQty = 0;
                                }
                                else
                                {
                                    dtOrderDetails.Rows[i]["PourQty"] = Diff;
                                    RemaintQty = RemaintQty - Diff;
                                }
                            }
                            else
                            {
                                dtOrderDetails.Rows[i]["PourQty"] = 0;
                            }
                        }
                    }
                }
            }

         
            // The table, filled or empty, is flattened to dynamic objects for the caller.
            var response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dtOrderDetails);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Loads BOQ data for the castings in DTBATCH and passes it to the common service's
        /// BOQConsumptionItem, together with the batch grid and any edit-mode consumption rows.
        /// Returns the resulting DataSet flattened to dynamic objects.
        /// </summary>
        public async Task<IEnumerable<object>> TotalCastingsForBOQAsync(PouringRequestContext obj)
        {
            try
            {
                    string CastingId = string.Empty;
                    // Builds a list of quoted Guid strings, each prefixed by a comma, so two batch
                    // rows give ",'g1','g2'" with a leading comma. Rows whose CastingID is not a
                    // Guid are skipped.
                    if (obj.DTBATCH != null && obj.DTBATCH.Rows.Count > 0)
                    {
                        foreach (DataRow dr in obj.DTBATCH.Rows)
                        {
                            Guid castingGuid;
                            if (Guid.TryParse(dr["CastingID"].ToString(), out castingGuid))
                                CastingId = CastingId + ",'" + castingGuid.ToString() + "'";
                        }
                    }
                string PatternId = string.Empty;
                if (obj.DTBATCH != null && obj.DTBATCH.Rows.Count > 0)
                {
                    foreach (DataRow dr in obj.DTBATCH.Rows)
                    {
                        // Guid.Parse throws on non-empty text that is not a Guid, unlike the
                        // TryParse used for CastingID above.
                        if (!string.IsNullOrEmpty(dr["PatternId"].ToString()) && Guid.Parse(dr["PatternId"].ToString()) != Guid.Empty)
                            PatternId = PatternId + ",'" + Guid.Parse(dr["PatternId"].ToString()).ToString() + "'";
                    } 
                }
                List<object> QtyList = new List<object>();                     
                
                // With no valid casting, the first entry falls back to Guid.Empty's text.
                if (!string.IsNullOrEmpty(CastingId))
                    QtyList.Add(CastingId);
                else
                    QtyList.Add(Guid.Empty.ToString());
                QtyList.Add(Convert.ToInt64(obj.BatchId));
                // CastingidString must be set before FetchBOQByCastingIDAsync, which receives only
                // obj.
                obj.CastingidString =(string)QtyList[0];
                var dtBOQ = await _PouringDataProvider.FetchBOQByCastingIDAsync(obj);
                
                DataTable dgvbatch = obj.DTBATCH == null ? new DataTable() : obj.DTBATCH;
                // A null batch table or edit list is replaced by an empty DataTable before being
                // handed to BOQConsumptionItem.
                DataTable dtBOQConsumptionForEdit = obj.bOQsConsumptionEdit == null ? new DataTable() : synoNor.Common.ApplicationHelper.ToDataTable(obj.bOQsConsumptionEdit);
                PouringEntry pouringEntry = new PouringEntry();
                var dsBOQ = await _commonService.BOQConsumptionItem(obj, dtBOQ, dgvbatch, dtBOQConsumptionForEdit, null, "");
                var response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataSetToDynamicList(dsBOQ);
                
                return await Task.FromResult(response);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Delegates the batch-quantity assignment to the common service and flattens the returned
        /// DataSet.
        /// </summary>
        public async Task<IEnumerable<object>> AssignBatchQtyAsync(PouringRequestContext obj)
        {
            var ds = await _commonService.AssignBatchQty(obj);
            var response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Fetches production casting rows from the pouring data provider and flattens the table
        /// into dynamic objects.
        /// </summary>
        public async Task<IEnumerable<object>> FetchProductionCastingData(PouringRequestContext obj)
        {
            var dt = await _PouringDataProvider.FetchProductionCastingData(obj);
            var response = synoNor.Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
    }
}
