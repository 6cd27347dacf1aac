/*
 * Turns ADO.NET tables into lists of dictionaries, strips zero-quantity rows from batch XML,
 * stores uploaded reference documents on local disk or an FTP server, builds report contexts, and
 * shapes test-certificate tables. For uploads, RefDocSaveDelete pairs each row of dtImage with the
 * posted file at the same index. It saves the file locally, or sends it through
 * UploadFileDirectToFtp, and records each stored file through FileUploadImageDTFill in a
 * caller-owned table. The FTP helpers build on each other: CheckAndCreateFolder and the directory
 * mode of DoesFtpDirectoryExist fall back to EnsureFtpDirectoryTreeExists, which creates a path
 * one segment at a time. The test-certificate helpers expect a table from
 * MicrostructureFormat_testCertificate, with a min row first and a max row second.
 */
#region "Namespace"

using synoNor.Common.App_Code;
using synoNor.Common.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using Reports;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;
using System.Xml;


#endregion

namespace synoNor.Common.Helper
{
    public static partial class GlobleFunctionsHelper
    {
        /// <summary>
        /// Returns the empty string whatever PageCode holds.
        /// </summary>
        public static string Fetch_DynamicRdlcName(string PageCode)
        {
            string str = "";
            return str;
        }
         
        //***************************************Databale convert in Dictionary List Code Start Here***********************************
        public static List<Dictionary<string, object>> ConvertDataTableToDynamicList(this DataTable dt)
        {
            // Extension method: each row becomes a dictionary keyed by column name, holding the
            // cell value as stored, so database nulls stay as DBNull.Value. An empty table still
            // yields one placeholder dictionary, so callers always receive the column names; for
            // example, columns A and B with no rows give [{A:"", B:""}].
            List<Dictionary<string, object>> DynamicList = new List<Dictionary<string, object>>();
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    Dictionary<string, object> dDic = new Dictionary<string, object>();
                    foreach (DataColumn col in dt.Columns)
                    {
                        // The indexer is used rather than Add, so a key is written once per column
                        // and never clashes within a row's dictionary.
                        dDic[col.ColumnName] = dr[col];
                    }
                    DynamicList.Add(dDic);
                }
            }
            else
            {
                Dictionary<string, object> dDic = new Dictionary<string, object>();
                foreach (DataColumn col in dt.Columns)
                {
                    // Placeholder value for the header-only entry; it lets consumers see the
                    // schema even when there is no data.
                    dDic[col.ColumnName] = string.Empty;
                }
                DynamicList.Add(dDic);
            }
            return DynamicList;
        }

        public static List<Dictionary<string, object>> ConvertDataTableWithoutHeaderToDynamicList(DataTable dt)
        {
            // Same mapping as ConvertDataTableToDynamicList, but without the placeholder, so an
            // empty table gives an empty list. This is a plain static call, not an extension
            // method.
            List<Dictionary<string, object>> DynamicList = new List<Dictionary<string, object>>();
            foreach (DataRow dr in dt.Rows)
            {
                Dictionary<string, object> dDic = new Dictionary<string, object>();
                foreach (DataColumn col in dt.Columns)
                {
                    dDic[col.ColumnName] = dr[col];
                }
                DynamicList.Add(dDic);
            }
            return DynamicList;
        }

        public static List<object> ConvertDataSetToDynamicList(this DataSet ds)
        {
            // Produces one entry per table, in DataSet order. Each entry is a single-key
            // dictionary from the table name to that table's row list. For example, a set holding
            // table "Items" with two rows gives [{ "Items": [row1, row2] }], and an empty table
            // maps to a list with one placeholder row of empty strings.
            List<object> DynamicList = new List<object>();
            foreach (DataTable dt in ds.Tables)
            {
                List<object> list = new List<object>();
                // Built before the row check so it can serve as the placeholder for an empty
                // table; it is replaced for every data row below.
                Dictionary<string, object> dDic = new Dictionary<string, object>();
                foreach (DataColumn col in dt.Columns)
                {
                    dDic[col.ColumnName] = string.Empty;
                }
                if (dt.Rows.Count == 0)
                {
                    list.Add(dDic);
                }
                else
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // A fresh dictionary per row is needed because the list stores references;
                        // reusing one instance would make every entry show the last row's values.
                        dDic = new Dictionary<string, object>();
                        foreach (DataColumn col in dt.Columns)
                        {
                            dDic[col.ColumnName] = dr[col];
                        }
                        list.Add(dDic);
                    }
                }
                Dictionary<string, List<object>> dDic1 = new Dictionary<string, List<object>>
                {
                    { dt.TableName, list }
                };
                DynamicList.Add(dDic1);
            }
            return DynamicList;
        }

        /// <summary>
        /// Matches each dt1 row to the first dt2 row with the same PatternID whose Qty equals the
        /// dt1 Cavity, and copies four dt1 fields into a new string-typed table. When dt1's
        /// CastingId is Guid.Empty, the casting is ignored. Otherwise the CastingId must also
        /// match. Rows of dt1 with no match are dropped. All comparisons are on ToString text, so
        /// "2" and "2.00" do not match. A CastingId that is not GUID text, including a DBNull that
        /// reads as "", makes Guid.Parse throw.
        /// </summary>
        public static DataTable getLinq(DataTable dt1, DataTable dt2)
        {
            DataTable dt3 = new DataTable();
            dt3.Columns.Add("MoldTypeID");
            dt3.Columns.Add("PatternID");
            dt3.Columns.Add("CastingId");
            dt3.Columns.Add("Cavity");
            for (int i = 0; i < dt1.Rows.Count; i++)
            {
                // An empty GUID means no specific casting, so only pattern and quantity are
                // compared.
                if (Guid.Parse(dt1.Rows[i]["CastingId"].ToString()) == Guid.Empty)
                {
                    for (int j = 0; j < dt2.Rows.Count; j++)
                    {
                        if ((dt1.Rows[i]["PatternID"].ToString() == dt2.Rows[j]["PatternID"].ToString()) && (dt1.Rows[i]["Cavity"].ToString() == dt2.Rows[j]["Qty"].ToString()))
                        {
                            DataRow newRow = dt3.NewRow();
                            newRow["MoldTypeID"] = dt1.Rows[i]["MoldTypeID"].ToString();
                            newRow["PatternID"] = dt1.Rows[i]["PatternID"].ToString();
                            // Stored as an empty string rather than the all-zero GUID text, so the
                            // output marks the row as having no casting.
                            newRow["CastingId"] = string.Empty;
                            newRow["Cavity"] = dt1.Rows[i]["Cavity"].ToString();
                            dt3.Rows.Add(newRow);
                            // Stops at the first match, so each dt1 row yields at most one output
                            // row even if dt2 has duplicates.
                            break;
                        }
                    }
                }
                else
                {
                    for (int k = 0; k < dt2.Rows.Count; k++)
                    {
                        // The CastingId values are compared as strings, so both tables must format
                        // the GUID the same way (case, braces) for a match.
                        if ((dt1.Rows[i]["PatternID"].ToString() == dt2.Rows[k]["PatternID"].ToString()) && (dt1.Rows[i]["Cavity"].ToString() == dt2.Rows[k]["Qty"].ToString()) && (dt1.Rows[i]["CastingId"].ToString() == dt2.Rows[k]["CastingId"].ToString()))
                        {
                            DataRow newRow = dt3.NewRow();
                            newRow["MoldTypeID"] = dt1.Rows[i]["MoldTypeID"].ToString();
                            newRow["PatternID"] = dt1.Rows[i]["PatternID"].ToString();
                            newRow["CastingId"] = dt1.Rows[i]["CastingId"].ToString();
                            newRow["Cavity"] = dt1.Rows[i]["Cavity"].ToString();
                            dt3.Rows.Add(newRow);
                            break;
                        }
                    }
                }
            }
            return dt3;
        }
        //***********************************************Databale convert in Dictionary List Code end Here***********************************
        #region Batch Details RemoveZeroQty 11/09/2023
        public static string RemoveZeroQtyData(string Batchdetails, string Name, string ColName = "TransactionQty", string ColName2 = "ConsumptionQty")
        {
            // Parses the batch XML into a table of strings and keeps only rows where either
            // quantity column converts to a non-zero double. It then renames the table to Name and
            // writes it back as XML. For example, a row with TransactionQty "0" and ConsumptionQty
            // "5" is kept, while "0" and "0" is removed. A null or empty Batchdetails returns "",
            // and so does XML that yields no columns.
            string result = string.Empty;
            DataTable dtData = new DataTable();

            if (Batchdetails != null && Batchdetails != string.Empty)
            {
                // The table name is left empty here because it is overwritten with Name just
                // before the XML is written.
                dtData = BuildDataTableFromXml("", Batchdetails);
                if (dtData != null && dtData.Columns.Count > 0)
                {
                    double DBL_ZERO = 0;

                    if (ColName != null && ColName != string.Empty && ColName2 != null && ColName2 != string.Empty)
                    {
                        // Select runs twice because CopyToDataTable throws on an empty sequence.
                        // When no row survives, the rows are cleared instead, and the columns
                        // stay. Convert to System.Double is applied to every row's text, and
                        // nothing in this method catches an exception from a value that does not
                        // convert. When either column name is null or empty, the filter is skipped
                        // and every row is written back.
                        if (dtData.Select("Convert(" + ColName + ", 'System.Double') <> '" + DBL_ZERO + "' Or Convert(" + ColName2 + ", 'System.Double') <> '" + DBL_ZERO + "'").Any())
                            dtData = dtData.Select("Convert(" + ColName + ", 'System.Double') <> '" + DBL_ZERO + "' Or Convert(" + ColName2 + ", 'System.Double') <> '" + DBL_ZERO + "'").CopyToDataTable();
                        else
                            dtData.Rows.Clear();
                    }
                    using (StringWriter sw = new StringWriter())
                    {
                        // WriteXml names each row element after the table, so Name decides the
                        // element name that consumers of the returned XML see.
                        dtData.TableName = Name;
                        dtData.WriteXml(sw);
                        // WriteXml escapes angle brackets in cell text; these replacements turn
                        // them back into raw characters, so a cell that held markup comes out as
                        // markup. Other entities such as &amp; are left as written.
                        result = sw.ToString().Replace("&lt;", "<").Replace("&gt;", ">");
                    }
                }
                else
                {
                    // Reached when parsing produced no columns, for example when the document's
                    // first node has no children.
                    result = "";
                }

            }
            return result;

        }
        /// <summary>
        /// Expects a document whose first node is the root, with one child element per row and one
        /// grandchild element per field. For example,
        /// &lt;R&gt;&lt;Row&gt;&lt;A&gt;1&lt;/A&gt;&lt;B&gt;0&lt;/B&gt;&lt;/Row&gt;&lt;/R&gt; gives
        /// columns A and B and the row ("1","0"). Fields fill columns by position, not by name. A
        /// row with fewer fields leaves the rest null, and a row with more fields than columns
        /// makes Rows.Add throw.
        /// </summary>
        internal static DataTable BuildDataTableFromXml(string Name, string XMLString)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, the parser does not fetch DTDs or external entities that the text
            // refers to.
            doc.XmlResolver = null;
            doc.Load(new StringReader(XMLString));

            DataTable dt = new DataTable(Name);

            // Column names come only from the first row's children. If the document starts with an
            // XML declaration, FirstChild is that declaration, which has no children, so the table
            // ends up with no columns and no rows.
            XmlNode columnNode = doc.FirstChild.FirstChild;

            if (columnNode != null)
            {
                foreach (XmlNode node in columnNode.ChildNodes)
                {
                    // Every column is typed as string; numeric meaning is applied later by the
                    // Convert in the filter expression.
                    dt.Columns.Add(node.Name, typeof(string));
                }
            }

            XmlNode dataNode = doc.FirstChild;

            foreach (XmlNode node in dataNode.ChildNodes)
            {
                List<string> columnValues = new List<string>();

                foreach(XmlNode node2 in node.ChildNodes)
                {
                    columnValues.Add(node2.InnerText);
                }

                // Values are added in document order, so field order in each row must match the
                // first row's field order.
                dt.Rows.Add(columnValues.ToArray());
            }

            return dt;
        }

        #endregion 

        /// <summary>
        /// Processes each row of dtImage together with request.Files at the same index, storing the
        /// file locally or on FTP and appending one record per stored file to
        /// dtFileUploadImagefile. It returns false as soon as an FTP folder creation or upload
        /// fails, leaving the rows recorded so far in the table. Otherwise it returns true. The
        /// output table must not already contain Photo, SrNo or OriginalName, because those columns
        /// are added unconditionally.
        /// </summary>
        public static bool RefDocSaveDelete(string RefDocFolderName, DataTable dtImage, bool IsEditMode, ref DataTable dtFileUploadImagefile, PageConfiguration pageConfiguration, string GetServerPath, HttpRequest request, bool heatPropetiesPageCall = false,bool AddRandNo = true)
        {
            #region loacl and a variable

            bool PrimIsFileUploadOnline = pageConfiguration.PrimIsFileUploadOnline;
             
            // The FTP host comes from the connector file; when it is blank, the online branch
            // below never runs.
            string StaticIP = WebApiConfig.GetIPFromSQLConnectorFile();

            // Retrieve FTP credentials from PageConfiguration
            string FtpUserName = pageConfiguration.FtpUserName;
            string FTPPassword = pageConfiguration.FTPPassword;

            List<string> list = new List<string>();

            // Columns.Add throws if a column of the same name already exists, so the caller has to
            // pass a table without these columns. Untyped columns such as SrNo default to string.
            dtFileUploadImagefile.Columns.Add("Photo", typeof(string));
            dtFileUploadImagefile.Columns.Add("SrNo");
            dtFileUploadImagefile.Columns.Add("OriginalName", typeof(string));

            // The online flag can switch from false to true inside the loop, when the local folder
            // lookup returns "0", and it stays true for all later rows.
            bool IsFileUploadOnline = PrimIsFileUploadOnline;
            // These flags make the FTP Thumbnail and Icon folder checks run once per call instead
            // of once per file.
            bool PrimIsFileUploadOnlineThumbnail = false;
            bool PrimIsFileUploadOnlineIcon = false;
            bool IsFileUploadIsAddOrEdit = false;
            bool result = true;

            #endregion

            for (int i = 0; i < dtImage.Rows.Count; i++)
            {
                // Reset per row; it becomes true when an edit finds the original file name already
                // on the server, and it then steers the later existence checks and the name chosen
                // for that row.
                IsFileUploadIsAddOrEdit = false;
                string ImageFileName = dtImage.Rows[i]["FileName"].ToString();
                Random randNum = new Random();
                // Keeps only the part after the last backslash, slash or colon. For example,
                // "C:\docs\a.png" gives "a.png", and a bare "a.png" stays whole because
                // LastIndexOfAny returns -1 and -1 + 1 is 0.
                string OriginalFileName = ImageFileName.Substring(ImageFileName.LastIndexOfAny(new[] { '\\', '/', ':' }) + 1);
                string UploadFileName = OriginalFileName;
                if (AddRandNo == true)
                {
                    // Prefixes a non-negative random integer, for example "123456789a.png", so
                    // uploads of the same name get distinct stored names.
                    UploadFileName = randNum.Next().ToString() + OriginalFileName;
                }

                if (!IsFileUploadOnline)
                {
                    // PathHelper returns "0" when no local folder applies; that case falls through
                    // to the online branch for this and every later row.
                    string Server_Path = PathHelper.GetFilesFolderNameByPage(RefDocFolderName, GetServerPath);
                    string Server_Path_For_Show_Error = Server_Path;
                    if (Server_Path != "0")
                    {
                        //Check For Thumbnails Folder Is available Or Not
                        string Server_Path_Thumbnail = Path.Combine(Server_Path, "Thumbnail\\");
                        // The Thumbnail subfolder is created on every local save so the thumbnail
                        // write below has a target.
                        if (!Directory.Exists(Server_Path_Thumbnail))
                        {
                            Directory.CreateDirectory(Server_Path_Thumbnail);
                        }

                        //Check For Icon Folder Is available Or Not
                        string Server_Path_Icon = Path.Combine(Server_Path, "Icon\\");
                        // Exact string matches only; the first entry is the literal
                        // CastingFiles\Images\ with backslashes. RequiresIconFolder, used on the
                        // FTP path, instead matches substrings after normalising slashes.
                        if (RefDocFolderName == "CastingFiles\\Images\\" || RefDocFolderName == "JobReturnFiles" || RefDocFolderName == "EquipmentEntry"
                                || RefDocFolderName == "OAFiles" || RefDocFolderName == "CoreImage" || RefDocFolderName == "PatternFiles"
                                || RefDocFolderName == "POFiles" || RefDocFolderName == "InquiryFiles" || RefDocFolderName == "QuotationFiles" || RefDocFolderName == "EmployeeFiles"
                                || RefDocFolderName == "CustomerFiles" || RefDocFolderName == "SupllierFiles" || RefDocFolderName == "MethodFiles" || RefDocFolderName == "InspectionFiles"
                                || RefDocFolderName == "PouringFiles" || RefDocFolderName == "DispatchFiles")
                        {
                            if (!Directory.Exists(Server_Path_Icon))
                            {

                                Directory.CreateDirectory(Server_Path_Icon);
                            }
                        }

                        // Even in local mode, these folders get an Icon folder checked or created
                        // on the FTP server once per call. The boolean result is not checked, so
                        // an FTP failure here does not stop the local save.
                        if (RefDocFolderName == "CastingFiles\\Images\\" || RefDocFolderName == "JobReturnFiles" || RefDocFolderName == "EquipmentEntry"
                                || RefDocFolderName == "OAFiles" || RefDocFolderName == "CoreImage" || RefDocFolderName == "PatternFiles"
                                || RefDocFolderName == "POFiles" || RefDocFolderName == "InquiryFiles" || RefDocFolderName == "QuotationFiles" || RefDocFolderName == "EmployeeFiles"
                                || RefDocFolderName == "CustomerFiles" || RefDocFolderName == "SupllierFiles" || RefDocFolderName == "MethodFiles" || RefDocFolderName == "InspectionFiles"
                                || RefDocFolderName == "PouringFiles" || RefDocFolderName == "DispatchFiles")
                        {
                            if (PrimIsFileUploadOnlineIcon == false)
                            {
                                CheckAndCreateFolder(RefDocFolderName.ToString(), "/Icon/", StaticIP, FtpUserName, FTPPassword);
                                PrimIsFileUploadOnlineIcon = true;
                            }
                        }

                        //Check the file size and content type:
                        bool isValidImage = false;
                        try
                        {
                            // Files are paired with dtImage rows by index. If there are fewer
                            // posted files than rows, the indexer throws, the catch marks the row
                            // invalid, and it is recorded under its raw FileName.
                            HttpPostedFile uploadedFileCast = request.Files[i];

                            if (uploadedFileCast != null && uploadedFileCast.ContentLength > 0)
                            {
                                // Save the original image to the cast images folder
                                string savePath = Path.Combine(Server_Path, UploadFileName);

                                // The original file is written before the thumbnail step, so it
                                // stays on disk even if the thumbnail code then throws.
                                uploadedFileCast.SaveAs(savePath);
                                // Set the preferred creation date and last write date
                                DateTime myPreferredCreatedDate = DateTime.Now;
                                // Both timestamps are set to the moment of saving.
                                File.SetCreationTime(savePath, myPreferredCreatedDate);
                                File.SetLastWriteTime(savePath, myPreferredCreatedDate);

                                //check if the uploaded file is an image
                                if (OriginalFileName.EndsWith(".jpg", StringComparison.OrdinalIgnoreCase) || OriginalFileName.EndsWith(".jpeg", StringComparison.OrdinalIgnoreCase) || OriginalFileName.EndsWith(".png", StringComparison.OrdinalIgnoreCase))
                                {
                                    // Resize the saved image and save it to the thumbnail folder
                                    using (System.Drawing.Image resizedImage = System.Drawing.Image.FromStream(uploadedFileCast.InputStream))
                                    {
                                        // Produces a fixed 256x256 thumbnail, without keeping the
                                        // aspect ratio; the abort callback always returns false,
                                        // so generation is never cancelled. The file is named
                                        // after UploadFileName with a .thumb extension.
                                        System.Drawing.Image img = resizedImage.GetThumbnailImage(256, 256, () => false, IntPtr.Zero);
                                        img.Save(Path.Combine(Server_Path_Thumbnail, Path.ChangeExtension(UploadFileName, "thumb")));
                                        img.Dispose();
                                    }
                                }
                                // Reached for any non-empty file, image or not, once the save and
                                // any thumbnail step succeed.
                                isValidImage = true;
                            }
                        }
                        catch (Exception)
                        {
                            isValidImage = false;
                        }

                        // A valid row is recorded under UploadFileName. An invalid row, whether no
                        // file or an exception, is recorded under the unmodified ImageFileName
                        // from dtImage. When the exception came from the thumbnail step, the
                        // original was already saved under UploadFileName.
                        if (isValidImage)
                        {
                            //This if else code Write der for associate any extra param in data table so for that we are using these condition with respect to ref doc folder name
                            if (RefDocFolderName == "DispatchFiles")
                            {                                        
                                // Dispatch rows carry extra columns, which are added only when
                                // missing so repeated rows reuse them. The int.Parse and
                                // Guid.Parse calls are not inside any try block here, so one
                                // malformed value aborts the whole call.
                                if (!dtFileUploadImagefile.Columns.Contains("ID"))
                                    dtFileUploadImagefile.Columns.Add("ID");
                                if (!dtFileUploadImagefile.Columns.Contains("DOCUMENTNO"))
                                    dtFileUploadImagefile.Columns.Add("DOCUMENTNO", typeof(string));
                                if (!dtFileUploadImagefile.Columns.Contains("DocRequiredId"))
                                    dtFileUploadImagefile.Columns.Add("DocRequiredId");
                                if (!dtFileUploadImagefile.Columns.Contains("DispatchAdviceTransId"))
                                    dtFileUploadImagefile.Columns.Add("DispatchAdviceTransId");
                                if (!dtFileUploadImagefile.Columns.Contains("OrderTranseId"))
                                    dtFileUploadImagefile.Columns.Add("OrderTranseId");

                                dtFileUploadImagefile = FileUploadImageDTFill(dtFileUploadImagefile, UploadFileName,
                                                        dtImage.Rows[i]["SrNo"].ToString(), OriginalFileName,
                                                        int.Parse(dtImage.Rows[i]["ID"].ToString()),
                                                        Guid.Parse(dtImage.Rows[i]["DocRequiredId"].ToString()),
                                                        dtImage.Rows[i]["DOCUMENTNO"].ToString(),
                                                        dtImage.Rows[i]["DispatchAdviceTransId"].ToString(),
                                                        Guid.Parse(dtImage.Rows[i]["OrderTranseId"].ToString()));
                            }                               
                            else
                            {
                                dtFileUploadImagefile = FileUploadImageDTFill(dtFileUploadImagefile, UploadFileName,
                                                            dtImage.Rows[i]["SrNo"].ToString(), OriginalFileName);
                            }
                        }
                        else
                        {
                            //This if else code Write der for associate any extra param in data table so for that we are using these condition with respect to ref doc folder name
                            if (RefDocFolderName == "DispatchFiles")
                            {                                  
                                if (!dtFileUploadImagefile.Columns.Contains("ID"))
                                    dtFileUploadImagefile.Columns.Add("ID");
                                if (!dtFileUploadImagefile.Columns.Contains("DOCUMENTNO"))
                                    dtFileUploadImagefile.Columns.Add("DOCUMENTNO", typeof(string));
                                if (!dtFileUploadImagefile.Columns.Contains("DocRequiredId"))
                                    dtFileUploadImagefile.Columns.Add("DocRequiredId");
                                if (!dtFileUploadImagefile.Columns.Contains("DispatchAdviceTransId"))
                                    dtFileUploadImagefile.Columns.Add("DispatchAdviceTransId");
                                if (!dtFileUploadImagefile.Columns.Contains("OrderTranseId"))
                                    dtFileUploadImagefile.Columns.Add("OrderTranseId");

                                dtFileUploadImagefile = FileUploadImageDTFill(dtFileUploadImagefile, ImageFileName,
                                                         dtImage.Rows[i]["SrNo"].ToString(), OriginalFileName,
                                                         int.Parse(dtImage.Rows[i]["ID"].ToString()),
                                                         Guid.Parse(dtImage.Rows[i]["DocRequiredId"].ToString()),
                                                         dtImage.Rows[i]["DOCUMENTNO"].ToString(),
                                                         dtImage.Rows[i]["DispatchAdviceTransId"].ToString(),
                                                         Guid.Parse(dtImage.Rows[i]["OrderTranseId"].ToString()));
                            }                              
                            else
                            {
                                dtFileUploadImagefile = FileUploadImageDTFill(dtFileUploadImagefile, ImageFileName,
                                                              dtImage.Rows[i]["SrNo"].ToString(), OriginalFileName);
                            }
                        }
                    }
                    else
                    {
                        // The "0" sentinel switches to FTP storage; the online block below then
                        // handles this same row.
                        IsFileUploadOnline = true;
                    }
                } // not online updation completed
                // The IsNullOrWhiteSpace test alone already covers null and empty.
                if (IsFileUploadOnline && (!String.IsNullOrEmpty(StaticIP) && !String.IsNullOrWhiteSpace(StaticIP)))
                {
                    HttpPostedFile uploadedFileCast = request.Files[i];
                    if (uploadedFileCast != null && uploadedFileCast.ContentLength > 0)
                    {
                        GetServerPath = "ftp://" + StaticIP + "/";
                        string Server_Path_Online = PathHelper.GetFilesFolderNameByPage(RefDocFolderName, GetServerPath);

                        // Normalize the path: strip the FTP host prefix so that only the folder path remains
                        string normalizedFtpPath = Server_Path_Online.Replace("\\", "/").Trim('/');

                        int ftpRootIdx = normalizedFtpPath.IndexOf(GetServerPath, StringComparison.OrdinalIgnoreCase);
                        if (ftpRootIdx >= 0)
                        {
                            normalizedFtpPath = normalizedFtpPath.Substring(ftpRootIdx + GetServerPath.Length).TrimStart('/');
                        }

                        // From here on, RefDocFolderName holds the relative FTP path. Later rows
                        // pass this rewritten value, not the caller's name, into
                        // PathHelper.GetFilesFolderNameByPage.
                        RefDocFolderName = normalizedFtpPath;

                        bool isFolderExists = DoesFtpDirectoryExist(Server_Path_Online, Convert.ToByte(1), FtpUserName, FTPPassword);

                        // When the folder is neither found nor created, the row is skipped:
                        // nothing is uploaded or recorded, and the method does not return false
                        // for it.
                        if (isFolderExists)
                        {
                            // Only all-lowercase or all-uppercase extensions match here, so ".Png"
                            // is treated as a non-image. The local branch compares without regard
                            // to case.
                            if (OriginalFileName.EndsWith(".jpg") || OriginalFileName.EndsWith(".JPG") || OriginalFileName.EndsWith(".jpeg") || OriginalFileName.EndsWith(".JPEG") || OriginalFileName.EndsWith(".png") || OriginalFileName.EndsWith(".PNG"))
                            {
                                if (PrimIsFileUploadOnlineThumbnail == false)
                                {
                                    // Failure here ends the whole call with false; earlier rows
                                    // stay recorded in the output table.
                                    result = CheckAndCreateFolder(RefDocFolderName, "/Thumbnail/", StaticIP, FtpUserName, FTPPassword);
                                    if (result == false)
                                        return result;
                                    PrimIsFileUploadOnlineThumbnail = true;
                                }
                                // RequiresIconFolder matches substrings of the now-relative path;
                                // CalibrationFiles also gets icons online, though it is not in the
                                // local list.
                                if (RequiresIconFolder(RefDocFolderName) || ContainsFolderName(RefDocFolderName, "CalibrationFiles"))
                                {
                                    if (PrimIsFileUploadOnlineIcon == false)
                                    {
                                        result = CheckAndCreateFolder(RefDocFolderName, "/Icon/", StaticIP, FtpUserName, FTPPassword);
                                        if (result == false)
                                            return result;
                                        PrimIsFileUploadOnlineIcon = true;
                                    }
                                }

                                //Thumbnail File Uplload

                                //Thumbnail File Checked
                                string ftpThumbnailFolderPath = string.Format("ftp://{0}/{1}/{2}", StaticIP, RefDocFolderName, "Thumbnail/");
                                string thumbnailFilePath = ftpThumbnailFolderPath + OriginalFileName;
                                // ChangeExtension works on the URL string, so
                                // ".../Thumbnail/a.png" becomes ".../Thumbnail/a.thumb". The
                                // existence check uses the original name, not the random one.
                                thumbnailFilePath = Path.ChangeExtension(thumbnailFilePath, "thumb");

                                // When adding, the thumbnail is always uploaded; when editing, it
                                // is uploaded only if the SIZE request finds no thumbnail under
                                // the original name.
                                if (!(IsEditMode) || !DoesFtpDirectoryExist(thumbnailFilePath, Convert.ToByte(2), FtpUserName, FTPPassword))
                                {
                                    string fileNm = "";
                                    // Thumbnail File Checked
                                    string ftpFile = string.Format("ftp://{0}/{1}/{2}", StaticIP, RefDocFolderName, OriginalFileName);

                                    // Naming rule: when adding, or when editing and the
                                    // original-name file is not on the server, the random-prefixed
                                    // name is used. Otherwise the original name is reused and the
                                    // flag is set. For example, editing "a.png" that already
                                    // exists gives "a.thumb" and makes the later reference-file
                                    // check take the no-upload branch.
                                    if (!(IsEditMode) || (IsFileUploadIsAddOrEdit == false && !DoesFtpDirectoryExist(ftpFile, Convert.ToByte(2), FtpUserName, FTPPassword)))
                                    {
                                        fileNm = Path.ChangeExtension(UploadFileName, "thumb");
                                    }
                                    else
                                    {
                                        IsFileUploadIsAddOrEdit = true;
                                        fileNm = Path.ChangeExtension(OriginalFileName, "thumb");
                                    }
                                    // The uploaded bytes are sent unchanged as the .thumb file; no
                                    // resizing happens on this path.
                                    result = UploadFileDirectToFtp(uploadedFileCast, RefDocFolderName.TrimEnd('/') + "/Thumbnail", fileNm, StaticIP, FtpUserName, FTPPassword);
                                    if (result == false)
                                        return result;
                                }





                                //Icon File Uplload

                                if (RequiresIconFolder(RefDocFolderName) || ContainsFolderName(RefDocFolderName, "CalibrationFiles"))
                                {
                                    //Icon File Checked
                                    string ftpIconFolderPath = string.Format("ftp://{0}/{1}/{2}", StaticIP, RefDocFolderName, "Icon/");
                                    string iconFilePath = ftpIconFolderPath + OriginalFileName;
                                    // Same scheme as the thumbnail: "a.png" gives an "Icon/a.ico"
                                    // path checked under the original name.
                                    iconFilePath = Path.ChangeExtension(iconFilePath, "ico");


                                    if (!(IsEditMode) || !DoesFtpDirectoryExist(iconFilePath, Convert.ToByte(2), FtpUserName, FTPPassword))
                                    {
                                        string fileNm = "";
                                        //Icon File Checked
                                        string ftpFile = string.Format("ftp://{0}/{1}/{2}", StaticIP, RefDocFolderName, OriginalFileName);

                                        // Same naming rule as for thumbnails. A flag already set
                                        // by the thumbnail step short-circuits the server check,
                                        // and the original name is kept.
                                        if (!(IsEditMode) || (IsFileUploadIsAddOrEdit == false && !DoesFtpDirectoryExist(ftpFile, Convert.ToByte(2), FtpUserName, FTPPassword)))
                                        {
                                            fileNm = Path.ChangeExtension(UploadFileName, "ico");
                                        }
                                        else
                                        {
                                            IsFileUploadIsAddOrEdit = true;
                                            fileNm = Path.ChangeExtension(OriginalFileName, "ico");
                                        }
                                        // Again the raw uploaded bytes are stored, now under the
                                        // .ico name.
                                        result = UploadFileDirectToFtp(uploadedFileCast, RefDocFolderName.TrimEnd('/') + "/Icon", fileNm, StaticIP, FtpUserName, FTPPassword);
                                        if (result == false)
                                            return result;

                                    }
                                }
                            }

                            // Referance File Upload
                            // Referance File Checked
                            string ftpReferanceFile = string.Format("ftp://{0}/{1}/{2}", StaticIP, RefDocFolderName, UploadFileName);

                            // When adding, the file is always uploaded. When editing, it is
                            // uploaded only if no earlier step chose the original name and nothing
                            // exists yet under UploadFileName.
                            if (!(IsEditMode) || (IsFileUploadIsAddOrEdit == false && !DoesFtpDirectoryExist(ftpReferanceFile, Convert.ToByte(2), FtpUserName, FTPPassword)))
                            {
                                result = UploadFileDirectToFtp(uploadedFileCast, RefDocFolderName, UploadFileName, StaticIP, FtpUserName, FTPPassword);

                                if (result == true)
                                {
                                    // Recorded only after a successful upload; a failed upload
                                    // returns false at once.
                                    dtFileUploadImagefile = FileUploadImageDTFill(dtFileUploadImagefile, UploadFileName,
                                                                    dtImage.Rows[i]["SrNo"].ToString(), OriginalFileName);
                                }
                                else
                                    return result;
                            }
                            else
                            {
                                // No upload happens in this branch, yet the row is still recorded
                                // under UploadFileName, even when the file on the server kept its
                                // original name.
                                dtFileUploadImagefile = FileUploadImageDTFill(dtFileUploadImagefile, UploadFileName,
                                                                    dtImage.Rows[i]["SrNo"].ToString(), OriginalFileName);
                            }
                        }
                    }
                } //IS File Upload On Line Completed
            }
            // Every exit that met a failure has already returned false, so reaching here means the
            // loop completed.
            result = true;
            return result;
        }

        /// <summary>
        /// Adds the uploaded file details to the data table
        /// </summary>
        /// <param name="dtFileUploadImagefile"></param>
        /// <param name="uploadFileName"></param>
        /// <param name="imageUploadUserControlSrNo"></param>
        /// <param name="originalFileName"></param>
        /// <returns></returns>
        public static DataTable FileUploadImageDTFill(DataTable dtFileUploadImagefile, string uploadFileName,
                                       string imageUploadUserControlSrNo, string originalFileName)
        {
            // Requires the Photo, SrNo and OriginalName columns that RefDocSaveDelete adds, and
            // returns the same table instance it was given.
            DataRow dr2 = dtFileUploadImagefile.NewRow();
            dr2["Photo"] = uploadFileName;
            dr2["SrNo"] = imageUploadUserControlSrNo;
            dr2["OriginalName"] = originalFileName;
            dtFileUploadImagefile.Rows.Add(dr2);

            return dtFileUploadImagefile;
        }

        /// <summary>
        /// Adds the uploaded file details together with the dispatch document details to the data table
        /// </summary>
        /// <param name="dtFileUploadImagefile"></param>
        /// <param name="uploadFileName"></param>
        /// <param name="imageUploadUserControlSrNo"></param>
        /// <param name="originalFileName"></param>
        /// <param name="id"></param>
        /// <param name="DocRequiredId"></param>
        /// <param name="DocumentNo"></param>
        /// <param name="DispatchAdviceTransId"></param>
        /// <param name="OrderTranseId"></param>
        /// <returns> A DataTable containing the uploaded file information.</returns>
        public static DataTable FileUploadImageDTFill(DataTable dtFileUploadImagefile, string uploadFileName,
                                   string imageUploadUserControlSrNo, string originalFileName, int id, Guid DocRequiredId,
                                   string DocumentNo, string DispatchAdviceTransId, Guid OrderTranseId)
        {
            // Needs the extra dispatch columns added in RefDocSaveDelete; a missing column makes
            // the row indexer throw.
            DataRow dr2 = dtFileUploadImagefile.NewRow();
            dr2["Photo"] = uploadFileName;
            dr2["SrNo"] = imageUploadUserControlSrNo;
            dr2["OriginalName"] = originalFileName;
            // "id" resolves to the "ID" column because DataRow column lookup falls back to a
            // case-insensitive match when no exact name exists.
            dr2["id"] = id;
            dr2["DocRequiredId"] = DocRequiredId;
            dr2["DOCUMENTNO"] = DocumentNo;
            dr2["DispatchAdviceTransId"] = DispatchAdviceTransId;
            dr2["OrderTranseId"] = OrderTranseId;
            dtFileUploadImagefile.Rows.Add(dr2);

            return dtFileUploadImagefile;
        }

        /// <summary>
        /// Check and create an FTP folder if it doesn't exist
        /// </summary>
        /// <param name="RefDocFolderName">Folder Name</param>
        /// <param name="FolderName">Folder Name</param>
        /// <param name="StaticIP">Static IP Address</param>
        /// <param name="FtpUserName">FTP User Name</param>
        /// <param name="FTPPassword">FTP Password</param>
        /// <returns> True if the folder exists or was created, false otherwise</returns>
        public static bool CheckAndCreateFolder(string RefDocFolderName, string FolderName, string StaticIP,
                                      string FtpUserName, string FTPPassword)
        {
            System.Net.FtpWebRequest ftpRequest = null;
            try
            {
                //Normalize path
                string sRefDocFolderName = RefDocFolderName.Replace("\\", "/").Trim('/');
                string sFolderName = FolderName.Replace("\\", "/").Trim('/');

                // Construct FTP folder URL
                string ftpFolderPath = "ftp://" + StaticIP + "/" + sRefDocFolderName + "/" + sFolderName + "/";

                // Check if folder exists
                if (DoesFtpDirectoryExist(ftpFolderPath, Convert.ToByte(1), FtpUserName, FTPPassword))
                {
                    return true;
                }

                // Create folder
                ftpRequest = (System.Net.FtpWebRequest)System.Net.WebRequest.Create(ftpFolderPath.TrimEnd('/'));
                // The trailing slash is removed so the MKD command names the directory itself.
                ftpRequest.Method = WebRequestMethods.Ftp.MakeDirectory;
                ftpRequest.Credentials = new NetworkCredential(FtpUserName, FTPPassword);
                ftpRequest.UsePassive = true;
                ftpRequest.UseBinary = true;
                ftpRequest.KeepAlive = false;
                ftpRequest.Timeout = 30000;

                using (FtpWebResponse response = (FtpWebResponse)ftpRequest.GetResponse())
                {
                    // Only reply 257 (PathnameCreated) counts as success; any other non-error
                    // status returns false.
                    return response.StatusCode == FtpStatusCode.PathnameCreated;
                }
            }
            catch (System.Net.WebException ex)
            {
                var fex = ex.Response as System.Net.FtpWebResponse;
                // Any 550 reply is taken as the folder already existing; other failures are
                // written to debug output and return false.
                if (fex?.StatusCode == FtpStatusCode.ActionNotTakenFileUnavailable)
                {
                    //directory already exists
                    return true;
                }
                System.Diagnostics.Debug.WriteLine("FTP CheckAndCreateFolder error: " + ex.Message);
                return false;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine("CheckAndCreateFolder error: " + ex.Message);
                return false;
            }
            finally
            {
                // Abort runs on every path to release the request; errors from it are ignored.
                try { ftpRequest?.Abort(); } catch { }
            }
        }


        /// <summary>
        /// Converts local/UNC path to FTP URL format.
        /// An FTP path is returned as-is.
        /// </summary>
        public static string ConvertToFtpPath(string localOrUncPath, string ftpServerIP, string baseFolderName = "synoNor-Files")
        {
            if (string.IsNullOrWhiteSpace(localOrUncPath))
                return string.Empty;

            // Already FTP path - return as-is
            if (localOrUncPath.StartsWith("ftp://", StringComparison.OrdinalIgnoreCase))
                return localOrUncPath.Replace("\\", "/");

            // Normalize slashes
            string normalized = localOrUncPath.Replace("\\", "/").TrimEnd('/');

            // Find where the content root starts after the base folder name
            int baseFolderIdx = normalized.IndexOf(baseFolderName, StringComparison.OrdinalIgnoreCase);
            if (baseFolderIdx >= 0)
            {
                string after = normalized.Substring(baseFolderIdx + baseFolderName.Length).TrimStart('/');
                if (string.IsNullOrEmpty(after))
                    return $"ftp://{ftpServerIP}/";
                return $"ftp://{ftpServerIP}/{after}";
            }

            // Fallback: use all path parts
            var parts = normalized.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length >= 1)
            {
                return $"ftp://{ftpServerIP}/{string.Join("/", parts)}";
            }

            return $"ftp://{ftpServerIP}/";
        }

        /// <summary>
        /// Checks if the given path contains the specified folder name
        /// </summary>
        private static bool ContainsFolderName(string folderPath, string folderName)
        {
            // Case-insensitive substring test after normalising slashes, so "CalibrationFiles"
            // also matches "CalibrationFilesOld".
            if (string.IsNullOrWhiteSpace(folderPath) || string.IsNullOrWhiteSpace(folderName))
                return false;
            string normalizedPath = folderPath.Replace("\\", "/").ToLowerInvariant();
            string normalizedFolderName = folderName.Replace("\\", "/").ToLowerInvariant().Trim('/');
            return normalizedPath.Contains(normalizedFolderName);
        }

        /// <summary>
        /// Checks whether the folder needs an Icon sub-folder.
        /// </summary>
        private static bool RequiresIconFolder(string folderName)
        {
            if (string.IsNullOrWhiteSpace(folderName))
                return false;

            // Forward-slash entries; input backslashes are normalised before comparing.
            string[] iconFolders = new[]
            {
                "CastingFiles/Images",
                "JobReturnFiles",
                "EquipmentEntry",
                "OAFiles",
                "CoreImage",
                "PatternFiles",
                "POFiles",
                "InquiryFiles",
                "QuotationFiles",
                "EmployeeFiles",
                "CustomerFiles",
                "SupllierFiles",
                "MethodFiles",
                "InspectionFiles",
                "PouringFiles",
                "DispatchFiles"
            };

            string normalized = folderName.Replace("\\", "/").ToLowerInvariant();
            foreach (string folder in iconFolders)
            {
                // Substring match ignoring case, so any path containing an entry qualifies. For
                // example, "RepoFiles" contains "pofiles" and returns true.
                if (normalized.Contains(folder.ToLowerInvariant()))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Checks if an FTP directory or file exists.
        /// A missing directory is created.
        /// </summary>
        public static bool DoesFtpDirectoryExist(string dirPath, byte TypeOfFileOrFol, string FtpUserName, string FTPPassword)
        {
            // TypeOfFileOrFol 1 checks a directory and creates it when the listing fails; 2 checks
            // a file with a SIZE request; any other value returns false. Only WebException is
            // caught here, so a malformed URI from new Uri reaches the caller.
            if (string.IsNullOrWhiteSpace(dirPath))
                return false;

            // Guard: if path is not ftp:// it is a local/UNC path — cannot check locally
            string ftpDirPath = dirPath.Replace("\\", "/");
            if (!ftpDirPath.StartsWith("ftp://", StringComparison.OrdinalIgnoreCase))
            {
                // Log for diagnostics but don't throw
                System.Diagnostics.Debug.WriteLine("Warning: DoesFtpDirectoryExist received non-FTP path: " + dirPath);
                return false;
            }

            System.Net.FtpWebRequest ftpRequest = null;

            try
            {
                // In directory mode, true means the directory was listed, or was then created by
                // EnsureFtpDirectoryTreeExists.
                if (TypeOfFileOrFol == 1)
                {
                    // The trailing slash makes LIST address the directory itself rather than an
                    // entry with that name.
                    if (!ftpDirPath.EndsWith("/"))
                        ftpDirPath += "/";
                    // Check if the directory already exists
                    try
                    {
                        ftpRequest = (System.Net.FtpWebRequest)System.Net.WebRequest.Create(new Uri(ftpDirPath));
                        ftpRequest.Method = System.Net.WebRequestMethods.Ftp.ListDirectory;
                        ftpRequest.Credentials = new System.Net.NetworkCredential(FtpUserName, FTPPassword);
                        ftpRequest.UsePassive = true;
                        ftpRequest.UseBinary = true;
                        ftpRequest.KeepAlive = false;
                        ftpRequest.Timeout = 30000;

                        using (FtpWebResponse response = (FtpWebResponse)ftpRequest.GetResponse())
                        {
                            // Any successful response counts as existing; the listing itself is
                            // not read.
                            return true;
                        }
                    }
                    catch (System.Net.WebException)
                    {
                        // Non existing folder or no access
                        // try create using  helper
                        return EnsureFtpDirectoryTreeExists(ftpDirPath, FtpUserName, FTPPassword);
                    }
                }
                else if (TypeOfFileOrFol == 2)
                {
                    // Check File Exists
                    ftpRequest = (System.Net.FtpWebRequest)System.Net.WebRequest.Create(new Uri(ftpDirPath));
                    ftpRequest.Method = WebRequestMethods.Ftp.GetFileSize;
                    ftpRequest.Credentials = new NetworkCredential(FtpUserName, FTPPassword);
                    // Bypassing the cache keeps an earlier answer from standing in for the
                    // server's current state.
                    ftpRequest.CachePolicy = new System.Net.Cache.RequestCachePolicy(System.Net.Cache.RequestCacheLevel.BypassCache);
                    ftpRequest.UseBinary = true;
                    ftpRequest.KeepAlive = false;
                    ftpRequest.Timeout = 30000;
                    ftpRequest.UsePassive = true;
                    ftpRequest.Proxy = null;

                    using (FtpWebResponse response = (FtpWebResponse)ftpRequest.GetResponse())
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (System.Net.WebException ex)
            {
                var fex = ex.Response as System.Net.FtpWebResponse;
                // Both branches return false, so a 550 reply, a login failure or a timeout all
                // read as "file not found".
                if (fex?.StatusCode == FtpStatusCode.ActionNotTakenFileUnavailable)
                {
                    return false;
                }
                return false;
            }
            finally
            {
                try { ftpRequest?.Abort(); } catch { }
            }
        }

        /// <summary>
        /// Ensures the full FTP directory tree exists by creating missing intermediate directories.
        /// Accepts FTP URLs like ftp://ip/synoNor-Files/Admin/CustomerFiles
        /// </summary>
        public static bool EnsureFtpDirectoryTreeExists(string fullFtpPath, string ftpUser, string ftpPassword)
        {
            if (string.IsNullOrWhiteSpace(fullFtpPath))
                return false;

            // Guard: only FTP URLs can be created via FTP
            string normalized = fullFtpPath.Replace("\\", "/");
            if (!normalized.StartsWith("ftp://", StringComparison.OrdinalIgnoreCase))
            {
                System.Diagnostics.Debug.WriteLine("Error: EnsureFtpDirectoryTreeExists requires FTP URL, received: " + fullFtpPath);
                return false;
            }

            Uri uri;
            try
            {
                uri = new Uri(normalized);
            }
            catch (UriFormatException)
            {
                System.Diagnostics.Debug.WriteLine("Error: Invalid FTP URI format: " + fullFtpPath);
                return false;
            }

            // Only scheme and host are kept, so a non-default port or user info in the URL is not
            // carried into the per-segment requests.
            string server = uri.Scheme + "://" + uri.Host;
            var segments = uri.AbsolutePath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);

            if (segments.Length == 0)
                return true; // root always exists

            string current = server;
            bool result = true;

            for (int i = 0; i < segments.Length; i++)
            {
                current = current + "/" + segments[i];
                System.Net.FtpWebRequest req = null;
                try
                {
                    // Check existing using LIST on directory path (with trailing slash)
                    bool exists = false;
                    try
                    {
                        var checkReq = (System.Net.FtpWebRequest)System.Net.WebRequest.Create(current + "/");
                        checkReq.Method = System.Net.WebRequestMethods.Ftp.ListDirectory;
                        checkReq.Credentials = new System.Net.NetworkCredential(ftpUser, ftpPassword);
                        checkReq.UsePassive = true;
                        checkReq.UseBinary = true;
                        checkReq.KeepAlive = false;
                        checkReq.Timeout = 15000;
                        // Any successful listing response means the segment exists; its content is
                        // not read.
                        using (checkReq.GetResponse()) { exists = true; }
                    }
                    catch (System.Net.WebException) { exists = false; }

                    if (!exists)
                    {
                        // create directory
                        req = (System.Net.FtpWebRequest)System.Net.WebRequest.Create(current);
                        req.Method = System.Net.WebRequestMethods.Ftp.MakeDirectory;
                        req.Credentials = new System.Net.NetworkCredential(ftpUser, ftpPassword);
                        req.UseBinary = true;
                        req.UsePassive = true;
                        req.KeepAlive = false;
                        req.Timeout = 15000;
                        // A success reply other than 257 is only logged and still counts as
                        // created.
                        using (var resp = (System.Net.FtpWebResponse)req.GetResponse())
                        {
                            // accept Created or treat as success
                            if (resp.StatusCode != System.Net.FtpStatusCode.PathnameCreated)
                            {
                                // maybe already existed or server responded differently - not fatal
                                System.Diagnostics.Debug.WriteLine($"FTP: Unexpected status creating {current}: {resp.StatusCode}");
                            }
                        }
                    }
                }
                catch (System.Net.WebException wex)
                {
                    // If dir already exists the FTP server may respond with error; treat exists as OK
                    var fexc = wex.Response as System.Net.FtpWebResponse;
                    // A 550 reply to MKD is read as the directory already existing; the finally
                    // block still runs before the next segment.
                    if (fexc?.StatusCode == FtpStatusCode.ActionNotTakenFileUnavailable)
                    {
                        // dir exists -> continue
                        continue;
                    }
                    System.Diagnostics.Debug.WriteLine("FTP Error creating directory " + current + ": " + wex.Message);
                    // The failure is recorded, and deeper segments are still attempted.
                    result = false;
                }
                finally
                {
                    try { req?.Abort(); } catch { }
                }
            }

            return result;
        }

        /// <summary>
        /// Upload file directly to FTP server.
        /// </summary>
        public static bool UploadFileDirectToFtp(HttpPostedFile uploadedFile, string refDocFolderName, string rndFileName, string staticIP, string ftpUserName, string ftpPassword)
        {
            System.Net.FtpWebRequest ftpRequest = null;
            try
            {
                string normalizedFolder = refDocFolderName.Replace("\\", "/").Trim('/');
                string ftpUploadPath = "ftp://" + staticIP + "/" + normalizedFolder + "/" + rndFileName;
                ftpRequest = (System.Net.FtpWebRequest)System.Net.WebRequest.Create(ftpUploadPath);
                // ServicePointManager settings are process-wide, so this assignment affects every
                // later request in the process, not just this upload.
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls |
                          System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;

                ftpRequest.Credentials = new System.Net.NetworkCredential(ftpUserName, ftpPassword);
                ftpRequest.Method = System.Net.WebRequestMethods.Ftp.UploadFile;
                ftpRequest.UseBinary = true;
                ftpRequest.UsePassive = true;
                ftpRequest.KeepAlive = false;
                ftpRequest.Proxy = null; // Disable proxy to avoid unexpected routing
                // 10,000,000 ms is 10,000 seconds, about 2.8 hours, for both the response and the
                // stream timeouts.
                ftpRequest.Timeout = 10000000;
                ftpRequest.ReadWriteTimeout = 10000000;

                // reset stream position if possible
                if (uploadedFile.InputStream.CanSeek)
                    uploadedFile.InputStream.Position = 0;

                using (var requestStream = ftpRequest.GetRequestStream())
                {
                    uploadedFile.InputStream.CopyTo(requestStream);
                }

                using (FtpWebResponse response = (FtpWebResponse)ftpRequest.GetResponse())
                {
                    return response.StatusCode == System.Net.FtpStatusCode.ClosingData;
                }
            }
            catch (System.Net.WebException ex)
            {
                System.Diagnostics.Debug.WriteLine("FTP Upload Error: " + ex.Message);
                var fex = ex.Response as System.Net.FtpWebResponse;
                if (fex != null)
                {
                    System.Diagnostics.Debug.WriteLine($"FTP Status: {fex.StatusCode} - {fex.StatusDescription}");
                }

                return false;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine("FTP Upload Error: " + ex.Message);
                return false;
            }
            finally
            {
                try { ftpRequest?.Abort(); } catch { }
            }
        }

        /// <summary>
        /// Uploads a local file to the reference document folder on the FTP server
        /// </summary>
        /// <param name="RefDocFolderName"></param>
        /// <param name="rndFileName"></param>
        /// <param name="FileTrans"></param>
        /// <param name="StaticIP"></param>
        /// <param name="FtpUserName"></param>
        /// <param name="FTPPassword"></param>
        /// <param name="PrimIsFileUploadOnline"></param>
        /// <returns></returns>
        public static bool RefDocUpload(string RefDocFolderName, string rndFileName, string FileTrans, string StaticIP,
                                        string FtpUserName, string FTPPassword,bool PrimIsFileUploadOnline)
        {
            bool result = true;

            //Normalize path
            string sRefDocFolderName = RefDocFolderName.Replace("\\", "/").Trim('/');

            //Finalize FTP path
            string ftpUploadPath = "ftp://" + StaticIP + "/" + sRefDocFolderName + "/" + rndFileName;
            FtpWebRequest ftpRequest = (FtpWebRequest)WebRequest.Create(new Uri(ftpUploadPath));

            try
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls |
                          SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                // Like SecurityProtocol, DefaultConnectionLimit is a process-wide setting that
                // remains after this call.
                ServicePointManager.DefaultConnectionLimit = 9999;
                NetworkCredential ncNetworkCredential = new NetworkCredential(FtpUserName, FTPPassword);
                ftpRequest.Credentials = new NetworkCredential(FtpUserName, FTPPassword);
                ftpRequest.Method = WebRequestMethods.Ftp.UploadFile;
                ftpRequest.CachePolicy = new System.Net.Cache.RequestCachePolicy(System.Net.Cache.RequestCacheLevel.BypassCache);
                ftpRequest.UseBinary = true;
                ftpRequest.KeepAlive = false;
                ftpRequest.Timeout = 10000000; // max timeout
                ftpRequest.ReadWriteTimeout = 10000000;
                ftpRequest.UsePassive = true;
                ftpRequest.Proxy = null; // Disable proxy
      
                // Stream descriptors
                using (var ftpStream = ftpRequest.GetRequestStream())
                using (var fileStream = System.IO.File.Open(FileTrans, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))

                {
                    // Read 8 KB at once (8 * 1024 bytes = 8192 bytes)
                    byte[] buffer = new byte[8192];
                    int chunkSize;

                    // Copies in 8,192-byte chunks until Read returns 0 at end of file; only the
                    // bytes read in each pass are written.
                    while ((chunkSize = fileStream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        ftpStream.Write(buffer, 0, chunkSize);
                    }
                }

                // Any response that does not throw counts as success; the status code is not
                // checked before the response is closed.
                FtpWebResponse responseFtp = (FtpWebResponse)ftpRequest.GetResponse();
                responseFtp.Close();
            }
            catch (Exception)
            {
                result = false;
            }
            ftpRequest.Abort();
            return result;
        }
        /// <summary>
        /// Extension on the data-source dictionary that copies every argument one-to-one into a new
        /// ReportContext, without validation or derived values; optional arguments keep their
        /// defaults.
        /// </summary>
        public static ReportContext BuildReportContext(this Dictionary<string, DataTable> dataSources, Dictionary<string, string> parameters, int entityId, string userName, bool isPrintLayout, string pageCode, bool isLogoRequired, string reportPath, string exportPath, bool isSignatureRequired, bool isAdditionalParameterRequired, ExportFormat exportFormat, bool isEmail = false, string reportName = null, string letterheadName = null, bool letterhead = false, bool isLandscapeOrientation = false, string emailPath = null, string signatureUserName = null, string signatureEmployeeName = null, string signatureApproveByUser = null, bool isISORequire = false, bool isParaCompanyNameRequire = false, bool eWayBillValidationMsg = false, int columnCount = 0, bool isResizeRequired = false, bool isHyperLinkEnable = false)
        {
            return new ReportContext
            {
                DataSources = dataSources,
                Parameters = parameters,
                EntityId = entityId,
                UserName = userName,
                IsPrintLayout = isPrintLayout,
                PageCode = pageCode,
                IsLogoRequired = isLogoRequired,
                ReportPath = reportPath,
                ExportPath = exportPath,
                IsSignatureRequired = isSignatureRequired,
                IsAdditionalParameterRequired = isAdditionalParameterRequired,
                ExportFormat = exportFormat,
                IsEmail = isEmail,
                ReportName = reportName,
                LetterheadName = letterheadName,
                Letterhead = letterhead,
                IsLandscapeOrientation = isLandscapeOrientation,
                EmailPath = emailPath,
                SignatureEmployeeName = signatureEmployeeName,
                SignatureUserName = signatureUserName,
                SignatureApproveByUser = signatureApproveByUser,
                IsISORequire = isISORequire,
                IsParaCompanyNameRequire = isParaCompanyNameRequire,
                eWayBillValidationMsg = eWayBillValidationMsg,
                ColumnCount = columnCount,
                IsResizeRequired = isResizeRequired,
                IsHyperLinkEnable=isHyperLinkEnable
            };
        }

        /// <summary>
        /// The form the purchase exports call: report and export folders by name, PDF or not, and
        /// whether the letterhead with the logo goes on the report.
        /// </summary>
        public static ReportContext BuildReportContext(Dictionary<string, DataTable> dataSources, Dictionary<string, string> parameters, int entityId, string userName, bool isPrintLayout, string pageCode, bool isLogoRequired, string path, string directoryPath, bool pdf, bool canAttachLogo = false)
        {
            // Fixes isSignatureRequired and isAdditionalParameterRequired to false and maps pdf to
            // ExportFormat.PDF, otherwise to the enum's zero value. canAttachLogo goes to
            // letterhead, and every remaining option keeps its default.
            return BuildReportContext(dataSources, parameters, entityId, userName, isPrintLayout, pageCode, isLogoRequired, path, directoryPath, false, false, pdf ? ExportFormat.PDF : default, letterhead: canAttachLogo);
        }

        #region Testing and its method

        /// <summary>
        /// This function is to returen, whether any TCMinMax value exists or not
        /// </summary>
        /// <param name="dtCheck">Table just to find Exist TCMinMax</param>
        /// <returns>True or False</returns>
        public static bool CheckTCMinMaxExists(DataTable dtCheck)
        {
            // Returns true at the first row whose TCMin or TCMax renders as non-empty text. A
            // null, an empty table, or a table with neither column gives false. Database nulls
            // render as "", so they count as empty. For example, rows ("","") then ("","12") give
            // true at the second row. Exceptions are swallowed, and the result stays false.
            bool data = false;
            try
            {
                if (dtCheck == null || dtCheck.Rows.Count == 0)
                    return false;

                bool hasTCMin = dtCheck.Columns.Contains("TCMin");
                bool hasTCMax = dtCheck.Columns.Contains("TCMax");

                if (!hasTCMin && !hasTCMax)
                    return false;

                for (int i = 0; i < dtCheck.Rows.Count; i++)
                {
                    if (hasTCMin && dtCheck.Rows[i]["TCMin"] != null && dtCheck.Rows[i]["TCMin"].ToString() != string.Empty)
                    {
                        data = true;
                        break;
                    }

                    if (hasTCMax && dtCheck.Rows[i]["TCMax"] != null && dtCheck.Rows[i]["TCMax"].ToString() != string.Empty)
                    {
                        data = true;
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }
            return data;
        }

        /// <summary>
        /// This Function Merge Generic Heat When Units Are Present
        /// </summary>
        /// <param name="dttemp"></param>
        /// <param name="heatType"></param>
        /// <returns></returns>
        public static DataTable TestCertificatePropertSet(DataTable dttemp, string heatType)
        {
            // Builds a table that lists, for the chosen heat type, the generic 'G' rows whose
            // GradeProperty also appears in that heat, followed by the heat's own rows. For
            // example, G rows {Tensile, Hardness} with heat rows {Tensile} give G-Tensile then
            // heat-Tensile. With no rows for the heat, the input table itself is returned, and any
            // exception also returns the input.
            DataTable dt = new DataTable();
            try
            {
                // Table should have at least one column
                if (dttemp == null || dttemp.Columns.Count == 0)
                    return dt;

                for (int j = 0; j < dttemp.Columns.Count; j++)
                {
                    // Only column names are copied, so every result column is typed as string.
                    dt.Columns.Add(dttemp.Columns[j].ColumnName);
                }

                DataTable dtTempG = new DataTable();
                DataTable dtTempSel = new DataTable();

                DataRow[] drs = dttemp.Select("HeatType = 'G'");
                if (drs.Length > 0)
                    dtTempG = drs.CopyToDataTable();

                // heatType is inserted into the filter text, so a value containing a quote breaks
                // the expression, and the catch returns the input table.
                DataRow[] drsSel = dttemp.Select("HeatType = '" + heatType + "'");
                if (drsSel.Length > 0)
                    dtTempSel = drsSel.CopyToDataTable();

                if (dtTempSel != null && dtTempSel.Columns.Count > 0 && dtTempSel.Rows.Count > 0)
                {
                    for (int i = 0; i < dtTempG.Rows.Count; i++)
                    {
                        // GradeProperty is quoted into the filter the same way; a match only
                        // decides whether the G row is copied, and the copy is positional through
                        // ItemArray.
                        DataRow[] dt2a = dtTempSel.Select("GradeProperty = '" + dtTempG.Rows[i]["GradeProperty"].ToString() + "'");

                        if (dt2a.Length > 0)
                        {
                            DataRow drAdd = dt.NewRow();
                            drAdd.ItemArray = dtTempG.Rows[i].ItemArray;
                            dt.Rows.Add(drAdd);
                        }
                    }
                    // The result table has no primary key, so Merge appends the heat rows after
                    // the copied G rows instead of combining rows.
                    dt.Merge(dtTempSel);
                }
                else
                {
                    dt = dttemp;
                }
            }
            catch (Exception)
            {
                dt = dttemp;
            }

            return dt;
        }

        /// <summary>
        /// This function use to Set Microstructure Structure for Test Certificate Page
        /// </summary>
        /// <returns></returns>
        public static DataTable MicrostructureFormat_testCertificate()
        {
            //  Microstructure sub detail new Type Structure
            DataTable dtMicroDetail = new DataTable();
            // Ten untyped, string-typed columns that
            // SetGradePropertyRecordsMicrostructure_Fill_testCertificate fills by name.
            dtMicroDetail.Columns.Add("Nodularity");
            dtMicroDetail.Columns.Add("Perlite");
            dtMicroDetail.Columns.Add("Ferrite");
            dtMicroDetail.Columns.Add("NoduleCount");
            dtMicroDetail.Columns.Add("NodulesPerMMSquare");
            dtMicroDetail.Columns.Add("M6");
            dtMicroDetail.Columns.Add("M7");
            dtMicroDetail.Columns.Add("M8");
            dtMicroDetail.Columns.Add("M9");
            dtMicroDetail.Columns.Add("M10");

            //41-Min
            DataRow dr41 = dtMicroDetail.NewRow();
            // Row 0 receives the minimum values.
            dtMicroDetail.Rows.Add(dr41);
            //42-Max
            DataRow dr42 = dtMicroDetail.NewRow();
            // Row 1 receives the maximum values; the fill method returns early unless both rows
            // exist.
            dtMicroDetail.Rows.Add(dr42);

            return dtMicroDetail;
        }

        /// <summary>
        /// This function is used to set grade property records for microstructure
        /// in Test Certificate
        /// </summary>
        /// <param name="dtMicrostructureGradeProperty"></param>
        /// <param name="dtMicroDetail"></param>
        /// <returns>DataTable</returns>
        public static DataTable SetGradePropertyRecordsMicrostructure_Fill_testCertificate(DataTable dtMicrostructureGradeProperty, DataTable dtMicroDetail)
        {
            try
            {
                // Reads only the first grade-property row, writing each MS_*_Min value into row 0
                // and each MS_*_Max value into row 1 of the matching column. A source column that
                // is absent leaves that cell as it was. A database null is written as "". If a
                // target column is missing, the exception stops the remaining assignments, keeps
                // those already made, and the table is still returned.
                if (dtMicrostructureGradeProperty == null || dtMicrostructureGradeProperty.Rows.Count == 0)
                    return dtMicroDetail;

                // Fewer than two rows would make the Rows[1] writes fail, so the table is returned
                // untouched.
                if (dtMicroDetail == null || dtMicroDetail.Rows.Count < 2)
                    return dtMicroDetail;

                // Set Microstructure Min values
                if (dtMicrostructureGradeProperty.Columns.Contains("MS_Nodularity_Min"))
                    dtMicroDetail.Rows[0]["Nodularity"] = dtMicrostructureGradeProperty.Rows[0]["MS_Nodularity_Min"]?.ToString() ?? "";

                if (dtMicrostructureGradeProperty.Columns.Contains("MS_Perlite_Min"))
                    dtMicroDetail.Rows[0]["Perlite"] = dtMicrostructureGradeProperty.Rows[0]["MS_Perlite_Min"]?.ToString() ?? "";

                if (dtMicrostructureGradeProperty.Columns.Contains("MS_Ferrite_Min"))
                    dtMicroDetail.Rows[0]["Ferrite"] = dtMicrostructureGradeProperty.Rows[0]["MS_Ferrite_Min"]?.ToString() ?? "";

                if (dtMicrostructureGradeProperty.Columns.Contains("MS_Nodule_Count_Min"))
                    dtMicroDetail.Rows[0]["NoduleCount"] = dtMicrostructureGradeProperty.Rows[0]["MS_Nodule_Count_Min"]?.ToString() ?? "";

                if (dtMicrostructureGradeProperty.Columns.Contains("MS_NodulePerMMSquare_Min"))
                    dtMicroDetail.Rows[0]["NodulesPerMMSquare"] = dtMicrostructureGradeProperty.Rows[0]["MS_NodulePerMMSquare_Min"]?.ToString() ?? "";

                if (dtMicrostructureGradeProperty.Columns.Contains("MS_M6_Min"))
                    dtMicroDetail.Rows[0]["M6"] = dtMicrostructureGradeProperty.Rows[0]["MS_M6_Min"]?.ToString() ?? "";

                if (dtMicrostructureGradeProperty.Columns.Contains("MS_M7_Min"))
                    dtMicroDetail.Rows[0]["M7"] = dtMicrostructureGradeProperty.Rows[0]["MS_M7_Min"]?.ToString() ?? "";

                if (dtMicrostructureGradeProperty.Columns.Contains("MS_M8_Min"))
                    dtMicroDetail.Rows[0]["M8"] = dtMicrostructureGradeProperty.Rows[0]["MS_M8_Min"]?.ToString() ?? "";

                if (dtMicrostructureGradeProperty.Columns.Contains("MS_M9_Min"))
                    dtMicroDetail.Rows[0]["M9"] = dtMicrostructureGradeProperty.Rows[0]["MS_M9_Min"]?.ToString() ?? "";

                if (dtMicrostructureGradeProperty.Columns.Contains("MS_M10_Min"))
                    dtMicroDetail.Rows[0]["M10"] = dtMicrostructureGradeProperty.Rows[0]["MS_M10_Min"]?.ToString() ?? "";

                // Set Microstructure Max values
                if (dtMicrostructureGradeProperty.Columns.Contains("MS_Nodularity_Max"))
                    dtMicroDetail.Rows[1]["Nodularity"] = dtMicrostructureGradeProperty.Rows[0]["MS_Nodularity_Max"]?.ToString() ?? "";

                if (dtMicrostructureGradeProperty.Columns.Contains("MS_Perlite_Max"))
                    dtMicroDetail.Rows[1]["Perlite"] = dtMicrostructureGradeProperty.Rows[0]["MS_Perlite_Max"]?.ToString() ?? "";

                if (dtMicrostructureGradeProperty.Columns.Contains("MS_Ferrite_Max"))
                    dtMicroDetail.Rows[1]["Ferrite"] = dtMicrostructureGradeProperty.Rows[0]["MS_Ferrite_Max"]?.ToString() ?? "";

                if (dtMicrostructureGradeProperty.Columns.Contains("MS_Nodule_Count_Max"))
                    dtMicroDetail.Rows[1]["NoduleCount"] = dtMicrostructureGradeProperty.Rows[0]["MS_Nodule_Count_Max"]?.ToString() ?? "";

                if (dtMicrostructureGradeProperty.Columns.Contains("MS_NodulePerMMSquare_Max"))
                    dtMicroDetail.Rows[1]["NodulesPerMMSquare"] = dtMicrostructureGradeProperty.Rows[0]["MS_NodulePerMMSquare_Max"]?.ToString() ?? "";

                if (dtMicrostructureGradeProperty.Columns.Contains("MS_M6_Max"))
                    dtMicroDetail.Rows[1]["M6"] = dtMicrostructureGradeProperty.Rows[0]["MS_M6_Max"]?.ToString() ?? "";

                if (dtMicrostructureGradeProperty.Columns.Contains("MS_M7_Max"))
                    dtMicroDetail.Rows[1]["M7"] = dtMicrostructureGradeProperty.Rows[0]["MS_M7_Max"]?.ToString() ?? "";

                if (dtMicrostructureGradeProperty.Columns.Contains("MS_M8_Max"))
                    dtMicroDetail.Rows[1]["M8"] = dtMicrostructureGradeProperty.Rows[0]["MS_M8_Max"]?.ToString() ?? "";

                if (dtMicrostructureGradeProperty.Columns.Contains("MS_M9_Max"))
                    dtMicroDetail.Rows[1]["M9"] = dtMicrostructureGradeProperty.Rows[0]["MS_M9_Max"]?.ToString() ?? "";

                if (dtMicrostructureGradeProperty.Columns.Contains("MS_M10_Max"))
                    dtMicroDetail.Rows[1]["M10"] = dtMicrostructureGradeProperty.Rows[0]["MS_M10_Max"]?.ToString() ?? "";
            }
            catch (Exception)
            {
            }

            return dtMicroDetail;
        }
        #endregion
    }
}
