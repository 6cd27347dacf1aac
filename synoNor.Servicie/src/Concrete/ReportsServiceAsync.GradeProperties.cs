/*
 * Builds grade-limit tables and several stock and store reports.
 * GetRecordforGradePropertyMechanical scans grade columns and hands each element's _Min or _Max
 * value to ViewElementRecord, which merges both limits into one row per element name. The two
 * share the running row counter E1 and the rule that SqNo equals the row index. RemoveBlankMinMax
 * renumbers SqNo from 1, so merging must not run on a table after it. Microstructure limits are
 * copied by fixed position into a ten-row table built from a master list. The report methods call
 * a data provider, reshape its result and wrap it in Task.FromResult, and GetCastingTransaction
 * also recomputes running balances.
 */
using System;
using System.Data;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CommonUtilities;
using DAL.Models;
using synoNor.Common.Helper;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.Repository.Interface;
using synoNor.Servicie.Interface;
using Newtonsoft.Json;
using DAL;

namespace synoNor.Servicie.Concrete
{
    public partial class ReportsServiceAsync : ServiceBase, IReportsServiceAsync
    {
        /// <summary>
        /// Turns the grade property columns whose names contain typeElement into one row per
        /// element name, with Minimum and Maximum filled from the matching _Min and _Max columns.
        /// Element names come from dtAllElement at the same row index a, in the column ElementM1 to
        /// ElementM10 that the switch picks. With IsAchieved, an Achieved column is added and
        /// filled from dtHeat1Achived. A null dtGradeProperty yields the empty table with its
        /// columns. A column that contains typeElement but doesn't reduce to one of the ten Me_
        /// names is skipped.
        /// </summary>
        private DataTable GetRecordforGradePropertyMechanical(DataTable dtGradeProperty, string typeElement, DataTable dtAllElement, bool IsAchieved, DataTable dtHeat1Achived)
        {

            // Columns added by name alone default to string, so every limit is kept as the text
            // read from the grade table.
            DataTable dtTmp = new DataTable();

            dtTmp.Columns.Add("MechanicalMetalElementId");
            dtTmp.Columns.Add("Name");
            dtTmp.Columns.Add("Minimum");
            dtTmp.Columns.Add("Maximum");
            // While rows are being built, SqNo holds the row's own index; ViewElementRecord reads
            // it back to find an element's row again.
            dtTmp.Columns.Add("SqNo");
            // Achieved exists only when IsAchieved is true; every write to it below sits behind
            // the same flag, so the column is never addressed when absent.
            if (IsAchieved)
                dtTmp.Columns.Add("Achieved");

            // E1 counts rows appended so far and is passed by ref: it is the index the next new
            // row gets, and E1 - 1 is the latest appended row.
            int E1 = 0;
            if (dtGradeProperty != null)
            {
                // Each grade-property row a is paired with row a of dtAllElement for names and row
                // a of dtHeat1Achived for achieved values.
                for (int a = 0; a < dtGradeProperty.Rows.Count; a++)
                {
                    for (int i = 0; i < dtGradeProperty.Columns.Count; i++)
                    {
                        String MechColName = dtGradeProperty.Columns[i].ToString();
                        // Contains is an ordinal, case-sensitive substring test, not a prefix or
                        // exact match.
                        if (MechColName.Contains(typeElement))
                        {
                            #region For Tensile Strength,% Elongation,Hardness,UATS,Mach. Size,Impact Value
                            // A DBNull cell becomes empty text here and is stored as an empty
                            // limit.
                            string value = dtGradeProperty.Rows[a][i].ToString();
                            value = value.Trim();
                            string columnName = MechColName.Trim();

                            // Stripping both suffixes makes the _Min and _Max columns of one
                            // element hit the same case; Replace drops every occurrence in the
                            // name, not only a trailing one.
                            columnName = columnName.Replace("_Min", ""); //Tensile_Strength_Min --> Tensile_Strength, % Elongation_Min --> % Elongation
                            columnName = columnName.Replace("_Max", ""); //Tensile_Strength_Max --> Tensile_Strength, % Elongation_Max --> % Elongation

                            //1
                            String gtElements = "";
                            // Ten cases, one per element slot. Each passes its slot's name column
                            // and the unstripped column name, which ViewElementRecord checks for
                            // _Min to pick Minimum or Maximum. Example: Me_Si_Min = "2.5", then
                            // Me_Si_Max = "3.0", with ElementM2 = "Si" in row a of dtAllElement,
                            // give one row with Name "Si", Minimum "2.5" and Maximum "3.0".
                            switch (columnName)
                            {
                                case "Me_Carbon":
                                    // The first column seen for an element name appends a row and
                                    // advances E1; the second finds that row by Name and fills the
                                    // other limit without moving E1.
                                    ViewElementRecord(dtAllElement, ref dtTmp, "ElementM1", gtElements, value, ref E1, a, MechColName,
                                        "MechanicalMetalElementId");
                                    // Achieved is read only on the _Min column, so each element
                                    // gets it once per grade row, not again for _Max.
                                    if (IsAchieved)
                                    {
                                        // Grade rows beyond the achieved table's row count get no
                                        // Achieved value.
                                        if (dtHeat1Achived.Rows.Count > a)
                                        {
                                            if (MechColName.Contains("_Min"))
                                            {
                                                String ach = dtHeat1Achived.Rows[a]["Me_Carbon"].ToString();
                                                ach = ach.Trim();
                                                if (ach != "")
                                                {
                                                    // E1 - 1 is the row most recently appended by
                                                    // ViewElementRecord, which is this element's row
                                                    // when this _Min column appended it.
                                                    int t = E1 - 1;
                                                    dtTmp.Rows[t]["Achieved"] = ach;
                                                }
                                            }
                                        }
                                    }
                                    break;

                                //2
                                case "Me_Si":
                                    ViewElementRecord(dtAllElement, ref dtTmp, "ElementM2", gtElements, value, ref E1, a, MechColName,
                                        "MechanicalMetalElementId");
                                    if (IsAchieved)
                                    {
                                        if (dtHeat1Achived.Rows.Count > a)
                                        {
                                            if (MechColName.Contains("_Min"))
                                            {
                                                String ach = dtHeat1Achived.Rows[a]["Me_Si"].ToString();
                                                ach = ach.Trim();
                                                if (ach != "")
                                                {
                                                    int t = E1 - 1;
                                                    dtTmp.Rows[t]["Achieved"] = ach;
                                                }
                                            }
                                        }
                                    }
                                    break;

                                //3
                                case "Me_Mn":
                                    ViewElementRecord(dtAllElement, ref dtTmp, "ElementM3", gtElements, value, ref E1, a, MechColName,
                                        "MechanicalMetalElementId");
                                    if (IsAchieved)
                                    {
                                        if (dtHeat1Achived.Rows.Count > a)
                                        {
                                            if (MechColName.Contains("_Min"))
                                            {
                                                String ach = dtHeat1Achived.Rows[a]["Me_mn"].ToString();
                                                ach = ach.Trim();
                                                if (ach != "")
                                                {
                                                    int t = E1 - 1;
                                                    dtTmp.Rows[t]["Achieved"] = ach;
                                                }
                                            }
                                        }
                                    }
                                    break;

                                //4
                                case "Me_S":
                                    ViewElementRecord(dtAllElement, ref dtTmp, "ElementM4", gtElements, value, ref E1, a, MechColName,
                                        "MechanicalMetalElementId");
                                    if (IsAchieved)
                                    {
                                        if (dtHeat1Achived.Rows.Count > a)
                                        {
                                            if (MechColName.Contains("_Min"))
                                            {
                                                String ach = dtHeat1Achived.Rows[a]["Me_S"].ToString();
                                                ach = ach.Trim();
                                                if (ach != "")
                                                {
                                                    int t = E1 - 1;
                                                    dtTmp.Rows[t]["Achieved"] = ach;
                                                }
                                            }
                                        }
                                    }
                                    break;

                                //5
                                case "Me_Ra":
                                    ViewElementRecord(dtAllElement, ref dtTmp, "ElementM5", gtElements, value, ref E1, a, MechColName,
                                        "MechanicalMetalElementId");
                                    if (IsAchieved)
                                    {
                                        if (dtHeat1Achived.Rows.Count > a)
                                        {
                                            if (MechColName.Contains("_Min"))
                                            {
                                                String ach = dtHeat1Achived.Rows[a]["Me_Ra"].ToString();
                                                ach = ach.Trim();
                                                if (ach != "")
                                                {
                                                    int t = E1 - 1;
                                                    dtTmp.Rows[t]["Achieved"] = ach;
                                                }
                                            }
                                        }
                                    }
                                    break;

                                //6
                                case "Me_P":
                                    ViewElementRecord(dtAllElement, ref dtTmp, "ElementM6", gtElements, value, ref E1, a, MechColName,
                                        "MechanicalMetalElementId");
                                    if (IsAchieved)
                                    {
                                        if (dtHeat1Achived.Rows.Count > a)
                                        {
                                            if (MechColName.Contains("_Min"))
                                            {
                                                String ach = dtHeat1Achived.Rows[a]["Me_p"].ToString();
                                                ach = ach.Trim();
                                                if (ach != "")
                                                {
                                                    int t = E1 - 1;
                                                    dtTmp.Rows[t]["Achieved"] = ach;
                                                }
                                            }
                                        }
                                    }
                                    break;

                                //7
                                case "Me_Cr":
                                    ViewElementRecord(dtAllElement, ref dtTmp, "ElementM7", gtElements, value, ref E1, a, MechColName,
                                        "MechanicalMetalElementId");
                                    if (IsAchieved)
                                    {
                                        if (dtHeat1Achived.Rows.Count > a)
                                        {
                                            if (MechColName.Contains("_Min"))
                                            {
                                                String ach = dtHeat1Achived.Rows[a]["Me_Cr"].ToString();
                                                ach = ach.Trim();
                                                if (ach != "")
                                                {
                                                    int t = E1 - 1;
                                                    dtTmp.Rows[t]["Achieved"] = ach;
                                                }
                                            }
                                        }
                                    }
                                    break;

                                //8
                                case "Me_Ni":
                                    ViewElementRecord(dtAllElement, ref dtTmp, "ElementM8", gtElements, value, ref E1, a, MechColName,
                                        "MechanicalMetalElementId");
                                    if (IsAchieved)
                                    {
                                        if (dtHeat1Achived.Rows.Count > a)
                                        {
                                            if (MechColName.Contains("_Min"))
                                            {
                                                String ach = dtHeat1Achived.Rows[a]["Me_ni"].ToString();
                                                ach = ach.Trim();
                                                if (ach != "")
                                                {
                                                    int t = E1 - 1;
                                                    dtTmp.Rows[t]["Achieved"] = ach;
                                                }
                                            }
                                        }
                                    }
                                    break;

                                //9
                                case "Me_Mo":
                                    ViewElementRecord(dtAllElement, ref dtTmp, "ElementM9", gtElements, value, ref E1, a, MechColName,
                                        "MechanicalMetalElementId");
                                    if (IsAchieved)
                                    {
                                        if (dtHeat1Achived.Rows.Count > a)
                                        {
                                            if (MechColName.Contains("_Min"))
                                            {
                                                String ach = dtHeat1Achived.Rows[a]["Me_mo"].ToString();
                                                ach = ach.Trim();
                                                if (ach != "")
                                                {
                                                    int t = E1 - 1;
                                                    dtTmp.Rows[t]["Achieved"] = ach;
                                                }
                                            }
                                        }
                                    }
                                    break;

                                //10
                                case "Me_Cu":
                                    ViewElementRecord(dtAllElement, ref dtTmp, "ElementM10", gtElements, value, ref E1, a, MechColName,
                                        "MechanicalMetalElementId");
                                    if (IsAchieved)
                                    {
                                        if (dtHeat1Achived.Rows.Count > a)
                                        {
                                            if (MechColName.Contains("_Min"))
                                            {
                                                String ach = dtHeat1Achived.Rows[a]["Me_cu"].ToString();
                                                ach = ach.Trim();
                                                if (ach != "")
                                                {
                                                    int t = E1 - 1;
                                                    dtTmp.Rows[t]["Achieved"] = ach;
                                                }
                                            }
                                        }
                                    }
                                    break;

                            }
                            #endregion
                        }

                    }
                }
            }
            // Rows keep the order in which element names first appeared, scanning grade rows top
            // to bottom and columns left to right.
            return dtTmp;
        }

        /// <summary>
        /// Adds or updates one limit in dtTmp for the element named in
        /// dtAllElement[row][ElementColumns]. Nothing happens, and E1 stays unchanged, when
        /// dtAllElement is null, has no such row or lacks that column. gtElements enters empty from
        /// the caller and is overwritten here; being passed by value, the new name is not seen by
        /// the caller. ElmntNamesClmn names the id column, which both branches set to empty text.
        /// </summary>
        private static void ViewElementRecord(DataTable dtAllElement, ref DataTable dtTmp, string ElementColumns, string gtElements, string GrdValu, ref int E1, int row, string GrdClmns, string ElmntNamesClmn)
        {
            if (dtAllElement != null)
            {
                if (dtAllElement.Rows.Count > row)
                {

                    if (dtAllElement.Columns.Contains(ElementColumns))
                    {
                        gtElements = dtAllElement.Rows[row][ElementColumns].ToString();
                        // The name sits inside a quoted literal of a DataTable filter expression,
                        // so single quotes are doubled: a'b is searched as 'a''b'.
                        DataRow[] foundRows = dtTmp.Select("Name = '" + gtElements.Replace("'", "''") + "'");
                        // An empty name never merges: each column whose name cell is empty appends
                        // its own row.
                        if (foundRows.Count() > 0 && gtElements != "")
                        {
                            // An existing row is addressed by its stored SqNo, treated as a row
                            // index. The row's SqNo is kept equal to that index.
                            int E = Convert.ToInt32(foundRows[0]["SqNo"].ToString());
                            dtTmp.Rows[E][ElmntNamesClmn] = "";
                            dtTmp.Rows[E]["Name"] = gtElements;
                            if (GrdClmns.Contains("_Min"))
                                dtTmp.Rows[E]["Minimum"] = GrdValu;
                            else
                                dtTmp.Rows[E]["Maximum"] = GrdValu;
                            // Re-stores the same index, keeping SqNo equal to the row position.
                            dtTmp.Rows[E]["SqNo"] = E;
                        }
                        else
                        {
                            // Rows.Add() appends a blank row at index Rows.Count; addressing it
                            // through E1 relies on E1 equalling that count, which holds while rows
                            // are added only here.
                            dtTmp.Rows.Add();
                            dtTmp.Rows[E1][ElmntNamesClmn] = "";
                            dtTmp.Rows[E1]["Name"] = gtElements;
                            // Any column without _Min, including one with neither suffix, goes to
                            // Maximum.
                            if (GrdClmns.Contains("_Min"))
                                dtTmp.Rows[E1]["Minimum"] = GrdValu;
                            else
                                dtTmp.Rows[E1]["Maximum"] = GrdValu;
                            dtTmp.Rows[E1]["SqNo"] = E1;
                            // Advanced only after the new row is complete, so callers read E1 - 1
                            // as the row just written.
                            E1 = E1 + 1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Drops rows whose Minimum and Maximum are both blank after trimming, and clears a lone
        /// Minimum of "0" when Maximum is blank. It then renumbers SqNo from 1 as text, adding the
        /// column if needed. The table is changed in place and returned; null comes back as null.
        /// Example: rows ("", ""), ("0", "") and ("1", "2") become ("", "") with SqNo 1 and ("1",
        /// "2") with SqNo 2.
        /// </summary>
        private static DataTable RemoveBlankMinMax(DataTable dtChecmicalProcess)
        {
            if (dtChecmicalProcess != null)
            {
                int a = 0;
                // A while loop is used because RemoveAt shifts later rows down: a advances only
                // when the row at a is kept, so the row that moves into position a is checked
                // next.
                while (a < dtChecmicalProcess.Rows.Count)
                {
                    if (dtChecmicalProcess.Rows[a]["Minimum"].ToString().Trim() == "" && dtChecmicalProcess.Rows[a]["Maximum"].ToString().Trim() == "")
                    {
                        dtChecmicalProcess.Rows.RemoveAt(a);
                    }
                    else
                    {
                        // The cleared row is not revisited, so it stays in the table with both
                        // limits blank.
                        if (dtChecmicalProcess.Rows[a]["Minimum"].ToString().Trim() == "0" && dtChecmicalProcess.Rows[a]["Maximum"].ToString().Trim() == "")
                        {
                            dtChecmicalProcess.Rows[a]["Minimum"] = "";
                        }
                        a = a + 1;
                    }
                }

                // From here on SqNo is 1-based and no longer the row index ViewElementRecord
                // reads, so a later merge on this table would address the wrong row.
                for (int i = 0; i < dtChecmicalProcess.Rows.Count; i++)
                {
                    // The column is added on the first pass at most, and later passes see it; an
                    // empty table gets no SqNo column.
                    if (dtChecmicalProcess.Columns.Contains("SqNo"))
                        dtChecmicalProcess.Rows[i]["SqNo"] = (i + 1).ToString();
                    else
                    {
                        dtChecmicalProcess.Columns.Add("SqNo");
                        dtChecmicalProcess.Rows[i]["SqNo"] = (i + 1).ToString();
                    }
                }
                return dtChecmicalProcess;
            }
            else
                return dtChecmicalProcess;
        }

        /// <summary>
        /// Builds the default ten-row microstructure table: Name comes from MSName in rows 0 to 9
        /// of the master list, in that order, and every other field is empty text. The master table
        /// needs at least ten rows, since Rows[n] throws IndexOutOfRangeException otherwise; rows
        /// past the tenth are ignored. Row order matters because
        /// SetRecordofMicrostructure_Metal_Itemwise_Heat fills limits by position.
        /// </summary>
        private DataTable fillMicrostructure_Metal_Itemwise_Heat()
        {
            DataTable dtTmp = new DataTable();
            dtTmp.Columns.Add("Name");
            dtTmp.Columns.Add("Minimum");
            dtTmp.Columns.Add("Maximum");
            dtTmp.Columns.Add("Achieved");
            dtTmp.Columns.Add("MicrostructureMetalElementId");
            // Read from the provider on every call; nothing in this method keeps it between calls.
            DataTable dtMicroSuctureMaster = _metalDataProvider.GetMicroStructureElementDetails();
            // NewRow takes the table's schema; the row joins the table only at Rows.Add, so each
            // block fills a row before adding it.
            DataRow dr = dtTmp.NewRow();
            dr["Name"] = dtMicroSuctureMaster.Rows[0]["MSName"].ToString();
            dr["Minimum"] = "";
            dr["Maximum"] = "";
            dr["Achieved"] = "";
            dr["MicrostructureMetalElementId"] = "";
            dtTmp.Rows.Add(dr);
            dr = dtTmp.NewRow();
            dr["Name"] = dtMicroSuctureMaster.Rows[1]["MSName"].ToString();
            dr["Minimum"] = "";
            dr["Maximum"] = "";
            dr["Achieved"] = "";
            dr["MicrostructureMetalElementId"] = "";
            dtTmp.Rows.Add(dr);
            dr = dtTmp.NewRow();
            dr["Name"] = dtMicroSuctureMaster.Rows[2]["MSName"].ToString();
            dr["Minimum"] = "";
            dr["Maximum"] = "";
            dr["Achieved"] = "";
            dr["MicrostructureMetalElementId"] = "";
            dtTmp.Rows.Add(dr);
            dr = dtTmp.NewRow();

            dr["Name"] = dtMicroSuctureMaster.Rows[3]["MSName"].ToString();
            dr["Minimum"] = "";
            dr["Maximum"] = "";
            dr["Achieved"] = "";
            dr["MicrostructureMetalElementId"] = "";
            dtTmp.Rows.Add(dr);
            dr = dtTmp.NewRow();

            dr["Name"] = dtMicroSuctureMaster.Rows[4]["MSName"].ToString();
            dr["Minimum"] = "";
            dr["Maximum"] = "";
            dr["Achieved"] = "";
            dr["MicrostructureMetalElementId"] = "";
            dtTmp.Rows.Add(dr);
            dr = dtTmp.NewRow();

            dr["Name"] = dtMicroSuctureMaster.Rows[5]["MSName"].ToString();
            dr["Minimum"] = "";
            dr["Maximum"] = "";
            dr["Achieved"] = "";
            dr["MicrostructureMetalElementId"] = "";
            dtTmp.Rows.Add(dr);
            dr = dtTmp.NewRow();

            dr["Name"] = dtMicroSuctureMaster.Rows[6]["MSName"].ToString();
            dr["Minimum"] = "";
            dr["Maximum"] = "";
            dr["Achieved"] = "";
            dr["MicrostructureMetalElementId"] = "";
            dtTmp.Rows.Add(dr);
            dr = dtTmp.NewRow();

            dr["Name"] = dtMicroSuctureMaster.Rows[7]["MSName"].ToString();
            dr["Minimum"] = "";
            dr["Maximum"] = "";
            dr["Achieved"] = "";
            dr["MicrostructureMetalElementId"] = "";
            dtTmp.Rows.Add(dr);
            dr = dtTmp.NewRow();

            dr["Name"] = dtMicroSuctureMaster.Rows[8]["MSName"].ToString();
            dr["Minimum"] = "";
            dr["Maximum"] = "";
            dr["Achieved"] = "";
            dr["MicrostructureMetalElementId"] = "";
            dtTmp.Rows.Add(dr);
            dr = dtTmp.NewRow();

            dr["Name"] = dtMicroSuctureMaster.Rows[9]["MSName"].ToString();
            dr["Minimum"] = "";
            dr["Maximum"] = "";
            dr["Achieved"] = "";
            dr["MicrostructureMetalElementId"] = "";
            dtTmp.Rows.Add(dr);
            // A new table is built on each call, so a caller changing it affects no other call.
            return dtTmp;
        }

        /// <summary>
        /// Copies microstructure limits from the first row of dtMicrostructureGradeProperty into
        /// rows 0 to 9 of the target by fixed position: Nodularity, Perlite, Ferrite, Nodule_Count
        /// and NodulePerMMSquare, then MS_M6 to MS_M10. Only the first grade row is read.
        /// </summary>
        private DataTable SetRecordofMicrostructure_Metal_Itemwise_Heat(DataTable dtMicrostructureGradeProperty, DataTable dtAllElementMicrostruture)
        {
            // A missing or column-less table is replaced by the default built from the master
            // list. A supplied table is changed in place and needs at least ten rows with Minimum
            // and Maximum columns.
            if (dtAllElementMicrostruture == null || dtAllElementMicrostruture.Columns.Count == 0)
            {
                dtAllElementMicrostruture = fillMicrostructure_Metal_Itemwise_Heat();
            }

            if (dtMicrostructureGradeProperty != null)
            {
                // With no grade rows, the table comes back as built or supplied, with its limits
                // untouched.
                if (dtMicrostructureGradeProperty.Rows.Count > 0)
                {
                    // Each named column must exist in the grade table, or the row indexer throws
                    // ArgumentException; a DBNull value becomes empty text.
                    dtAllElementMicrostruture.Rows[0]["Minimum"] = dtMicrostructureGradeProperty.Rows[0]["MS_Nodularity_Min"].ToString();
                    dtAllElementMicrostruture.Rows[0]["Maximum"] = dtMicrostructureGradeProperty.Rows[0]["MS_Nodularity_Max"].ToString();
                    dtAllElementMicrostruture.Rows[1]["Minimum"] = dtMicrostructureGradeProperty.Rows[0]["MS_Perlite_Min"].ToString();
                    dtAllElementMicrostruture.Rows[1]["Maximum"] = dtMicrostructureGradeProperty.Rows[0]["MS_Perlite_Max"].ToString();
                    dtAllElementMicrostruture.Rows[2]["Minimum"] = dtMicrostructureGradeProperty.Rows[0]["MS_Ferrite_Min"].ToString();
                    dtAllElementMicrostruture.Rows[2]["Maximum"] = dtMicrostructureGradeProperty.Rows[0]["MS_Ferrite_Max"].ToString();
                    dtAllElementMicrostruture.Rows[3]["Minimum"] = dtMicrostructureGradeProperty.Rows[0]["MS_Nodule_Count_Min"].ToString();
                    dtAllElementMicrostruture.Rows[3]["Maximum"] = dtMicrostructureGradeProperty.Rows[0]["MS_Nodule_Count_Max"].ToString();
                    dtAllElementMicrostruture.Rows[4]["Minimum"] = dtMicrostructureGradeProperty.Rows[0]["MS_NodulePerMMSquare_Min"].ToString();
                    dtAllElementMicrostruture.Rows[4]["Maximum"] = dtMicrostructureGradeProperty.Rows[0]["MS_NodulePerMMSquare_Max"].ToString();
                    dtAllElementMicrostruture.Rows[5]["Minimum"] = dtMicrostructureGradeProperty.Rows[0]["MS_M6_Min"].ToString();
                    dtAllElementMicrostruture.Rows[5]["Maximum"] = dtMicrostructureGradeProperty.Rows[0]["MS_M6_Max"].ToString();
                    dtAllElementMicrostruture.Rows[6]["Minimum"] = dtMicrostructureGradeProperty.Rows[0]["MS_M7_Min"].ToString();
                    dtAllElementMicrostruture.Rows[6]["Maximum"] = dtMicrostructureGradeProperty.Rows[0]["MS_M7_Max"].ToString();
                    dtAllElementMicrostruture.Rows[7]["Minimum"] = dtMicrostructureGradeProperty.Rows[0]["MS_M8_Min"].ToString();
                    dtAllElementMicrostruture.Rows[7]["Maximum"] = dtMicrostructureGradeProperty.Rows[0]["MS_M8_Max"].ToString();
                    dtAllElementMicrostruture.Rows[8]["Minimum"] = dtMicrostructureGradeProperty.Rows[0]["MS_M9_Min"].ToString();
                    dtAllElementMicrostruture.Rows[8]["Maximum"] = dtMicrostructureGradeProperty.Rows[0]["MS_M9_Max"].ToString();
                    dtAllElementMicrostruture.Rows[9]["Minimum"] = dtMicrostructureGradeProperty.Rows[0]["MS_M10_Min"].ToString();
                    dtAllElementMicrostruture.Rows[9]["Maximum"] = dtMicrostructureGradeProperty.Rows[0]["MS_M10_Max"].ToString();
                }
            }
            // Returns the supplied table when one was given, otherwise the default built above.
            return dtAllElementMicrostruture;
        }

        #region Report
        /// <summary>
        /// Lists metals for a casting, turning each provider row into a SetMetalName. MetalID text
        /// goes through Convert.ToInt64, so blank or decimal text throws FormatException. The work
        /// is synchronous, and Task.FromResult only wraps the finished list.
        /// </summary>
        public async Task<IEnumerable<SetMetalName>> GetMetalNameOfCasting(GetCastingTransection getCastingTransection)
        {
            // The four filters pass straight to the provider, which resolves their meaning.
            DataTable dt = _metalDataProvider.GetMetalNameOfCasting(getCastingTransection.castingId, getCastingTransection.metalId, getCastingTransection.withoutProductionGrade, getCastingTransection.block);
            List<SetMetalName> response = new List<SetMetalName>();
            foreach (DataRow doctypeRow in dt.Rows)
            {
                SetMetalName setMetalName = new SetMetalName();
                setMetalName.MetalName = doctypeRow["MetalName"].ToString();
                setMetalName.MetalID = Convert.ToInt64(doctypeRow["MetalID"].ToString());
                response.Add(setMetalName);
            }
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Same mapping as GetMetalNameOfCasting but filtered by entity alone, with the id read
        /// from column MetalId.
        /// </summary>
        public async Task<IEnumerable<SetMetalName>> GetMetalName(GetCastingTransection getCastingTransection)
        {
            DataTable dt = _metalDataProvider.GetMetalName(getCastingTransection.entityID);
            List<SetMetalName> response = new List<SetMetalName>();
            foreach (DataRow doctypeRow in dt.Rows)
            {
                SetMetalName setMetalName = new SetMetalName();
                setMetalName.MetalName = doctypeRow["MetalName"].ToString();
                setMetalName.MetalID = Convert.ToInt64(doctypeRow["MetalId"].ToString());
                response.Add(setMetalName);
            }
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Recomputes the running stock of the first result table, then appends a one-row table
        /// with opening and closing stock text. The whole DataSet is returned, converted by
        /// GlobleFunctionsHelper.ConvertDataSetToDynamicList. When the first table has no rows, the
        /// DataSet goes out as received, without the extra table.
        /// </summary>
        public async Task<IEnumerable<dynamic>> GetCastingTransaction(GetCastingTransection getCastingTransection)
        {
            DataSet ds = await _castingStockDataProvider.GetCastingTransectionReport(getCastingTransection.castingId, getCastingTransection.metalId, getCastingTransection.startDate, getCastingTransection.endDate, getCastingTransection.isTransection);
            // The guard covers a null DataSet, no tables and an empty first table, because the
            // code below indexes row 0 and the last row directly.
            if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
            {
                // Work happens on a copy, and the results are put back into the original table, so
                // its place in ds and its columns stay as the provider returned them.
                DataTable dtCastingTransaction = ds.Tables[0].Copy();
                // Row 0 is left as the seed, and each later row carries the previous balance
                // forward. Example: row 0 has BalanceQty 10; row 1 with TransactionQty -3 gets
                // StockQty 10 and BalanceQty 7; row 2 with TransactionQty 5 gets StockQty 7 and
                // BalanceQty 12. The provider's row order sets the ledger order.
                for (int i = 1; i < dtCastingTransaction.Rows.Count; i++)
                {
                    // Values are parsed as decimal and rounded to 3 places. decimal.Parse uses the
                    // current culture, so the decimal separator must match it.
                    dtCastingTransaction.Rows[i]["StockQty"] = Math.Round(decimal.Parse(dtCastingTransaction.Rows[i - 1]["BalanceQty"].ToString()), 3);
                    // Uses this row's StockQty just written above, so the two statements must stay
                    // in this order; a blank cell makes decimal.Parse throw FormatException.
                    dtCastingTransaction.Rows[i]["BalanceQty"] = Math.Round(decimal.Parse(dtCastingTransaction.Rows[i]["StockQty"].ToString()), 3) + Math.Round(decimal.Parse(dtCastingTransaction.Rows[i]["TransactionQty"].ToString()), 3);
                }

                // Marks every row Unchanged before ImportRow, which copies row state along with
                // values.
                dtCastingTransaction.AcceptChanges();
                // Clear empties the rows but keeps the columns, so the imported rows land in the
                // same schema.
                ds.Tables[0].Clear();
                foreach (DataRow row in dtCastingTransaction.Rows)
                {
                    ds.Tables[0].ImportRow(row);
                }

                string lblRejQtyText = "";
                string lblJOQtyText = "";
                // Tables 1 and 2 are optional, and a missing or empty one counts as 0.
                if (ds.Tables.Count > 1 && ds.Tables[1] != null && ds.Tables[1].Rows.Count > 0)
                {
                    lblRejQtyText = ds.Tables[1].Rows[0]["RejectedQty"].ToString();
                }
                else
                {
                    lblRejQtyText = Convert.ToString(0);
                }
                if (ds.Tables.Count > 2 && ds.Tables[2] != null && ds.Tables[2].Rows.Count > 0)
                {
                    lblJOQtyText = ds.Tables[2].Rows[0]["JOPendingQty"].ToString();
                }
                else
                {
                    lblJOQtyText = Convert.ToString(0);
                }
                string lblOpeningStockText = "";
                string lblClosingStockText = "";
                if (dtCastingTransaction.Rows.Count > 0)
                {
                    // With isTransection, opening stock is the first row's StockQty and closing
                    // stock subtracts the rejected quantity; without it, opening shows 0 and the
                    // rejected quantity is left out. Example: last BalanceQty 12, RejectedQty 2
                    // and JOPendingQty 1 give "Closing Stock : 11" with isTransection and "Closing
                    // Stock : 13" without.
                    if (getCastingTransection.isTransection)
                    {
                        // Row 0's StockQty is shown as the provider gave it, since the loop starts
                        // at row 1.
                        lblOpeningStockText = "Opening Stock : " + dtCastingTransaction.Rows[0]["StockQty"].ToString();
                        // RejectedQty and JOPendingQty must parse as decimal text; a DBNull cell
                        // turns into empty text and makes decimal.Parse throw.
                        lblClosingStockText = "Closing Stock : " + (Math.Round(decimal.Parse(dtCastingTransaction.Rows[dtCastingTransaction.Rows.Count - 1]["BalanceQty"].ToString()), 3) - Math.Round(decimal.Parse(lblRejQtyText), 3) + Math.Round(decimal.Parse(lblJOQtyText), 3)).ToString();
                    }
                    else
                    {
                        lblOpeningStockText = "Opening Stock : " + 0;
                        lblClosingStockText = "Closing Stock : " + (Math.Round(decimal.Parse(dtCastingTransaction.Rows[dtCastingTransaction.Rows.Count - 1]["BalanceQty"].ToString()), 3) + Math.Round(decimal.Parse(lblJOQtyText), 3)).ToString();
                    }
                }
                else
                {
                    lblOpeningStockText = string.Empty;
                    lblClosingStockText = string.Empty;
                }


                // Added after the provider's tables, so its index in ds equals the number of
                // tables the provider returned.
                DataTable OpeningClosingStockTbl = new DataTable();
                OpeningClosingStockTbl.Columns.Add("OpeningStock");
                OpeningClosingStockTbl.Columns.Add("ClosingStock");
                DataRow dr = OpeningClosingStockTbl.NewRow();
                dr["OpeningStock"] = lblOpeningStockText; ;
                dr["ClosingStock"] = lblClosingStockText; ;
                OpeningClosingStockTbl.Rows.Add(dr);
                ds.Tables.Add(OpeningClosingStockTbl);


            }
            // ds reaches the helper as is, including when the provider returned null.
            List<dynamic> response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            // Only the provider call at the start is truly awaited; everything after it has
            // already run synchronously.
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Maps each row to a CastingTransaction. A null table throws ArgumentNullException, and a
        /// table with no rows gives an empty list. StockQty and BalanceQty go through their text
        /// form into Convert.ToInt64, which accepts integer text only, so "7.5" throws
        /// FormatException. ProcessDate must convert to DateTime.
        /// </summary>
        private static List<CastingTransaction> SerializeDataTableCastingTrans(DataTable dataTable)
        {
            if (dataTable == null) throw new ArgumentNullException("dataTable");

            List<CastingTransaction> lst = new List<CastingTransaction>();
            if (dataTable.Rows.Count > 0)
            {
                foreach (DataRow dr in dataTable.Rows)
                {
                    CastingTransaction model = new CastingTransaction()
                    {
                        SrNo = Convert.ToInt64(dr["SrNo"]),
                        Action = Convert.ToString(dr["Action"]),
                        ProcessDate = Convert.ToDateTime(dr["ProcessDate"]),
                        StockQty = Convert.ToInt64(dr["StockQty"].ToString()),
                        InwardQty = Convert.ToString(dr["InwardQty"]),
                        OutwardQty = Convert.ToString(dr["OutwardQty"]),
                        BalanceQty = Convert.ToInt64(dr["BalanceQty"].ToString()),
                        TransactionQty = Convert.ToInt64(dr["TransactionQty"])

                    };
                    lst.Add(model);
                }
            };
            return lst;
        }

        /// <summary>
        /// Copies four filters into the DAL request context and converts the provider's table with
        /// SQLExtensions.ToList; the filtering itself happens in the provider.
        /// </summary>
        public async Task<IEnumerable<SetPatternCode>> GetPatternCode(GetPatternCode getPatternCode)
        {
            DAL.Models.Request.PatternCodeRequestContext objPatternCodeRequestContext = new DAL.Models.Request.PatternCodeRequestContext();
            objPatternCodeRequestContext.EntityId = getPatternCode.EntityId;
            objPatternCodeRequestContext.PlantId = getPatternCode.PlantId;
            objPatternCodeRequestContext.CustomerId = getPatternCode.CustomerId;
            objPatternCodeRequestContext.CastingName = getPatternCode.CastingName;
            DataTable dt = _patternDataProvider.GetPatternCode(objPatternCodeRequestContext);
            List<SetPatternCode> response = SQLExtensions.ToList<SetPatternCode>(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Forwards fourteen request fields positionally, so their order here must follow the
        /// provider's signature.
        /// </summary>
        public async Task<IEnumerable<Dictionary<string, object>>> GetCustomerwiseCastingwiseStockBreakup(GetCustomerwiseCastingwiseStockBreakup getCustomerwiseCastingwiseStockBreakup)
        {
            DataTable dt = _castingStockDataProvider.GetCustomerwiseCastingwiseStockBreakup(getCustomerwiseCastingwiseStockBreakup.startDate, getCustomerwiseCastingwiseStockBreakup.endDate, getCustomerwiseCastingwiseStockBreakup.castingId, getCustomerwiseCastingwiseStockBreakup.patternId, getCustomerwiseCastingwiseStockBreakup.castingName, getCustomerwiseCastingwiseStockBreakup.customerId, getCustomerwiseCastingwiseStockBreakup.customerGroupId, getCustomerwiseCastingwiseStockBreakup.metalId, getCustomerwiseCastingwiseStockBreakup.isProductionDate, getCustomerwiseCastingwiseStockBreakup.entityId, getCustomerwiseCastingwiseStockBreakup.plantId, getCustomerwiseCastingwiseStockBreakup.pageType, getCustomerwiseCastingwiseStockBreakup.plantIdInt, getCustomerwiseCastingwiseStockBreakup.OrderApprovalRequire);
            // No columns are named in this method, so the shape of the result is set by the
            // provider's table.
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        #endregion

        #region [Item Master] Store related reports Consumption Report
        /// <summary>
        /// Forwards ten filters to the store provider's consumption query and converts the table
        /// without reshaping it.
        /// </summary>
        public async Task<IEnumerable<Dictionary<string, object>>> GetConsumptionReportValueWiseReport(GetConsumptionReportValueWise getConsumptionReportValueWise)
        {
            DataTable dt = _StoreDataProvider.GetConsuptionReport(getConsumptionReportValueWise.startDate, getConsumptionReportValueWise.endDate, getConsumptionReportValueWise.purchaseItemId, getConsumptionReportValueWise.itemGroup, getConsumptionReportValueWise.itemSubGroup, getConsumptionReportValueWise.rateType, getConsumptionReportValueWise.inwardBatchWise, getConsumptionReportValueWise.parameter, getConsumptionReportValueWise.entityId, getConsumptionReportValueWise.plantId);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        #endregion

        #region [Core Stock Report] [Item Masters] Store related reports, Store Core Batchwise
        /// <summary>
        /// Forwards the core stock filters untouched; parameter and UsedFor are not branched on
        /// here.
        /// </summary>
        public async Task<IEnumerable<Dictionary<string, object>>> GetCoreStockReport(GetCoreStockReport getCoreStockReport)
        {
            DataTable dt = _StoreDataProvider.GetCoreStockReport(getCoreStockReport.parameter, getCoreStockReport.startDate, getCoreStockReport.endDate, getCoreStockReport.castingId, getCoreStockReport.coreBoxId, getCoreStockReport.entityId, getCoreStockReport.plantId, getCoreStockReport.UsedFor);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        #endregion
        #region Customer wise stock breakup report
        /// <summary>
        /// Forwards eleven filters to the customer-wise stock breakup query; active,
        /// isProductionDate and isUOM pass through as given.
        /// </summary>
        public async Task<IEnumerable<Dictionary<string, object>>> GetCustomerWiseStockBreakup(GetCustomerWiseStockBreakup getCustomerWiseStockBreakup)
        {
            DataTable dt = _castingStockDataProvider.GetCustomerWiseStockBreakup(getCustomerWiseStockBreakup.startDate, getCustomerWiseStockBreakup.endDate,
         getCustomerWiseStockBreakup.castingId, getCustomerWiseStockBreakup.castingName, getCustomerWiseStockBreakup.customerId,
         getCustomerWiseStockBreakup.customerOrderId, getCustomerWiseStockBreakup.active, getCustomerWiseStockBreakup.isProductionDate,
         getCustomerWiseStockBreakup.isUOM, getCustomerWiseStockBreakup.entityId, getCustomerWiseStockBreakup.plantId);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        #endregion

    }
}
