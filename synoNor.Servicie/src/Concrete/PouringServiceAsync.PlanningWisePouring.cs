/*
 * Validates a planning-wise pouring request and builds the batch, mold-type and core-stock tables
 * returned to the caller. Checks run in a fixed order: heat, mold selection, operator, core stock
 * flag, cavity data, poured quantity, duplicate castings, then ValidateMoldAvailabilityForLoose.
 * The first failure returns a result holding only the error table. When core consumption is on,
 * per-core totals are summed from each mold's XML and passed to ManageTotalCoreConsumeAsync. Each
 * selected mold's casting XML is then parsed to add or update batch rows. State travels on the
 * request object (DTBATCH, DTERROR, DTKEYVALUE, DTCOREALL), with later steps reading what earlier
 * ones set, and every table is finally named and flattened by ConvertDataSetToDynamicList.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

using System.Threading.Tasks;
using System.Xml;
using CommonUtilities;
using synoNor.Servicie.Interface;
using synoNor.Common.Helper;
using System.Collections;
using DAL.Models.Request;
using synoNor.Common.Models;
namespace synoNor.Servicie.Concrete
{
    public partial class PouringServiceAsync : ServiceBase, IPouringServiceAsync
    {
        /// <summary>
        /// All input tables arrive on the request. The result is a list built from dsResult: an
        /// early exit carries only the error table, while success carries eight named tables.
        /// </summary>
        public async Task<IEnumerable<object>> AddPlanningWisePouringData(PouringRequestContext obj)
        {
            
            // The application settings decide whether the casting-wise order table is loaded
            // further down. The page settings for the entity decide whether core consumption is
            // checked and summed.
            ApplicationConfiguration applicationConfiguration = _commonService.GetAppConfiguration();
            PageConfiguration pageConfiguration = _commonService.GetPageConfiguration(obj.EntityId);

            // Null input tables are replaced with empty ones, so the later Columns.Count and Rows
            // checks work on real tables. The order and added-castings tables start empty.
            DataTable dtMoldData = obj.DTITEMINVENTORYPLN != null ? obj.DTITEMINVENTORYPLN : new DataTable();
            DataTable dtCavityData = obj.DTCAVITYDATA != null ? obj.DTCAVITYDATA : new DataTable();
            DataTable dtBatch = obj.DTEXISTINGBATCH != null ? obj.DTEXISTINGBATCH : new DataTable();
            DataTable dtMoldType = obj.DTMOLDTYPEID != null ? obj.DTMOLDTYPEID : new DataTable();
            DataTable dtMoldTypeIdXML = obj.DTMOLDTYPEIDXML != null ? obj.DTMOLDTYPEIDXML : new DataTable();
            DataTable DtCastingWiseOrder = new DataTable();
            DataTable DtAddedCastingsData = new DataTable();


            DataSet dsResult = new DataSet();

            // A batch id of zero or below means no heat was chosen. AddErrorData builds the
            // message table, which becomes the only table returned.
            if (obj.BatchId <= 0)
            {
                obj.DTERROR = AddErrorData(obj, "Select Heat No");
                dsResult.Tables.Add(obj.DTERROR);
                List<dynamic> respon = GlobleFunctionsHelper.ConvertDataSetToDynamicList(dsResult);
                return await Task.FromResult(respon);
            }

            // Only rows with MoldSelection_Pln set are kept, so every row must hold a boolean
            // there, because Field<bool> throws on DBNull. CopyToDataTable throws on an empty
            // sequence, which is why Any is tested first and null is used instead.
            EnumerableRowCollection<DataRow> Responsedata = dtMoldData.AsEnumerable().Where(x => x.Field<bool>("MoldSelection_Pln"));
            if (Responsedata.Any())
                dtMoldData = Responsedata.CopyToDataTable();
            else
                dtMoldData = null;
            // Stops the request when the filter above kept no selected mold rows.
            if (dtMoldData.IsNullOrEmpty())
            {
                obj.DTERROR = AddErrorData(obj, "Select casting for production.");
                dsResult.Tables.Add(obj.DTERROR);
                List<dynamic> respon = GlobleFunctionsHelper.ConvertDataSetToDynamicList(dsResult);
                return await Task.FromResult(respon);
            }

            // The selected rows are copied into a clone whose MoulderId_Pln column is typed
            // string, and ImportRow converts each value. This lets the operator check read the
            // column with Field<string> whatever its original type. For example, an integer
            // moulder id 0 becomes "0" and is caught by the Equals("0") test.
            DataTable dtCloned = dtMoldData.Clone();
            if (dtMoldData.Columns.Contains("MoulderId_Pln")) dtCloned.Columns["MoulderId_Pln"].DataType = typeof(string);
            foreach (DataRow row in dtMoldData.Rows)
            {
                dtCloned.ImportRow(row);
            }

            if (dtMoldData.Columns.Contains("MoulderId_Pln"))
            {
                // A blank or "0" moulder on any one selected row blocks the whole request.
                EnumerableRowCollection<DataRow> OperatorSel = dtCloned.AsEnumerable().Where(x => (String.IsNullOrEmpty(x.Field<string>("MoulderId_Pln")) || x.Field<string>("MoulderId_Pln").Equals("0")));
                if (OperatorSel.Any())
                {
                    obj.DTERROR = AddErrorData(obj, "Select Operator");
                    dsResult.Tables.Add(obj.DTERROR);
                    List<dynamic> respon = GlobleFunctionsHelper.ConvertDataSetToDynamicList(dsResult);
                    return await Task.FromResult(respon);
                }
            }
            // With core consumption on, the caller's CORESTOCKSTATUS flag must already be true.
            // This check runs before the per-core totals below are built and compared with stock.
            if (pageConfiguration.CoreConsumption && !obj.CORESTOCKSTATUS)
            {
                obj.DTERROR = AddErrorData(obj, "Not enough stock is available for Core item consumption");
                dsResult.Tables.Add(obj.DTERROR);
                List<dynamic> respon = GlobleFunctionsHelper.ConvertDataSetToDynamicList(dsResult);
                return await Task.FromResult(respon);
            }
            // Cavity data must be present for the request to go on.
            if (dtCavityData.IsNullOrEmpty())
            {
                obj.DTERROR = AddErrorData(obj, "Enter Casting Details.");
                dsResult.Tables.Add(obj.DTERROR);
                List<dynamic> respon = GlobleFunctionsHelper.ConvertDataSetToDynamicList(dsResult);
                return await Task.FromResult(respon);
            }

            // Poured quantity is summed over the selected rows, skipping blank cells.
            // Convert.ToInt32 throws on non-numeric or out-of-range text. For example, rows
            // holding "3", "" and "2" total 5. A total of zero, including the case where every
            // cell is blank, stops the request.
            int totalPouredQty = 0;

            for (int i = 0; i < dtMoldData.Rows.Count; i++)
            {
                if (!String.IsNullOrEmpty(Convert.ToString(dtMoldData.Rows[i]["PouredQty_Pln"])))
                    totalPouredQty += Convert.ToInt32(dtMoldData.Rows[i]["PouredQty_Pln"].ToString());
            }

            if (totalPouredQty == 0)
            {
                obj.DTERROR = AddErrorData(obj, "Enter qty for production.");
                dsResult.Tables.Add(obj.DTERROR);
                List<dynamic> respon = GlobleFunctionsHelper.ConvertDataSetToDynamicList(dsResult);
                return await Task.FromResult(respon);
            }

            // This first pass only looks for duplicates. Each mold's CastingDetails_Pln XML is
            // parsed, and any casting already in the caller's DTBATCH rejects the request before
            // any table is changed.
            for (int i = 0; i < dtMoldData.Rows.Count; i++)
            {
                DataTable dtCastingDetails = new DataTable();

                if (!String.IsNullOrEmpty(Convert.ToString(dtMoldData.Rows[i]["CastingDetails_Pln"])))
                {
                    dtCastingDetails.Columns.Add("CastingName");
                    dtCastingDetails.Columns.Add("CastingCode");
                    dtCastingDetails.Columns.Add("CastingID");
                    dtCastingDetails.Columns.Add("Cavity");
                    dtCastingDetails.Columns.Add("AvailableCavity");
                    dtCastingDetails.Columns.Add("CastingNetWeight");
                    dtCastingDetails.Columns.Add("GrossWeight");
                    dtCastingDetails.Columns.Add("PatternId");
                    // With XmlResolver null, no external resources are fetched while loading. Each
                    // CastingDetails element under DocumentElement becomes one row. A missing
                    // child element makes the indexer return null, so the InnerText access throws.
                    XmlDocument xml = new XmlDocument();
                    xml.XmlResolver = null;
                    xml.LoadXml(dtMoldData.Rows[i]["CastingDetails_Pln"].ToString());
                    XmlNodeList xnList = xml.SelectNodes("/DocumentElement/CastingDetails");
                    foreach (XmlNode xn in xnList)
                    {
                        DataRow dr = dtCastingDetails.NewRow();
                        dr["CastingName"] = xn["CastingName"].InnerText;
                        dr["CastingCode"] = xn["CastingCode"].InnerText;
                        dr["CastingID"] = xn["CastingID"].InnerText;
                        dr["Cavity"] = xn["Cavity"].InnerText;
                        dr["AvailableCavity"] = xn["AvailableCavity"].InnerText;
                        dr["CastingNetWeight"] = xn["CastingNetWeight"].InnerText;
                        dr["GrossWeight"] = xn["GrossWeight"].InnerText;
                        dr["PatternId"] = xn["PatternId"].InnerText;
                        dtCastingDetails.Rows.Add(dr);
                    }
                }

                if (!dtCastingDetails.IsNullOrEmpty())
                {
                    if (!obj.DTBATCH.IsNullOrEmpty())
                    {
                        for (int j = 0; j < obj.DTBATCH.Rows.Count; j++)
                        {
                            // Single quotes in the id are doubled so the DataTable.Select filter
                            // stays a valid string literal. One matching casting is enough to
                            // reject the request.
                            if (dtCastingDetails.Select("CastingID = '" + obj.DTBATCH.Rows[j]["CastingID"].ToString().Replace("'", "''") + "'").Any())
                            {
                                obj.DTERROR = AddErrorData(obj, "Casting already exists.");
                                dsResult.Tables.Add(obj.DTERROR);
                                List<dynamic> respon = GlobleFunctionsHelper.ConvertDataSetToDynamicList(dsResult);
                                return await Task.FromResult(respon);
                            }
                        }
                    }
                }
            }

            // The planning-wise flag and a copy of the selected rows are put on the request before
            // it is passed to ValidateMoldAvailabilityForLoose. Any rows that call returns end the
            // request with those rows as the error table.
            obj.ISPLANNINGWISE = true;
            obj.DTPLANNINGITEM = dtMoldData.Copy();
            obj.DTERROR = await ValidateMoldAvailabilityForLoose(obj);

            if (obj.DTERROR != null && obj.DTERROR.Rows.Count > 0)
            {
                dsResult.Tables.Add(obj.DTERROR);
                List<dynamic> respon = GlobleFunctionsHelper.ConvertDataSetToDynamicList(dsResult);
                return await Task.FromResult(respon);
            }
            // dtCoreStock is created outside the branch because it is added to the result in every
            // successful case, as an empty table when core consumption is off.
            DataTable dtCoreStock = new DataTable();
            if (pageConfiguration.CoreConsumption)
            {

                dtCoreStock.Columns.Add("CoreBoxName");
                dtCoreStock.Columns.Add("CoreBoxID");
                dtCoreStock.Columns.Add("Qty");
                dtCoreStock.Columns.Add("CoreperCasting");
                dtCoreStock.Columns.Add("ViewQty");
                dtCoreStock.Columns.Add("Stock");
                dtCoreStock.Columns.Add("CastingID");
                dtCoreStock.Columns.Add("PatternId");
                dtCoreStock.Columns.Add("CoreConsumption");
                dtCoreStock.Columns.Add("CoreConsumedQty");
                dtCoreStock.Columns.Add("MoldTypeId");

                // Each mold's CoreConsume_Pln XML is read into a DataSet with DTD processing
                // prohibited and no resolver. Only its first table, listing the cores for that
                // mold, is used.
                for (int i = 0; i < dtMoldData.Rows.Count; i++)
                {
                    string strCoreConsumeData = Convert.ToString(dtMoldData.Rows[i]["CoreConsume_Pln"]);
                    if (!String.IsNullOrEmpty(strCoreConsumeData))
                    {
                        System.IO.StringReader theReader = new System.IO.StringReader(strCoreConsumeData);
                        DataSet ds = new DataSet();
                        ds.ReadXml(XmlReader.Create(theReader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }));
                        if (ds != null && ds.Tables.Count > 0 && !ds.Tables[0].IsNullOrEmpty())
                        {
                            DataTable dtMoldWiseCore = ds.Tables[0].Copy();
                            DataTable dtCoreCloned = dtMoldWiseCore.Clone();

                            // The clone retypes the two keys to string and the two consumption
                            // columns to long before import, so the comparisons and sums below see
                            // consistent types. The source XML must supply all four columns,
                            // because Columns[...] returns null for a missing name and setting
                            // DataType on it throws.
                            dtCoreCloned.Columns["CoreBoxID"].DataType = typeof(string);
                            dtCoreCloned.Columns["MoldTypeId"].DataType = typeof(string);
                            dtCoreCloned.Columns["CoreConsumption"].DataType = typeof(long);
                            dtCoreCloned.Columns["CoreConsumedQty"].DataType = typeof(long);

                            foreach (DataRow row in dtMoldWiseCore.Rows)
                            {
                                dtCoreCloned.ImportRow(row);
                            }

                            for (int j = 0; j < dtCoreCloned.Rows.Count; j++)
                            {
                                // Rows are merged by core box and mold type, compared
                                // case-insensitively through ToLower. A match adds both
                                // consumption figures to the existing total row; otherwise a new
                                // row is appended. For example, two molds each consuming 4 of the
                                // same core box and mold type give one row with CoreConsumption 8.
                                string coreBoxID = Convert.ToString(dtCoreCloned.Rows[j]["CoreBoxID"]).ToLower();
                                string moldTypeId = Convert.ToString(dtCoreCloned.Rows[j]["MoldTypeId"]).ToLower();

                                if (!dtCoreStock.IsNullOrEmpty())
                                {
                                    EnumerableRowCollection<DataRow> coreResponse = dtCoreStock.AsEnumerable().Where(x => x.Field<string>("CoreBoxID").ToLower() == coreBoxID && x.Field<string>("MoldTypeId").ToLower() == moldTypeId);
                                    if (coreResponse.Any())
                                    {
                                        // A new row is only appended when no row matches, so this
                                        // loop updates at most one total row.
                                        foreach (DataRow stockRow in dtCoreStock.Rows)
                                        {
                                            if (Convert.ToString(stockRow["CoreBoxID"]).ToLower() == coreBoxID && Convert.ToString(stockRow["MoldTypeId"]).ToLower() == moldTypeId)
                                            {
                                                stockRow["CoreConsumption"] = Convert.ToInt64(stockRow["CoreConsumption"]) + Convert.ToInt64(dtCoreCloned.Rows[j]["CoreConsumption"]);
                                                stockRow["CoreConsumedQty"] = Convert.ToInt64(stockRow["CoreConsumedQty"]) + Convert.ToInt64(dtCoreCloned.Rows[j]["CoreConsumedQty"]);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // A new total row takes its name, quantity, view quantity
                                        // and stock from the first core row seen for this core box
                                        // and mold type. Later matches change only the two
                                        // consumption sums. Casting and pattern are not tied to
                                        // the total.
                                        DataRow drCore = dtCoreStock.NewRow();
                                        drCore["CoreBoxName"] = dtCoreCloned.Rows[j]["CoreBoxName"];
                                        drCore["CoreBoxID"] = dtCoreCloned.Rows[j]["CoreBoxID"];
                                        drCore["Qty"] = dtCoreCloned.Rows[j]["Qty"];
                                        drCore["ViewQty"] = dtCoreCloned.Rows[j]["ViewQty"];
                                        drCore["Stock"] = dtCoreCloned.Rows[j]["Stock"];
                                        drCore["CastingID"] = Guid.Empty;
                                        drCore["PatternId"] = Guid.Empty;
                                        drCore["CoreConsumption"] = dtCoreCloned.Rows[j]["CoreConsumption"];
                                        drCore["CoreConsumedQty"] = dtCoreCloned.Rows[j]["CoreConsumedQty"];
                                        drCore["MoldTypeId"] = dtCoreCloned.Rows[j]["MoldTypeId"];
                                        dtCoreStock.Rows.Add(drCore);
                                    }
                                }
                                else
                                {
                                    // The total table is still empty here, so the first core row
                                    // is copied in without a search, using the same fields as the
                                    // branch above.
                                    DataRow drCore = dtCoreStock.NewRow();
                                    drCore["CoreBoxName"] = dtCoreCloned.Rows[j]["CoreBoxName"];
                                    drCore["CoreBoxID"] = dtCoreCloned.Rows[j]["CoreBoxID"];
                                    drCore["Qty"] = dtCoreCloned.Rows[j]["Qty"];
                                    drCore["ViewQty"] = dtCoreCloned.Rows[j]["ViewQty"];
                                    drCore["Stock"] = dtCoreCloned.Rows[j]["Stock"];
                                    drCore["CastingID"] = Guid.Empty;
                                    drCore["PatternId"] = Guid.Empty;
                                    drCore["CoreConsumption"] = dtCoreCloned.Rows[j]["CoreConsumption"];
                                    drCore["CoreConsumedQty"] = dtCoreCloned.Rows[j]["CoreConsumedQty"];
                                    drCore["MoldTypeId"] = dtCoreCloned.Rows[j]["MoldTypeId"];
                                    dtCoreStock.Rows.Add(drCore);
                                }
                            }
                        }
                    }
                }

                // Key-value entries hide the core stock link and the alert picture box before
                // validation. AddKeyValue's result is stored on DTERROR.
                obj.DTERROR = AddKeyValue(obj, "lnkCoreStock", "Visible", "false");
                obj.DTERROR = AddKeyValue(obj, "ALertpicBoxCore", "Visible", "false");
                if (!dtCoreStock.IsNullOrEmpty())
                {
                    // Stock and CoreConsumption are retyped to string in a clone so Field<string>
                    // can read them, then both are parsed with Convert.ToInt32. Any core whose
                    // stock is below its summed consumption stops the request. For example, stock
                    // "5" against consumption "8" fails, and a non-integer text such as "5.5"
                    // throws.
                    DataTable dtCoreValidation = dtCoreStock.Clone();
                    dtCoreValidation.Columns["Stock"].DataType = typeof(string);
                    dtCoreValidation.Columns["CoreConsumption"].DataType = typeof(string);
                    foreach (DataRow row in dtCoreStock.Rows)
                    {
                        dtCoreValidation.ImportRow(row);
                    }

                    EnumerableRowCollection<DataRow> coreStockNotExist = dtCoreValidation.AsEnumerable().Where(x => Convert.ToInt32(x.Field<string>("Stock")) < Convert.ToInt32(x.Field<string>("CoreConsumption")));
                    if (coreStockNotExist.Any())
                    {
                        obj.DTERROR = AddErrorData(obj, "Not enough stock is available for Core item consumption");
                        dsResult.Tables.Add(obj.DTERROR);
                        List<dynamic> respon = GlobleFunctionsHelper.ConvertDataSetToDynamicList(dsResult);
                        return await Task.FromResult(respon);
                    }
                }

                // The totals go on the request for ManageTotalCoreConsumeAsync. Its MOLDWISECOREAL
                // and COREALL tables, when present, are copied onto the request and are later
                // returned.
                obj.DTCORESTOCK = dtCoreStock.Copy();
                DataSet dsCore = await ManageTotalCoreConsumeAsync(obj);
                if (dsCore != null && dsCore.Tables.Count > 0)
                {
                    if (dsCore.Tables.Contains("MOLDWISECOREAL")) obj.DTMOLDWISECOREALL = dsCore.Tables["MOLDWISECOREAL"].Copy();
                    if (dsCore.Tables.Contains("COREALL")) obj.DTCOREALL = dsCore.Tables["COREALL"].Copy();
                }

                // result turns false when any COREALL row has consumption above stock, compared as
                // double. SetCoreVisibilityAll then gets true in that case.
                // setCoreConsumptionStatusAll runs afterwards, and its output replaces DTKEYVALUE.
                if (obj.DTCOREALL != null && obj.DTCOREALL.Rows.Count > 0)
                {
                    bool result = true;
                    for (int j = 0; j < obj.DTCOREALL.Rows.Count; j++)
                    {
                        if (Convert.ToDouble(obj.DTCOREALL.Rows[j]["CoreConsumption"]) > Convert.ToDouble(obj.DTCOREALL.Rows[j]["Stock"]))
                            result = false;
                    }

                    if (!result)
                        obj.DTKEYVALUE = await SetCoreVisibilityAll(obj, true);
                    else
                        obj.DTKEYVALUE = await SetCoreVisibilityAll(obj, false);

                    obj.DTKEYVALUE = await setCoreConsumptionStatusAll(obj, result);
                }
                else
                    obj.DTKEYVALUE = await SetCoreVisibilityAll(obj, false);
            }

            // The batch table gets this fixed column set only when the caller sent no schema, and
            // a table that already has columns is used as is. The extra BatchID column is added
            // only when ButtonSave is "Save".
            if (dtBatch.Columns.Count == 0)
            {
                dtBatch.Columns.Add("SRNo");
                dtBatch.Columns.Add("BatchNo");
                dtBatch.Columns.Add("BatchId");
                dtBatch.Columns.Add("ProductionDate");
                dtBatch.Columns.Add("ProductionDateTemp");
                dtBatch.Columns.Add("HeatCode");
                dtBatch.Columns.Add("CustomerCode");
                dtBatch.Columns.Add("operatorName");
                dtBatch.Columns.Add("CastingName");
                dtBatch.Columns.Add("CastingCode");
                dtBatch.Columns.Add("NetWeight");
                dtBatch.Columns.Add("GrossWeight");
                dtBatch.Columns.Add("ProdQnty");
                dtBatch.Columns.Add("OkQnty");
                dtBatch.Columns.Add("OurEntryNo");
                dtBatch.Columns.Add("RejQnty");
                dtBatch.Columns.Add("OKQtyWeight");
                dtBatch.Columns.Add("RejectedQtyWeight");
                dtBatch.Columns.Add("SandTypeId");
                dtBatch.Columns.Add("SandType");
                dtBatch.Columns.Add("WaxAssemblyTypeID");
                dtBatch.Columns.Add("CastingID");
                dtBatch.Columns.Add("PatternId");
                dtBatch.Columns.Add("OperatorID");
                dtBatch.Columns.Add("CastCode");
                dtBatch.Columns.Add("MoldTypeIdxML");
                dtBatch.Columns.Add("BOQConsumption");
                dtBatch.Columns.Add("LadleDetails");
                dtBatch.Columns.Add("OrderDetails");
                dtBatch.Columns.Add("JobCardID");
                dtBatch.Columns.Add("Helper");
                if (obj.ButtonSave == "Save") dtBatch.Columns.Add("BatchID");
            }

            // The mold-type and mold-type XML tables follow the same rule: columns are added only
            // when the caller's table has none.
            if (dtMoldType.Columns.Count == 0)
            {
                dtMoldType.Columns.Add("MoldTypeId");
                dtMoldType.Columns.Add("SandTypeId");
                dtMoldType.Columns.Add("PouredQty");
                dtMoldType.Columns.Add("PouredQtyStockUpdate");
                dtMoldType.Columns.Add("Type_Id", typeof(Guid));

            }

            if (dtMoldTypeIdXML.Columns.Count <= 0)
            {
                dtMoldTypeIdXML.Columns.Add("CastingCode");
                dtMoldTypeIdXML.Columns.Add("MoldTypeId");
                dtMoldTypeIdXML.Columns.Add("PourQty");
                dtMoldTypeIdXML.Columns.Add("BatchNo");
                dtMoldTypeIdXML.Columns.Add("BatchId");
                dtMoldTypeIdXML.Columns.Add("MatchPlateId");
                dtMoldTypeIdXML.Columns.Add("JobCardID");
            }

            // The casting-wise order table is loaded only when order-wise pouring and the order
            // pop-up are on and single-piece traceability is off. The edit markers on the request
            // are cleared before GetCastingWiseOrderTable is called with it.
            if (applicationConfiguration.OrderWisePouring == true && applicationConfiguration.IsOrderPopUp != false && applicationConfiguration.SinglePieceCastingTraceability != true)
            {
                obj.ISFROMEDIT = 0;
                obj.EDITCASTINGID = "";
                DtCastingWiseOrder = await GetCastingWiseOrderTable(obj);
            }

            // srNo numbers only the batch rows created in this call, starting at 1, whatever rows
            // dtBatch already holds.
            int srNo = 0;
            // The second pass re-parses each mold's casting XML in the same format as the
            // duplicate check. For each casting it writes a mold-type XML row and adds to or
            // creates a batch row. After the castings, it appends one mold-type row for the mold.
            for (int i = 0; i < dtMoldData.Rows.Count; i++)
            {
                DataTable dtCastingDetails = new DataTable();
                if (!String.IsNullOrEmpty(Convert.ToString(dtMoldData.Rows[i]["CastingDetails_Pln"])))
                {
                    dtCastingDetails.Columns.Add("CastingName");
                    dtCastingDetails.Columns.Add("CastingCode");
                    dtCastingDetails.Columns.Add("CastingID");
                    dtCastingDetails.Columns.Add("Cavity");
                    dtCastingDetails.Columns.Add("AvailableCavity");
                    dtCastingDetails.Columns.Add("CastingNetWeight");
                    dtCastingDetails.Columns.Add("GrossWeight");
                    dtCastingDetails.Columns.Add("PatternId");
                    XmlDocument xml = new XmlDocument();
                    xml.XmlResolver = null;
                    xml.LoadXml(dtMoldData.Rows[i]["CastingDetails_Pln"].ToString());
                    XmlNodeList xnList = xml.SelectNodes("/DocumentElement/CastingDetails");
                    foreach (XmlNode xn in xnList)
                    {
                        DataRow dr = dtCastingDetails.NewRow();
                        dr["CastingName"] = xn["CastingName"].InnerText;
                        dr["CastingCode"] = xn["CastingCode"].InnerText;
                        dr["CastingID"] = xn["CastingID"].InnerText;
                        dr["Cavity"] = xn["Cavity"].InnerText;
                        dr["AvailableCavity"] = xn["AvailableCavity"].InnerText;
                        dr["CastingNetWeight"] = xn["CastingNetWeight"].InnerText;
                        dr["GrossWeight"] = xn["GrossWeight"].InnerText;
                        dr["PatternId"] = xn["PatternId"].InnerText;
                        dtCastingDetails.Rows.Add(dr);
                    }
                }

                for (int j = 0; j < dtCastingDetails.Rows.Count; j++)
                {
                    // A one-row temp table per casting is merged into dtMoldTypeIdXML only when
                    // ButtonAdd is "Add". MissingSchemaAction.Ignore drops any column the target
                    // lacks. PourQty is the mold's pour and is not multiplied by cavity. For
                    // example, a mold with pour 3 and two castings gives two rows, each with
                    // PourQty 3.
                    DataTable dtMoldtypeIdXmlTemp = new DataTable();
                    dtMoldtypeIdXmlTemp.Columns.Add("MoldTypeId");
                    dtMoldtypeIdXmlTemp.Columns.Add("PourQty");
                    dtMoldtypeIdXmlTemp.Columns.Add("CastingCode");
                    dtMoldtypeIdXmlTemp.Columns.Add("BatchNo");
                    dtMoldtypeIdXmlTemp.Columns.Add("BatchId");
                    dtMoldtypeIdXmlTemp.Columns.Add("MatchPlateId");
                    dtMoldtypeIdXmlTemp.Columns.Add("JobCardID");

                    DataRow drMoldtypeIdXml = dtMoldtypeIdXmlTemp.NewRow();
                    drMoldtypeIdXml["MoldTypeId"] = dtMoldData.Rows[i]["MoldTypeId_Pln"].ToString();
                    drMoldtypeIdXml["PourQty"] = !String.IsNullOrEmpty(Convert.ToString(dtMoldData.Rows[i]["PouredQty_Pln"])) ? Convert.ToInt32(dtMoldData.Rows[i]["PouredQty_Pln"]) : 0;
                    drMoldtypeIdXml["CastingCode"] = dtCastingDetails.Rows[j]["CastingCode"].ToString();
                    drMoldtypeIdXml["BatchNo"] = obj.batchno;
                    drMoldtypeIdXml["BatchId"] = obj.BatchId;
                    if (!string.IsNullOrEmpty(Convert.ToString(dtMoldData.Rows[i]["MatchPlateId_Pln"]))) drMoldtypeIdXml["MatchPlateId"] = dtMoldData.Rows[i]["MatchPlateId_Pln"].ToString();
                    if (!string.IsNullOrEmpty(Convert.ToString(dtMoldData.Rows[i]["JobCardID_Pln"]))) drMoldtypeIdXml["JobCardID"] = dtMoldData.Rows[i]["JobCardID_Pln"].ToString();
                    dtMoldtypeIdXmlTemp.Rows.Add(drMoldtypeIdXml);
                    if (obj.ButtonAdd == "Add")
                        dtMoldTypeIdXML.Merge(dtMoldtypeIdXmlTemp, true, MissingSchemaAction.Ignore);
                    // A batch row matches on both casting name and code. Production and OK
                    // quantities grow by pour times cavity, and OK weight grows by that product
                    // times net weight. Operator and customer are replaced by this mold's. For
                    // example, pour 3, cavity 2 and net weight 1.5 add 6 pieces and 9.0 weight.
                    // The break means only the first matching row is updated.
                    bool castingExists = false;
                    foreach (DataRow batchRow in dtBatch.Rows)
                    {
                        if (batchRow["CastingName"] != null && batchRow["CastingCode"] != null)
                        {
                            if (dtCastingDetails.Rows[j]["CastingName"].ToString() == batchRow["CastingName"].ToString() &&
                                dtCastingDetails.Rows[j]["CastingCode"].ToString() == batchRow["CastingCode"].ToString())
                            {
                                int pouredQty = !string.IsNullOrEmpty(Convert.ToString(dtMoldData.Rows[i]["PouredQty_Pln"])) ? Convert.ToInt32(dtMoldData.Rows[i]["PouredQty_Pln"]) : 0;
                                int cavity = Convert.ToInt32(dtCastingDetails.Rows[j]["Cavity"].ToString());
                                double netWeight = Convert.ToDouble(dtCastingDetails.Rows[j]["CastingNetWeight"].ToString());

                                batchRow["ProdQnty"] = Convert.ToInt32(batchRow["ProdQnty"]) + pouredQty * cavity;
                                batchRow["OkQnty"] = Convert.ToInt32(batchRow["OkQnty"]) + pouredQty * cavity;
                                batchRow["OKQtyWeight"] = Convert.ToDouble(batchRow["OKQtyWeight"]) + (pouredQty * cavity * netWeight);
                                batchRow["OperatorName"] = dtMoldData.Rows[i]["MoulderName_Pln"].ToString();
                                batchRow["CustomerCode"] = dtMoldData.Rows[i]["CustomerCode_Pln"].ToString();
                                castingExists = true;
                                break;
                            }
                        }
                    }
                    // On a match, the whole batch table is copied to DTBATCH so the request holds
                    // the new sums.
                    if (castingExists)
                    {
                        obj.DTBATCH = dtBatch.Copy();
                    }
                    else
                    {
                        // ProductionDateTemp is added when the caller's schema lacks it, because
                        // the new row below writes to it.
                        if (!dtBatch.Columns.Contains("ProductionDateTemp"))
                        {
                            dtBatch.Columns.Add("ProductionDateTemp");
                        }
                        // This second lookup uses the casting code alone. A row with the same code
                        // but a different name does not match above, yet it stops a new row being
                        // created here and leads to the update branch.
                        DataRow[] drTemp = dtBatch.Select("CastingCode = '" + dtCastingDetails.Rows[j]["CastingCode"].ToString().Replace("'", "''") + "'");
                        if (drTemp.Length == 0)
                        {
                            // A new batch row starts with the OK quantity equal to production and
                            // zero rejection. It holds the date both as "dd MMM yyyy" text and as
                            // the raw value. WaxAssemblyTypeID takes the mold type id.
                            DataRow drBatch = dtBatch.NewRow();
                            srNo = srNo + 1;
                            drBatch["SrNo"] = srNo;
                            drBatch["OurEntryNo"] = obj.EntryNo;
                            drBatch["BatchNo"] = obj.batchno;
                            drBatch["BatchId"] = obj.BatchId;
                            drBatch["ProductionDate"] = obj.Productiondate.ToString("dd MMM yyyy");
                            drBatch["ProductionDateTemp"] = obj.Productiondate;
                            drBatch["OperatorName"] = dtMoldData.Rows[i]["MoulderName_Pln"].ToString();
                            drBatch["HeatCode"] = "";
                            drBatch["CustomerCode"] = dtMoldData.Rows[i]["CustomerCode_Pln"].ToString();
                            drBatch["CastingCode"] = dtCastingDetails.Rows[j]["CastingCode"].ToString();
                            drBatch["CastingName"] = dtCastingDetails.Rows[j]["CastingName"].ToString();
                            drBatch["NetWeight"] = dtCastingDetails.Rows[j]["CastingNetWeight"].ToString();
                            drBatch["GrossWeight"] = dtCastingDetails.Rows[j]["GrossWeight"].ToString();
                            int pouredQty = !string.IsNullOrEmpty(Convert.ToString(dtMoldData.Rows[i]["PouredQty_Pln"])) ? Convert.ToInt32(dtMoldData.Rows[i]["PouredQty_Pln"]) : 0;
                            int cavity = Convert.ToInt32(dtCastingDetails.Rows[j]["Cavity"].ToString());
                            double netWeight = Convert.ToDouble(dtCastingDetails.Rows[j]["CastingNetWeight"].ToString());
                            drBatch["ProdQnty"] = pouredQty * cavity;
                            drBatch["OkQnty"] = pouredQty * cavity;
                            drBatch["RejQnty"] = 0;
                            drBatch["OKQtyWeight"] = pouredQty * cavity * netWeight;
                            drBatch["RejectedQtyweight"] = 0;
                            drBatch["SandType"] = dtMoldData.Rows[i]["SandType_Pln"].ToString();
                            drBatch["SandTypeId"] = dtMoldData.Rows[i]["SandTypeId_Pln"].ToString();
                            drBatch["WaxAssemblyTypeID"] = dtMoldData.Rows[i]["MoldTypeId_Pln"].ToString();
                            drBatch["operatorID"] = dtMoldData.Rows[i]["MoulderId_Pln"].ToString();
                            drBatch["PatternId"] = dtCastingDetails.Rows[j]["PatternId"].ToString();
                            drBatch["CastingID"] = dtCastingDetails.Rows[j]["CastingID"].ToString();
                            using (StringWriter stringWriter = new StringWriter())
                            {
                                // The BOQ XML is written only when DTBOQ has rows. The &lt; and
                                // &gt; entities are turned back into angle brackets before the
                                // text is stored.
                                if (obj.DTBOQ != null && obj.DTBOQ.Rows.Count != 0)
                                {
                                    obj.DTBOQ.TableName = "BOQConsumptionTable";
                                    obj.DTBOQ.WriteXml(stringWriter);
                                    drBatch["BOQConsumption"] = stringWriter.ToString().Replace("&lt;", "<").Replace("&gt;", ">");
                                }
                            }
                            drBatch["LadleDetails"] = "";
                            drBatch["OrderDetails"] = "";
                            dtBatch.Rows.Add(drBatch);
                            // IsFirstFifo is set when DTBATCH held no rows before this addition.
                            // DTBATCH is then refreshed from dtBatch after each new row.
                            if (obj.DTBATCH == null || !(obj.DTBATCH.Rows.Count > 0))
                            {
                                obj.IsFirstFifo = true;
                            }
                            obj.DTBATCH = dtBatch.Copy();
                        }
                        else
                        {
                            // The update branch runs only while the mold index i is within
                            // dtBatch's row count. It refreshes the first row with this casting
                            // code: batch, date, customer, cleared ladle details and zeroed
                            // rejection. Quantities are left unchanged, and BatchID is taken from
                            // LBLBATCHID when that is non-empty.
                            if (i <= dtBatch.Rows.Count - 1)
                            {
                                DataRow drBatch = dtBatch.Select("CastingCode = '" + dtCastingDetails.Rows[j]["CastingCode"].ToString().Replace("'", "''") + "'")[0];
                                drBatch["BatchNo"] = obj.batchno;
                                drBatch["BatchId"] = obj.BatchId;
                                drBatch["ProductionDate"] = Convert.ToDateTime(obj.Productiondate).ToString("dd MMM yyyy");
                                drBatch["ProductionDateTemp"] = Convert.ToDateTime(obj.Productiondate);
                                drBatch["CustomerCode"] = dtMoldData.Rows[i]["CustomerCode_Pln"].ToString();
                                drBatch["RejQnty"] = 0;
                                drBatch["RejectedQtyweight"] = 0;
                                drBatch["LadleDetails"] = "";
                                if (!String.IsNullOrEmpty(obj.LBLBATCHID)) drBatch["BatchID"] = obj.LBLBATCHID;
                            }
                        }
                    }
                }

                // One mold-type row is appended per selected mold, with the pour copied as text.
                // PouredQtyStockUpdate and Type_Id are not set here.
                DataRow drMoldType = dtMoldType.NewRow();
                drMoldType["MoldTypeId"] = dtMoldData.Rows[i]["MoldTypeId_Pln"].ToString();
                drMoldType["SandTypeId"] = dtMoldData.Rows[i]["SandTypeId_Pln"].ToString();
                drMoldType["PouredQty"] = dtMoldData.Rows[i]["PouredQty_Pln"] != null ? dtMoldData.Rows[i]["PouredQty_Pln"].ToString() : "0";
                dtMoldType.Rows.Add(drMoldType);
            }


            // Batch rows whose OkQnty is blank or not above zero are removed. rw steps back after
            // RemoveAt so the row that moved into that index is also checked. For example, rows
            // with OK 6, 0 and 4 keep 6 and 4. Convert.ToDecimal throws on non-numeric text.
            if (obj.DTBATCH != null && obj.DTBATCH.Rows.Count > 0)
            {
                for (int rw = 0; rw < obj.DTBATCH.Rows.Count; rw++)
                {
                    if (obj.DTBATCH.Columns.Contains("OkQnty"))
                    {
                        if (!(obj.DTBATCH.Rows[rw]["OkQnty"] != null && obj.DTBATCH.Rows[rw]["OkQnty"].ToString().Trim() != "" && Convert.ToDecimal(obj.DTBATCH.Rows[rw]["OkQnty"].ToString().Trim()) > 0))
                        {
                            obj.DTBATCH.Rows.RemoveAt(rw);
                            rw--;
                        }
                    }
                }
            }
            // Null tables become empty ones and every table gets the name the caller looks up in
            // the result, so the DataSet always holds all eight. DataSet.Tables.Add throws on a
            // duplicate table name, which makes these names distinct by rule.
            if (obj.DTBATCH == null) obj.DTBATCH = new DataTable();
            obj.DTBATCH.TableName = "BatchData";
            dtMoldType.TableName = "MoldTypeData";
            dtMoldTypeIdXML.TableName = "MoldTypeIdXML";
            dtCoreStock.TableName = "CoreStockData";
            if (obj.DTKEYVALUE == null) obj.DTKEYVALUE = new DataTable();
            obj.DTKEYVALUE.TableName = "KEYVALUE";
            if (obj.DTCOREALL == null) obj.DTCOREALL = new DataTable();
            obj.DTCOREALL.TableName = "COREALL";
            if (obj.DTMOLDWISECOREALL == null) obj.DTMOLDWISECOREALL = new DataTable();
            obj.DTMOLDWISECOREALL.TableName = "MOLDWISECOREALL";
            DtCastingWiseOrder.TableName = "CASTINGWISEORDER";
            dsResult.Tables.Add(obj.DTCOREALL);
            dsResult.Tables.Add(obj.DTMOLDWISECOREALL);

            dsResult.Tables.Add(obj.DTKEYVALUE);
            dsResult.Tables.Add(obj.DTBATCH);
            dsResult.Tables.Add(dtMoldType);
            dsResult.Tables.Add(dtMoldTypeIdXML);
            dsResult.Tables.Add(dtCoreStock);
            dsResult.Tables.Add(DtCastingWiseOrder);
            // The flattened list is computed synchronously and returned through Task.FromResult.
            List<dynamic> response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(dsResult);
            return await Task.FromResult(response);
        }
    }
}
