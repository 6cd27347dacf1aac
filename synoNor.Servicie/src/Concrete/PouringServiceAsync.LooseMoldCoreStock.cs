/*
 * Supports pouring entry for core stock and loose molds by working on DataTables carried in a
 * PouringRequestContext. Two helpers queue UI key-value instructions for the all-core alert
 * controls through AddKeyValue. A validator compares planned pour quantities with available molds,
 * and also counts quantities already saved for patterns that CheckPatternIsLooseOrNotAsync reports
 * as loose. ManageTotalCoreConsumeAsync merges stored mold-wise core rows with the current core
 * stock, rolls them up per core box, writes both tables back to the request and returns them in a
 * DataSet. The remaining methods build casting-wise order rows from grid, item or planning data
 * and expose them as dictionary lists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;
using synoNor.Common;
using synoNor.Servicie.Interface;
using synoNor.Common.Helper;
using System.Web.UI.WebControls;
using DAL.Models.Request;
using synoNor.Db;

namespace synoNor.Servicie.Concrete
{
    public partial class PouringServiceAsync : ServiceBase, IPouringServiceAsync
    {
        #region CoreStockInCaseLooseMold
        /// <summary>
        /// Queues two Visible instructions, one for the core stock link and one for the all-core
        /// alert picture box, each valued "True" or "False" from result. Each AddKeyValue return is
        /// stored back into obj.DTKEYVALUE, so the second entry builds on the first, and that
        /// accumulated table is returned.
        /// </summary>
        public async Task<DataTable> SetCoreVisibilityAll(PouringRequestContext obj, bool result)
        {
            return await Task.Run(() =>
            {
                obj.DTKEYVALUE = AddKeyValue(obj, "lnkCoreStockAll", "Visible", result.ToString());
                obj.DTKEYVALUE = AddKeyValue(obj, "ALertpicBoxCoreAll", "Visible", result.ToString());

                return obj.DTKEYVALUE;
            });
        }
        /// <summary>
        /// Sets the all-core alert image to GreenSignal when result is true and RedAlert otherwise.
        /// It then records result under the CoreStockStatusAll key with the property name as given,
        /// so callers can read the status back from the same key-value table that is returned.
        /// </summary>
        public async Task<DataTable> setCoreConsumptionStatusAll(PouringRequestContext obj, bool result)
        {
            return await Task.Run(() =>
            {

                if (result)
                {
                    obj.DTKEYVALUE = AddKeyValue(obj, "ALertpicBoxCoreAll", "Image", "GreenSignal");
                }
                else
                {
                    obj.DTKEYVALUE = AddKeyValue(obj, "ALertpicBoxCoreAll", "Image", "RedAlert");
                }

                obj.DTKEYVALUE = AddKeyValue(obj, "CoreStockStatusAll", "_ProductionEntrySandInputParameters", result.ToString());

                return obj.DTKEYVALUE;
            });
        }

        /// <summary>
        /// Returns obj.DTERROR unchanged when nothing fails, or the table filled by AddErrorData at
        /// the first shortage found. Outside planning-wise mode, or with no planning rows, no check
        /// runs at all.
        /// </summary>
        public async Task<DataTable> ValidateMoldAvailabilityForLoose(PouringRequestContext obj)
        {

            if (obj.ISPLANNINGWISE)
            {

                if (obj.DTPLANNINGITEM != null && obj.DTPLANNINGITEM.Rows.Count > 0)
                {
                    // Groups planning rows by mold type, available mold count and pattern, all as
                    // text, and sums PouredQty_Pln with empty values taken as 0. Example: two rows
                    // for mold type M and pattern P, both with 10 available, pouring 6 and 5, give
                    // one group with 11 poured. Rows of one mold type whose available text differs
                    // fall into separate groups.
                    var moldWiseConsumption = from t in obj.DTPLANNINGITEM.AsEnumerable()
                                              group t by new { MoldTypeId_Pln = Convert.ToString(t["MoldTypeId_Pln"]), AvailableMold_Pln = Convert.ToString(t["AvailableMold_Pln"]), PatternId_Pln = Convert.ToString(t["PatternId_Pln"]) } into g
                                              select new { MoldTypeId_Pln = g.Key.MoldTypeId_Pln, AvailableMold_Pln = g.Key.AvailableMold_Pln, PatternId_Pln = g.Key.PatternId_Pln, PouredQty_Pln = g.Sum(p => string.IsNullOrEmpty(Convert.ToString(p["PouredQty_Pln"])) ? 0 : Convert.ToInt64(p["PouredQty_Pln"])) };

                    // The first check looks only at this entry: a group fails when its available
                    // count is below the summed pour, so the 11 against 10 above fails. Groups
                    // with an empty available value are skipped.
                    var insufficientMolds = moldWiseConsumption.Where(x => !string.IsNullOrEmpty(x.AvailableMold_Pln) && Convert.ToInt64(x.AvailableMold_Pln) < x.PouredQty_Pln);
                    if (insufficientMolds != null && insufficientMolds.Any())
                    {
                        obj.DTERROR = AddErrorData(obj, "You entered mold qty greater than available mold.");
                        return obj.DTERROR;
                    }
                    // The second check also counts what is already saved for the same pattern and
                    // mold type. moldWiseConsumption is a deferred query, so this loop groups the
                    // planning rows again.
                    if(obj.DTMOLDTYPEIDXML!=null && obj.DTMOLDTYPEIDXML.Rows.Count>0)
                    {//checking for loose molds which already are saved in db
                        foreach (var item in moldWiseConsumption)
                        {
                            // Groups without a pattern or with nothing poured are skipped.
                            // PatternId_Pln must parse as a Guid, otherwise Guid.Parse throws.
                            if (!string.IsNullOrEmpty(item.PatternId_Pln.ToString()) && !string.IsNullOrEmpty(item.PouredQty_Pln.ToString()) && Convert.ToInt64(item.PouredQty_Pln )> 0)
                            {
                                var patternCheckObj = new PouringRequestContext
                                {
                                    PatternId = Guid.Parse(item.PatternId_Pln.ToString())
                                };
                                // Only patterns for which the lookup returns 1 are treated as
                                // loose and checked against saved quantities.
                                int patternType = await CheckPatternIsLooseOrNotAsync(patternCheckObj);
                                if (patternType == 1)
                                {
                                    var moldExists = obj.moldTypeIdXMLs.Where(x => x.PatternId == Guid.Parse(item.PatternId_Pln.ToString()) && x.MoldType == Guid.Parse(item.MoldTypeId_Pln.ToString()));
                                    if (moldExists.Any())
                                    {
                                        // Sums PourQty over every saved entry in
                                        // obj.moldTypeIdXMLs with the same pattern and mold type.
                                        // Example: available 10, saved 4 and 3, now pouring 4
                                        // gives 10 - (7 + 4) = -1, which fails.
                                        int alreadyPouredQty = obj.moldTypeIdXMLs.Where(x => x.PatternId == Guid.Parse(item.PatternId_Pln.ToString()) && x.MoldType == Guid.Parse(item.MoldTypeId_Pln.ToString())).Sum(x => string.IsNullOrEmpty(x.PourQty.ToString()) ? 0 : Convert.ToInt32(x.PourQty));
                                        if (!string.IsNullOrEmpty(item.AvailableMold_Pln) && Convert.ToInt32(item.AvailableMold_Pln) - (alreadyPouredQty + item.PouredQty_Pln) < 0)
                                        {
                                            obj.DTERROR = AddErrorData(obj, "You entered mold qty greater than available mold.");
                                            return obj.DTERROR;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }


            return obj.DTERROR;
        }

        /// <summary>
        /// Builds the mold-wise core table MOLDWISECOREAL and its per-core-box total COREALL from
        /// the stored mold-wise rows and the current core stock. Both are assigned to
        /// request.DTMOLDWISECOREALL and request.DTCOREALL and returned in one DataSet, in that
        /// order.
        /// </summary>
        public async Task<DataSet> ManageTotalCoreConsumeAsync(PouringRequestContext request)
        {
            try
            {
                // Create Data Table

                DataSet ds = new DataSet();
                // Missing input tables are replaced by empty ones, so the row counts checked below
                // never hit null.
                DataTable dtitementry = request.DTITEMINVENTORY != null ? request.DTITEMINVENTORY : new DataTable();
                DataTable dtPresentCore = request.DTCORESTOCK != null ? request.DTCORESTOCK : new DataTable();

                // When DTCORESTOCK is given, these columns are dropped from that same table
                // object, so the caller's table loses them too. The ItemArray copy below is
                // positional, so after this removal the core stock columns must be in the same
                // order as DTMOLDWISECOREALL's.
                if (dtPresentCore != null && dtPresentCore.Rows.Count > 0)
                {
                    if (dtPresentCore.Columns.Contains("CastingID"))
                        dtPresentCore.Columns.Remove("CastingID");
                    if (dtPresentCore.Columns.Contains("PatternId"))
                        dtPresentCore.Columns.Remove("PatternId");
                }


                DataTable dtPresentCore1 = new DataTable();

                //STEP1 :REMOVE CURRENT MOLD TYPE ID DATA FROM DTMOLDWISECOREALL 
                if (request.DTMOLDWISECOREALL != null && request.DTMOLDWISECOREALL.Rows.Count > 0)
                {

                    DataTable dtMoldWiseCoreOld = request.DTMOLDWISECOREALL.Copy();



                    DataTable dtMoldWiseCoreOld1 = dtMoldWiseCoreOld.Clone();
                    dtMoldWiseCoreOld1.Columns["CoreBoxID"].DataType = typeof(string);
                    dtMoldWiseCoreOld1.Columns["MoldTypeId"].DataType = typeof(string);

                    foreach (DataRow row in dtMoldWiseCoreOld.Rows)
                    {
                        dtMoldWiseCoreOld1.ImportRow(row);
                    }

                    // Collects the current item entry's mold types as a quoted, comma-separated
                    // list for a DataTable filter. Example: rows with mold types a and b give 'a',
                    // 'b'.
                    string Moldidd = "";
                    if (dtitementry != null && dtitementry.Rows.Count > 0)
                    {
                        for (int row = 0; row < dtitementry.Rows.Count; row++)
                        {
                            // Rows whose MoldTypeId is missing, empty or Guid.Empty are left out.
                            // A non-empty value that is not a Guid makes Guid.Parse throw.
                            if (dtitementry.Columns.Contains("MoldTypeId") && !string.IsNullOrEmpty(Convert.ToString(dtitementry.Rows[row]["MoldTypeId"])) && Guid.Parse(dtitementry.Rows[row]["MoldTypeId"].ToString()) != Guid.Empty)
                            {
                                if (Moldidd == "")
                                    Moldidd = "'" + dtitementry.Rows[row]["MoldTypeId"].ToString() + "'";
                                else
                                    Moldidd = Moldidd + ", '" + dtitementry.Rows[row]["MoldTypeId"].ToString() + "'";
                            }
                        }

                    }

                    if (Moldidd != "" && request.DTMOLDWISECOREALL != null &&
                        request.DTMOLDWISECOREALL.Rows.Count > 0)
                    {

                        DataTable dtOldMoldWiseCoreAll = request.DTMOLDWISECOREALL.Copy();

                        // Keeps only stored rows that belong to other mold types, because the
                        // current molds' cores come fresh from the core stock. If every stored row
                        // is for a current mold, or no current mold is known, dtPresentCore1
                        // becomes null and the fallbacks below decide.
                        if (dtOldMoldWiseCoreAll != null && dtOldMoldWiseCoreAll.Rows.Count > 0 && dtOldMoldWiseCoreAll.Select("MoldTypeId Not in (" + Moldidd + ")").Any())
                        {
                            dtPresentCore1 = dtOldMoldWiseCoreAll.Select("MoldTypeId Not in (" + Moldidd + ")").CopyToDataTable();
                        }
                        else
                            dtPresentCore1 = null;
                    }
                    else
                        dtPresentCore1 = null;

                    // Merge order: the other molds' stored rows plus the current core stock; else
                    // the current stock alone; else the full stored table. The last case happens
                    // when every stored row belongs to a current mold and there is no stock.
                    if (dtPresentCore1 != null && dtPresentCore1.Rows.Count > 0)
                    {
                        if (dtPresentCore != null && dtPresentCore.Rows.Count > 0)
                        {
                            foreach (DataRow dr in dtPresentCore.Rows)
                            {
                                dtPresentCore1.Rows.Add(dr.ItemArray);
                            }
                        }
                    }
                    else if (dtPresentCore != null && dtPresentCore.Rows.Count > 0)
                        dtPresentCore1 = dtPresentCore.Copy();
                    else if (request.DTMOLDWISECOREALL != null && request.DTMOLDWISECOREALL.Rows.Count > 0)
                        dtPresentCore1 = request.DTMOLDWISECOREALL.Copy();
                    else
                        dtPresentCore1 = null;


                }
                else
                {
                    // With no stored rows, the current stock is the whole result. With neither,
                    // both request tables are reset to empty named tables and returned at once.
                    if (dtPresentCore != null && dtPresentCore.Rows.Count > 0)
                        dtPresentCore1 = dtPresentCore.Copy();
                    else
                    {
                        request.DTMOLDWISECOREALL = new DataTable();
                        request.DTCOREALL = new DataTable();
                        request.DTMOLDWISECOREALL.TableName = "MOLDWISECOREAL";
                        request.DTCOREALL.TableName = "COREALL";
                        ds.Tables.Add(request.DTMOLDWISECOREALL);
                        ds.Tables.Add(request.DTCOREALL);
                        return ds;
                    }
                }

                // dtPresentCore1 always has rows at this point, because each path that would leave
                // it null or empty has either returned or fallen back to a non-empty copy.
                DataTable dtPresentCore2 = new DataTable();

                // STEP 3:COPY EXISTING row (dtPresentCore1)COLUMNS IN DATATABLE NEWCORE this is the TABLE WHICH WE ARE GOING TO SAVE
                dtPresentCore2 = dtPresentCore1.Clone();
                // Column types are changed on the empty clone, before any row exists, and
                // ImportRow then converts each value into the new types. The text columns become
                // strings so the grouping can read them with Field<string>, and both consumption
                // columns become long for summing.
                dtPresentCore2.Columns["CoreBoxID"].DataType = typeof(string);
                dtPresentCore2.Columns["CoreBoxName"].DataType = typeof(string);
                dtPresentCore2.Columns["Qty"].DataType = typeof(string);
                dtPresentCore2.Columns["CoreperCasting"].DataType = typeof(string);
                dtPresentCore2.Columns["ViewQty"].DataType = typeof(string);
                dtPresentCore2.Columns["Stock"].DataType = typeof(string);
                dtPresentCore2.Columns["CoreConsumption"].DataType = typeof(long);
                dtPresentCore2.Columns["CoreConsumedQty"].DataType = typeof(long);


                foreach (DataRow row in dtPresentCore1.Rows)
                {
                    dtPresentCore2.ImportRow(row);
                }

                //  STEP:5 CREATE COREALL (COREBOX WISE CONSUMPTION)
                DataTable dtMoldWiseCoreAll = dtPresentCore2.AsEnumerable().GroupBy(p => p.Field<string>("CoreBoxID")).Select(g =>
                {
                    // Builds one row per CoreBoxID: descriptive fields come from the group's first
                    // row, and both consumption columns are summed over all its rows. Example:
                    // core box A with 4 consumed for mold M1 and 6 for M2 gives one A row with
                    // CoreConsumption 10. Columns not set here stay null.
                    DataRow gRow = dtPresentCore2.NewRow();
                    gRow["CoreBoxName"] = g.First().Field<string>("CoreBoxName");
                    gRow["CoreBoxID"] = g.First().Field<string>("CoreBoxID");
                    gRow["Qty"] = g.First().Field<string>("Qty");
                    gRow["CoreperCasting"] = g.First().Field<string>("CoreperCasting");
                    gRow["ViewQty"] = g.First().Field<string>("ViewQty");
                    gRow["Stock"] = g.First().Field<string>("Stock");
                    gRow["CoreConsumption"] = g.Sum(r => (Convert.ToString(r.Field<long>("CoreConsumption"))).IsNullOrEmpty() ? 0 : r.Field<long>("CoreConsumption"));
                    gRow["CoreConsumedQty"] = g.Sum(r => (Convert.ToString(r.Field<long>("CoreConsumedQty"))).IsNullOrEmpty() ? 0 : r.Field<long>("CoreConsumedQty"));

                    return gRow;
                }).CopyToDataTable();

                //   STEP 6: ASSIGN DTMOLDWISECOREALL (MOLDWISE) AND DTCOREALL (CORESTOCK) TABLE TO REQUEST OBJECT
                request.DTMOLDWISECOREALL = dtPresentCore2.Copy();
                // The request holds copies, and those same copy objects are the ones placed in the
                // DataSet, so a change through either is seen by both.
                request.DTCOREALL = dtMoldWiseCoreAll.Copy();
                request.DTMOLDWISECOREALL.TableName = "MOLDWISECOREAL";
                request.DTCOREALL.TableName = "COREALL";
                ds.Tables.Add(request.DTMOLDWISECOREALL);
                ds.Tables.Add(request.DTCOREALL);
                return ds;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        /// <summary>
        /// Builds one row per casting with its available pour quantity and order XML. The source
        /// depends on state: edit mode reads the batch grid, otherwise item entry rows when
        /// present, otherwise selected planning rows. PouredQty and OldPouredQty start at 0,
        /// OrderNo is empty, and PlanQty is never filled.
        /// </summary>
        public async Task<DataTable> GetCastingWiseOrderTable(PouringRequestContext obj)
        {
            return await Task.Run(() =>
            {
                int ISFROMEDIT = obj.ISFROMEDIT;
                // A null EDITCASTINGID becomes an empty string, so the text comparison below still
                // works.
                string EDITCASTINGID = obj.EDITCASTINGID == null ? "" : obj.EDITCASTINGID;
                DataTable dtCastingWiseOrder = new DataTable();
                dtCastingWiseOrder.Columns.Add("CastingId", typeof(Guid));
                dtCastingWiseOrder.Columns.Add("CastingName", typeof(string));
                dtCastingWiseOrder.Columns.Add("CastingCode", typeof(string));
                dtCastingWiseOrder.Columns.Add("AvailablePourQty", typeof(string));
                dtCastingWiseOrder.Columns.Add("OrderXml", typeof(string));
                dtCastingWiseOrder.Columns.Add("OrderNo", typeof(string));
                dtCastingWiseOrder.Columns.Add("PouredQty", typeof(string));
                dtCastingWiseOrder.Columns.Add("PlanQty", typeof(string));
                dtCastingWiseOrder.Columns.Add("OldPouredQty", typeof(string));

                DataRow newrow = null;

                #region Casting grid

                DataTable dtGridData = obj.DTBATCH;
                DataTable dtitementry = obj.DTITEMINVENTORY;
                if ((ISFROMEDIT == 1) && dtGridData != null)
                {
                    foreach (DataRow drt in dtGridData.Rows)
                    {
                        // In edit mode only grid rows whose CastingID text equals EDITCASTINGID
                        // are taken. Their OkQnty becomes the available quantity, and their
                        // existing OrderDetails XML is kept.
                        if (Convert.ToString(drt["CastingID"]) == EDITCASTINGID)
                        {
                            newrow = dtCastingWiseOrder.NewRow();
                            newrow["CastingId"] = Convert.ToString(drt["CastingID"]);
                            newrow["CastingName"] = Convert.ToString(drt["CastingName"]);
                            newrow["CastingCode"] = Convert.ToString(drt["CastingCode"]);
                            newrow["AvailablePourQty"] = Convert.ToString(drt["OkQnty"]);
                            newrow["OrderXml"] = Convert.ToString(drt["OrderDetails"]);
                            newrow["OrderNo"] = "";
                            newrow["PouredQty"] = 0;
                            newrow["OldPouredQty"] = 0;
                            dtCastingWiseOrder.Rows.Add(newrow);
                        }
                    }
                }
                else if (dtitementry != null && dtitementry.Rows.Count > 0)
                {
                    // Item entry row i is paired with planning row i by position, so both tables
                    // must list the same items in the same order. Without a planning row at that
                    // index, the pour quantity is 0.
                    DataTable dtITEMPLAN = obj.DTITEMINVENTORYPLN;
                    if (dtitementry != null)
                    {
                        for (int i = 0; i < dtitementry.Rows.Count; i++)
                        {
                            DataTable dtCasting = new DataTable();
                            // CastingDetails holds XML whose /DocumentElement/CastingDetails nodes
                            // each describe one casting. All eight child elements are read by name
                            // from each node.
                            if (dtitementry.Rows[i]["CastingDetails"] != null && dtitementry.Rows[i]["CastingDetails"].ToString() != string.Empty)
                            {

                                dtCasting.Columns.Add("CastingName");
                                dtCasting.Columns.Add("CastingCode");
                                dtCasting.Columns.Add("CastingID");
                                dtCasting.Columns.Add("Cavity");
                                dtCasting.Columns.Add("AvailableCavity");
                                dtCasting.Columns.Add("CastingNetWeight");
                                dtCasting.Columns.Add("GrossWeight");
                                dtCasting.Columns.Add("PatternId");

                                XmlDocument doc = new XmlDocument();
                                doc.LoadXml(dtitementry.Rows[i]["CastingDetails"].ToString());
                                XmlNodeList xnList = doc.SelectNodes("/DocumentElement/CastingDetails");
                                foreach (XmlNode xn in xnList)
                                {
                                    DataRow row = dtCasting.NewRow();
                                    row["CastingName"] = xn["CastingName"].InnerText;
                                    row["CastingCode"] = xn["CastingCode"].InnerText;
                                    row["CastingID"] = xn["CastingID"].InnerText;
                                    row["Cavity"] = xn["Cavity"].InnerText;
                                    row["AvailableCavity"] = xn["AvailableCavity"].InnerText;
                                    row["CastingNetWeight"] = xn["CastingNetWeight"].InnerText;
                                    row["GrossWeight"] = xn["GrossWeight"].InnerText;
                                    row["PatternId"] = xn["PatternId"].InnerText;
                                    dtCasting.Rows.Add(row);
                                }

                            }
                            for (int j = 0; j < dtCasting.Rows.Count; j++)
                            {
                                // Casting codes are matched in a Select filter with single quotes
                                // doubled, so a code containing a quote does not break the
                                // expression. A code seen in an earlier item row is skipped, so
                                // its first quantity stands and later ones are not added, unlike
                                // in the planning path.
                                DataRow[] dr = dtCastingWiseOrder.Select("CastingCode = '" + dtCasting.Rows[j]["CastingCode"].ToString().Replace("'", "''") + "'");
                                if (dr.Length == 0)
                                {
                                    newrow = dtCastingWiseOrder.NewRow();
                                    newrow["CastingId"] = dtCasting.Rows[j]["CastingID"].ToString();
                                    newrow["CastingName"] = dtCasting.Rows[j]["CastingName"].ToString();
                                    newrow["CastingCode"] = dtCasting.Rows[j]["CastingCode"].ToString();
                                    if (dtITEMPLAN != null && i < dtITEMPLAN.Rows.Count)
                                    {
                                        // Available pour is the planned mold count times the
                                        // casting's cavity. Example: PouredQty_Pln 5 and Cavity 2
                                        // give 10, and an empty PouredQty_Pln gives 0.
                                        newrow["AvailablePourQty"] = Convert.ToInt32((dtITEMPLAN.Rows[i]["PouredQty_Pln"] != null && dtITEMPLAN.Rows[i]["PouredQty_Pln"].ToString() != "") ? dtITEMPLAN.Rows[i]["PouredQty_Pln"] : 0) * Convert.ToInt32(dtCasting.Rows[j]["Cavity"].ToString());
                                    }
                                    else
                                    {
                                        newrow["AvailablePourQty"] = Convert.ToInt32(0);
                                    }
                                    // On Update, the order XML comes from the first batch row with
                                    // the same CastingId. Without a match, OrderXml stays null
                                    // rather than empty.
                                    if (obj.ButtonAdd == "Update" && dtGridData != null)
                                    {
                                        foreach (DataRow dr1 in dtGridData.Rows)
                                        {
                                            string castingid = Convert.ToString(dr1["CastingId"]);
                                            if (castingid == Convert.ToString(newrow["CastingId"]))
                                            {
                                                newrow["OrderXml"] = Convert.ToString(dr1["OrderDetails"]); break;
                                            }
                                        }
                                    }
                                    else { newrow["OrderXml"] = ""; }
                                    newrow["OrderNo"] = "";
                                    newrow["PouredQty"] = 0;
                                    newrow["OldPouredQty"] = 0;
                                    dtCastingWiseOrder.Rows.Add(newrow);
                                }
                            }
                        }
                    }

                }
                else
                {
                    
                    DataTable dtITEMPLAN = new DataTable();
                    if (obj.DTITEMINVENTORYPLN != null && obj.DTITEMINVENTORYPLN.Rows.Count > 0)
                    {

                        dtITEMPLAN = obj.DTITEMINVENTORYPLN.Copy();
                        dtITEMPLAN.AcceptChanges();
                        // Only planning rows ticked in MoldSelection_Pln count. With none ticked,
                        // dtITEMPLAN becomes null, the loop adds nothing and an empty table is
                        // returned.
                        var MoldWiseRow = dtITEMPLAN.AsEnumerable().Where(x => x.Field<bool>("MoldSelection_Pln"));

                        if (MoldWiseRow.Any())
                            dtITEMPLAN = MoldWiseRow.CopyToDataTable();
                        else
                            dtITEMPLAN = null;
                    }

                    for (int i = 0; dtITEMPLAN != null && i < dtITEMPLAN.Rows.Count; i++)
                    {
                        DataTable dtCasting = new DataTable();
                        if (!string.IsNullOrEmpty(Convert.ToString(dtITEMPLAN.Rows[i]["CastingDetails_Pln"])))
                        {
                            dtCasting.Columns.Add("CastingName");
                            dtCasting.Columns.Add("CastingCode");
                            dtCasting.Columns.Add("CastingID");
                            dtCasting.Columns.Add("Cavity");
                            dtCasting.Columns.Add("AvailableCavity");
                            dtCasting.Columns.Add("CastingNetWeight");
                            dtCasting.Columns.Add("GrossWeight");
                            dtCasting.Columns.Add("PatternId");

                            XmlDocument doc = new XmlDocument();
                            doc.LoadXml(dtITEMPLAN.Rows[i]["CastingDetails_Pln"].ToString());
                            XmlNodeList xnList = doc.SelectNodes("/DocumentElement/CastingDetails");
                            foreach (XmlNode xn in xnList)
                            {
                                DataRow row = dtCasting.NewRow();
                                row["CastingName"] = xn["CastingName"].InnerText;
                                row["CastingCode"] = xn["CastingCode"].InnerText;
                                row["CastingID"] = xn["CastingID"].InnerText;
                                row["Cavity"] = xn["Cavity"].InnerText;
                                row["AvailableCavity"] = xn["AvailableCavity"].InnerText;
                                row["CastingNetWeight"] = xn["CastingNetWeight"].InnerText;
                                row["GrossWeight"] = xn["GrossWeight"].InnerText;
                                row["PatternId"] = xn["PatternId"].InnerText;
                                dtCasting.Rows.Add(row);
                            }
                        }
                        for (int j = 0; j < dtCasting.Rows.Count; j++)
                        {
                            // Adds this row's pour times cavity to any existing row with the same
                            // name and code, so a casting poured in several selected molds totals
                            // across them. Example: casting C with 3 × cavity 2, then 4 × cavity
                            // 1, ends at 6 + 4 = 10.
                            for (int i1 = 0; i1 < dtCastingWiseOrder.Rows.Count; i1++)
                            {
                                if (dtCastingWiseOrder.Rows[i1]["CastingName"] != null && dtCastingWiseOrder.Rows[i1]["CastingCode"] != null)
                                {
                                    if (dtCasting.Rows[j]["CastingName"].ToString() == dtCastingWiseOrder.Rows[i1]["CastingName"].ToString()
                                        && dtCasting.Rows[j]["CastingCode"].ToString() == dtCastingWiseOrder.Rows[i1]["CastingCode"].ToString()
                                        )
                                    {
                                        dtCastingWiseOrder.Rows[i1]["AvailablePourQty"] = Convert.ToInt32(dtCastingWiseOrder.Rows[i1]["AvailablePourQty"]) + Convert.ToInt32((dtITEMPLAN.Rows[i]["PouredQty_Pln"] != null && dtITEMPLAN.Rows[i]["PouredQty_Pln"].ToString() != "") ? dtITEMPLAN.Rows[i]["PouredQty_Pln"] : 0) * Convert.ToInt32(dtCasting.Rows[j]["Cavity"].ToString() );
                                    }
                                }
                            }

                            // Runs after the accumulation above, so a row inserted here for a new
                            // code holds only its first quantity and is not counted twice.
                            DataRow[] dr = dtCastingWiseOrder.Select("CastingCode = '" + dtCasting.Rows[j]["CastingCode"].ToString().Replace("'", "''") + "'");
                            if (dr.Length == 0)
                            {
                                newrow = dtCastingWiseOrder.NewRow();
                                newrow["CastingId"] = dtCasting.Rows[j]["CastingID"].ToString();
                                newrow["CastingName"] = dtCasting.Rows[j]["CastingName"].ToString();
                                newrow["CastingCode"] = dtCasting.Rows[j]["CastingCode"].ToString();
                                newrow["AvailablePourQty"] = Convert.ToInt32((dtITEMPLAN.Rows[i]["PouredQty_Pln"] != null && dtITEMPLAN.Rows[i]["PouredQty_Pln"].ToString()!="") ? dtITEMPLAN.Rows[i]["PouredQty_Pln"] : 0) * Convert.ToInt32(dtCasting.Rows[j]["Cavity"].ToString());

                                // On Update, the order XML is taken from DTBATCH by CastingId, as
                                // in the item path.
                                if (obj.ButtonAdd == "Update")
                                {
                                    for (int i1 = 0; i1 < obj.DTBATCH.Rows.Count; i1++)
                                    {
                                        string castingid = Convert.ToString(obj.DTBATCH.Rows[i1]["CastingId"]);
                                        if (castingid == Convert.ToString(newrow["CastingId"]))
                                        {
                                            newrow["OrderXml"] = Convert.ToString(obj.DTBATCH.Rows[i1]["OrderDetails"]); break;
                                        }
                                    }
                                }
                                else { newrow["OrderXml"] = ""; }
                                newrow["OrderNo"] = "";
                                newrow["PouredQty"] = 0;
                                newrow["OldPouredQty"] = 0;
                                dtCastingWiseOrder.Rows.Add(newrow);
                            }
                        }
                    }
                }
                #endregion

                return dtCastingWiseOrder;
            });

        }

        /// <summary>
        /// Runs GetCastingWiseOrderTable and turns the result into a list of column-name-to-value
        /// dictionaries through GlobleFunctionsHelper.ConvertDataTableToDynamicList.
        /// </summary>
        public async Task<IEnumerable<object>> GetCastingWiseOrderTableAsync(PouringRequestContext obj)
        {
            DataTable DtCastingWiseOrder = new DataTable();
            DtCastingWiseOrder = await GetCastingWiseOrderTable(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(DtCastingWiseOrder);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Same conversion for the added-castings table, so a null result from GetAddedCastingsData
        /// goes to the helper as is.
        /// </summary>
        public async Task<IEnumerable<object>> GetAddedCastingsDataAsync(PouringRequestContext obj)
        {
            DataTable dtAddedCastings = new DataTable();

            dtAddedCastings = await GetAddedCastingsData(obj);

            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dtAddedCastings);

            return await Task.FromResult(response);
        }

        /// <summary>
        /// Projects the batch grid down to CastingId and OrderDetails, one row per grid row in the
        /// same order. It returns null rather than an empty table when DTBATCH is missing or has no
        /// rows, so callers must handle null.
        /// </summary>
        public async Task<DataTable> GetAddedCastingsData(PouringRequestContext obj)
        {
            return await Task.Run(() =>
            {             
                DataTable dtGridData = obj.DTBATCH;
                if (dtGridData != null && dtGridData.Rows.Count>0)
                {
                    DataTable dtNewGridData = new DataTable();
                    dtNewGridData.Columns.Add("CastingId", typeof(string));
                    dtNewGridData.Columns.Add("OrderDetails", typeof(string));

                    for (int i = 0; i < dtGridData.Rows.Count; i++)
                    {
                        DataRow newrow = dtNewGridData.NewRow();
                        newrow["CastingId"] = dtGridData.Rows[i]["CastingId"];
                        newrow["OrderDetails"] = dtGridData.Rows[i]["OrderDetails"];
                        
                        dtNewGridData.Rows.Add(newrow);
                    }

                    return dtNewGridData;
                }
                else
                {
                    return null;
                }
            });
        }

        #endregion
    }
}
