using System.IO;
using System;
using System.Web;

namespace synoNor.Common.Helper
{
    /// <summary>
    /// The class is static and holds a single static field, so every caller in the process sees the
    /// same Localpath value.
    /// </summary>
    public static class PathHelper
    {
        /// <summary>
        /// Written by GetLocalPath and GetLocalPathOfResources just before each reads it back. It
        /// holds whichever of the Documents\Images or Resources folders was computed last, and no
        /// other member reads it.
        /// </summary>
        static string Localpath;

        //Server Path Funcation
        #region
        public static string GetFilesFolderNameByPage(string pageName, string GetServerPath)
        {
            if (IsFtpPath(GetServerPath))
                return GetFtpFolderPath(pageName, GetServerPath);

            // "0" is the result for a page name that no branch matches. Helpers return the same
            // value when a folder cannot be created, so callers see both cases alike.
            string FileFolderPath = "0";
            // Matching uses string ==, which is ordinal and case-sensitive: "pofiles" or "POFiles
            // " match nothing and fall through to "0". This chain and the switch in
            // GetFolderSuffixForPage list the same page names, so a new page needs a branch here
            // and a case there to work with both local and FTP storage. "TempCardImage" is the
            // only branch that ignores the server path.
            if (pageName == "EquipmentEntry")
                FileFolderPath = EquipmentImageFile(GetServerPath);
            else if (pageName == "BreakDown")
                FileFolderPath = BreakDownImageFile(GetServerPath);
            else if (pageName == "InquiryFiles")
                FileFolderPath = Inquiry(GetServerPath);
            else if (pageName == "QuotationFiles")
                FileFolderPath = QuotationFile(GetServerPath);
            else if (pageName == "POFiles")
                FileFolderPath = POFile(GetServerPath);
            else if (pageName == "SupplierInvocieFiles")
                FileFolderPath = SupplierInvocieFile(GetServerPath);
            else if (pageName == "RMIFiles")
                FileFolderPath = RMIFile(GetServerPath);
            else if (pageName == "PatternInspectionFiles")
                FileFolderPath = PatternInspectionFile(GetServerPath);
            else if (pageName == "JobReturnFiles")
                FileFolderPath = JobReturnFile(GetServerPath);
            else if (pageName == "ServiceEntryFiles")
                FileFolderPath = ServiceEntryFile(GetServerPath);
            else if (pageName == "RejectionMasterFiles")
                FileFolderPath = RejectionMasterFile(GetServerPath);
            else if (pageName == "BreakdownResolveFiles")
                FileFolderPath = BreakdownResolveFile(GetServerPath);
            else if (pageName == "CastingFiles")
                FileFolderPath = CastingImageFile(GetServerPath);
            else if (pageName == "CoreImage")
                FileFolderPath = CoreImageFile(GetServerPath);
            else if (pageName == "MethodFiles")
                FileFolderPath = MethodImageFile(GetServerPath);
            else if (pageName == "OAFiles")
                FileFolderPath = OAFiles(GetServerPath);
            else if (pageName == "SupplierApprovalFiles")
                FileFolderPath = SupplierApprovalFiles(GetServerPath);
            else if (pageName == "CustomerTDCFiles")
                FileFolderPath = CustomerTDCImageFile(GetServerPath);
            else if (pageName == "SalesInvoiceFiles")
                FileFolderPath = SalesInvoiceFile(GetServerPath);
            else if (pageName == "PatternFiles")
                FileFolderPath = PatternImageFile(GetServerPath);
            else if (pageName == "PurchaseItemFiles")
                FileFolderPath = ItemImageFile(GetServerPath);
            else if (pageName == "HeatPropertiesFile")
                FileFolderPath = HeatPropertiesImageFile(GetServerPath);
            else if (pageName == "SampleInspectionFiles")
                FileFolderPath = MaterialSampleInspectionFiles(GetServerPath);
            else if (pageName == "ISODocumentFiles")
                FileFolderPath = ISODocumentImageFile(GetServerPath);
            else if (pageName == "MSDMfile")
                FileFolderPath = MSDMImageFile(GetServerPath);
            else if (pageName == "EmployeeFiles")
                FileFolderPath = EmployeeImageFile(GetServerPath);
            else if (pageName == "PayrollFiles")
                FileFolderPath = PayrollFiles(GetServerPath);
            else if (pageName == "CustomerFiles")
                FileFolderPath = CustomerFiles(GetServerPath);
            else if (pageName == "SupplierFiles")
                FileFolderPath = SupplierFiles(GetServerPath);
            else if (pageName == "HeatTreatmentFiles")
                FileFolderPath = HeatTreatmentImageFile(GetServerPath);
            else if (pageName == "Quotation")
                FileFolderPath = QuotationEntryImageFile(GetServerPath);
            else if (pageName == "InspectionFiles")
                FileFolderPath = InspectionImageFile(GetServerPath);
            else if (pageName == "CompanyFiles")
                FileFolderPath = CompanyImageFile(GetServerPath);
            else if (pageName == "PouringFiles")
                FileFolderPath = PouringFiles(GetServerPath);
            else if (pageName == "ProductionFiles")
                FileFolderPath = ProductionFiles(GetServerPath);
            else if (pageName == "MoldProdutionFiles")
                FileFolderPath = MoldProdutionFiles(GetServerPath);
            else if (pageName == "MeltingFiles")
                FileFolderPath = MeltingFiles(GetServerPath);
            else if (pageName == "HeatPropertiesMechanicalFiles")
                FileFolderPath = HeatPropertiesMechanicalImageFile(GetServerPath);
            else if (pageName == "HeatPropertiesChemicalFiles")
                FileFolderPath = HeatPropertiesChemicalImageFile(GetServerPath);
            else if (pageName == "DMEntryFiles")
                FileFolderPath = DMEntryFiles(GetServerPath);
            else if (pageName == "UpdatedRDLC")
                FileFolderPath = UpdatedRDLCFile(GetServerPath);
            else if (pageName == "WhatAppFile")
                FileFolderPath = WhatAppFile(GetServerPath);
            else if (pageName == "MeltAndPourPlanningFiles")
                FileFolderPath = MeltAndPourPlanningFiles(GetServerPath);
            else if (pageName == "TempCardImage")
                FileFolderPath = TempJobCard();
            else if (pageName == "CalibrationFiles")
                FileFolderPath = CalibrationImageFile(GetServerPath);
            else if (pageName == "DispatchFiles")
                FileFolderPath = DOCVerifyRequireFile(GetServerPath);
            else if (pageName == "MechanicalInspectionFiles")
                FileFolderPath = MechanicalInspectionFiles(GetServerPath);

            // On the local route the value is either a folder path ending in a backslash, ready
            // for a file name to be appended, or "0".
            return FileFolderPath;
        }

        private static bool IsFtpPath(string path)
        {
            return !string.IsNullOrWhiteSpace(path) && path.StartsWith("ftp://", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Builds a URL string only. Nothing on the FTP server is contacted, listed or created, so
        /// the folder may not exist when the caller uses it.
        /// </summary>
        private static string GetFtpFolderPath(string pageName, string ftpBasePath)
        {
            var folderSuffix = GetFolderSuffixForPage(pageName);
            // An unknown page name gets null from the table. Returning "0" makes the FTP result
            // match the local branch's result for an unknown page.
            if (string.IsNullOrEmpty(folderSuffix))
                return "0";
            var basePath = ftpBasePath.TrimEnd('/');
            // Backslashes become slashes and outer slashes are dropped. "CastingFiles/Images"
            // keeps its inner slash, while a suffix written "\X\" would become "X".
            var suffix = folderSuffix.Replace("\\", "/").Trim('/');
            return basePath + "/" + suffix + "/";
        }

        private static string GetFolderSuffixForPage(string pageName)
        {
            // A string switch compares ordinally and case-sensitively, exactly like the == chain
            // in GetFilesFolderNameByPage, so both modes accept the same names. Only CastingFiles
            // and DispatchFiles have a suffix that differs from the page name. Each suffix equals
            // the folder name the matching local helper creates, with a slash where the local path
            // has a backslash.
            switch (pageName)
            {
                case "EquipmentEntry": return "EquipmentEntry";
                case "BreakDown": return "BreakDown";
                case "InquiryFiles": return "InquiryFiles";
                case "QuotationFiles": return "QuotationFiles";
                case "POFiles": return "POFiles";
                case "SupplierInvocieFiles": return "SupplierInvocieFiles";
                case "RMIFiles": return "RMIFiles";
                case "PatternInspectionFiles": return "PatternInspectionFiles";
                case "JobReturnFiles": return "JobReturnFiles";
                case "ServiceEntryFiles": return "ServiceEntryFiles";
                case "RejectionMasterFiles": return "RejectionMasterFiles";
                case "BreakdownResolveFiles": return "BreakdownResolveFiles";
                // This is the only suffix with an inner separator. It mirrors the nested local
                // CastingFiles\Images\ folder.
                case "CastingFiles": return "CastingFiles/Images";
                case "CoreImage": return "CoreImage";
                case "MethodFiles": return "MethodFiles";
                case "OAFiles": return "OAFiles";
                case "SupplierApprovalFiles": return "SupplierApprovalFiles";
                case "CustomerTDCFiles": return "CustomerTDCFiles";
                case "SalesInvoiceFiles": return "SalesInvoiceFiles";
                case "PatternFiles": return "PatternFiles";
                case "PurchaseItemFiles": return "PurchaseItemFiles";
                case "HeatPropertiesFile": return "HeatPropertiesFile";
                case "SampleInspectionFiles": return "SampleInspectionFiles";
                case "ISODocumentFiles": return "ISODocumentFiles";
                case "MSDMfile": return "MSDMfile";
                case "EmployeeFiles": return "EmployeeFiles";
                case "PayrollFiles": return "PayrollFiles";
                case "CustomerFiles": return "CustomerFiles";
                case "SupplierFiles": return "SupplierFiles";
                case "HeatTreatmentFiles": return "HeatTreatmentFiles";
                // Not the same page as "QuotationFiles" above: in both storage modes the two names
                // select separate folders, Quotation and QuotationFiles.
                case "Quotation": return "Quotation";
                case "InspectionFiles": return "InspectionFiles";
                case "CompanyFiles": return "CompanyFiles";
                case "PouringFiles": return "PouringFiles";
                case "ProductionFiles": return "ProductionFiles";
                case "MoldProdutionFiles": return "MoldProdutionFiles";
                case "MeltingFiles": return "MeltingFiles";
                case "HeatPropertiesMechanicalFiles": return "HeatPropertiesMechanicalFiles";
                case "HeatPropertiesChemicalFiles": return "HeatPropertiesChemicalFiles";
                case "DMEntryFiles": return "DMEntryFiles";
                case "UpdatedRDLC": return "UpdatedRDLC";
                case "WhatAppFile": return "WhatAppFile";
                case "MeltAndPourPlanningFiles": return "MeltAndPourPlanningFiles";
                // Under FTP this folder sits on the server base path. The local branch ignores the
                // server path and uses TempCardImage under the application's Documents\Images
                // folder instead.
                case "TempCardImage": return "TempCardImage";
                case "CalibrationFiles": return "CalibrationFiles";
                // The suffix differs from the page name. It matches the local folder
                // DOCVerifyRequireFile, so both modes use the same folder name for dispatch files.
                case "DispatchFiles": return "DOCVerifyRequireFile";
                case "MechanicalInspectionFiles": return "MechanicalInspectionFiles";
                // null makes GetFtpFolderPath return "0", the same result an unknown name gets on
                // the local branch.
                default: return null;
            }
        }

        /// <summary>
        /// AppDomain.CurrentDomain.BaseDirectory is the folder the application was loaded from, not
        /// the process working directory. Icon and temp-card paths therefore stay put when the
        /// working directory changes.
        /// </summary>
        private static string GetExecutionDirectoryPath()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }

        private static string GetDocumentDirectoryPathOfExecutionDirectory()
        {
            // Example: base "C:\App\" gives "C:\App\Documents". Path.Combine inserts a separator
            // only when the left part does not already end in one.
            return Path.Combine(GetExecutionDirectoryPath(), "Documents");
        }

        private static string GetImageDirectoryPathOfExecutionDirectory()
        {
            // Documents\Images is the folder that every icon getter and TempJobCard build on.
            return Path.Combine(GetDocumentDirectoryPathOfExecutionDirectory(), "Images");
        }

        private static string GetImageDirectoryPathOfResource()
        {
            // Resources sits directly under the base directory, beside Documents, not inside it.
            return Path.Combine(GetExecutionDirectoryPath(), "Resources");
        }

        /// <summary>
        /// Recomputed from the base directory on every call; nothing is cached between calls.
        /// </summary>
        public static string GetLocalPath()
        {
            // Overwrites whatever GetLocalPathOfResources last stored in the shared field.
            Localpath = GetImageDirectoryPathOfExecutionDirectory();
            var CurrentLocalpath = Localpath.Replace(@"\", @"\");
            return CurrentLocalpath;
        }

        public static string GetLocalPathOfResources()
        {
            // Overwrites the value GetLocalPath stored, so Localpath points at Resources until
            // GetLocalPath runs again.
            Localpath = GetImageDirectoryPathOfResource();
            var CurrentLocalpath = Localpath.Replace(@"\", @"\");
            return CurrentLocalpath;
        }

        /// <summary>
        /// Each icon getter only builds a path. None checks that the image file exists, so a
        /// missing icon shows up only where the caller opens the file.
        /// </summary>
        public static string GetUpImagePath()
        {
            return Path.Combine(GetLocalPath(), "up.png");
        }

        public static string GetNoImagePath()
        {
            return Path.Combine(GetLocalPath(), "No_Image.png");
        }

        /// <summary>
        /// Same file name as GetNoImagePath but taken from Resources instead of Documents\Images,
        /// so the two paths can point at different copies of No_Image.png.
        /// </summary>
        public static string GetNoImagePathFromResources()
        {
            return Path.Combine(GetLocalPathOfResources(), "No_Image.png");
        }

        public static string GetDownImagePath()
        {
            return Path.Combine(GetLocalPath(), "down.png");
        }

        public static string GetExcelLogoImagePath()
        {
            return Path.Combine(GetLocalPath(), "excel.png");
        }

        public static string GetPdfImagePath()
        {
            return Path.Combine(GetLocalPath(), "pdf.png");
        }

        public static string GetWordLogoImagePath()
        {
            return Path.Combine(GetLocalPath(), "word.png");
        }

        /// <summary>
        /// The file names are fixed strings and, on a case-sensitive file system, must match the
        /// files on disk exactly, including forms such as AlertImage-32.png and Notification.png.
        /// </summary>
        public static string GetAlertImagePath()
        {
            return Path.Combine(GetLocalPath(), "AlertImage-32.png");
        }

        public static string GetRefreshImagePath()
        {
            return Path.Combine(GetLocalPath(), "Refresh.png");
        }

        public static string GetInformationImagePath()
        {
            return Path.Combine(GetLocalPath(), "Notification.png");
        }

        /// <summary>
        /// The approve and disapprove icons are the files yes.png and no.png in the same
        /// Documents\Images folder.
        /// </summary>
        public static string GetApproveImagePath()
        {
            return Path.Combine(GetLocalPath(), "yes.png");
        }

        public static string GetDisapproveImagePath()
        {
            return Path.Combine(GetLocalPath(), "no.png");
        }

        public static string GetRejectionImagePath()
        {
            return Path.Combine(GetLocalPath(), "RejectionImg.png");
        }

        /// <summary>
        /// Local storage for every page sits under "&lt;server path&gt;\synoNor-Files". For example,
        /// "\\srv\share" gives "\\srv\share\synoNor-Files". A null server path makes Path.Combine
        /// throw before any directory check. A relative one (an empty one gives "synoNor-Files") is
        /// resolved against the process working directory here: under Mono, MONO_IOMAP maps the
        /// folder helpers' backslashes only in absolute paths.
        /// </summary>
        private static string GetDirectoryPathOfiCastFiles(string GetServerPath)
        {
            // Path.GetFullPath also collapses "." and ".." segments. For example,
            // "\\srv\share\sub\.." resolves to "\\srv\share\synoNor-Files".
            return Path.GetFullPath(Path.Combine(GetServerPath, "synoNor-Files"));
        }

        #region Folder File Management

        /// <summary>
        /// Every folder helper below follows one pattern: build
        /// "&lt;server&gt;\synoNor-Files\&lt;Folder&gt;\", create it if missing, and return it with a
        /// trailing backslash. Any exception during creation, such as access denied or an
        /// unreachable share, is swallowed and reported as "0".
        /// </summary>
        private static string CoreImageFile(string GetServerPath)
        {
            // This call sits outside the try, so an exception from building the path, such as one
            // from a null server path, reaches the caller instead of becoming "0". Only failures
            // during creation are turned into "0".
            string path = Path.Combine(GetDirectoryPathOfiCastFiles(GetServerPath), @"CoreImage\");
            // Directory.Exists also returns false when the path cannot be checked, for example
            // without permission, or when a file of that name already exists. CreateDirectory then
            // throws, and the method returns "0".
            if (!Directory.Exists(path))
            {
                try
                {
                    // CreateDirectory creates every missing parent, including synoNor-Files itself.
                    // If another request creates the folder between the check and this call, no
                    // error is raised.
                    Directory.CreateDirectory(path);
                }
                catch
                {
                    // The catch names no exception type, so any error, not only IO errors, ends
                    // here, and its details are discarded.
                    return "0";
                }
            }
            // The trailing backslash of "CoreImage\" survives Path.Combine, and GetFullPath ran
            // only on the base part, so the result ends in a separator. Page "CoreImage" maps
            // here.
            return path;
        }

        /// <summary>
        /// Serves page "WhatAppFile". The folder name equals the page name and the FTP suffix, so
        /// renaming one means changing the other two to match.
        /// </summary>
        private static string WhatAppFile(string GetServerPath)
        {
            string path = Path.Combine(GetDirectoryPathOfiCastFiles(GetServerPath), @"WhatAppFile\");
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {
                    return "0";
                }
            }
            return path;
        }

        /// <summary>
        /// Serves page "MethodFiles". The method name differs from the folder name, so to trace
        /// where files land, search for the folder string rather than the method name.
        /// </summary>
        private static string MethodImageFile(string GetServerPath)
        {
            string path = Path.Combine(GetDirectoryPathOfiCastFiles(GetServerPath), @"MethodFiles\");
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {
                    return "0";
                }
            }
            return path;
        }

        /// <summary>
        /// Unlike the server helpers, this one takes no server path. The folder is TempCardImage
        /// under the application's Documents\Images, and calling GetLocalPath rewrites the shared
        /// Localpath field along the way.
        /// </summary>
        private static string TempJobCard()
        {
            // Example: base "C:\App\" gives "C:\App\Documents\Images\TempCardImage\". Path.Combine
            // keeps the trailing backslash.
            string path = Path.Combine(GetLocalPath(), @"TempCardImage\");

            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {
                    // Returns the same "0" as the server helpers, so GetFilesFolderNameByPage
                    // treats a failed local creation and an unknown page alike.
                    return "0";
                }
            }
            return path;
        }

        /// <summary>
        /// Casting images use a nested folder, giving
        /// "&lt;server&gt;\synoNor-Files\CastingFiles\Images\". CreateDirectory creates CastingFiles
        /// as well when needed.
        /// </summary>
        private static string CastingImageFile(string GetServerPath)
        {
            string path = Path.Combine(GetDirectoryPathOfiCastFiles(GetServerPath), @"CastingFiles\Images\");
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {
                    // CreateDirectory makes CastingFiles before Images, so when "0" comes back
                    // here the CastingFiles level may already exist.
                    return "0";
                }
            }
            return path;

        }

        private static string CastingPDFFile(string GetServerPath)
        {
            string path = Path.Combine(GetDirectoryPathOfiCastFiles(GetServerPath), @"CastingFiles\PDF\");
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {
                    return "0";
                }
            }
            return path;

        }

        /// <summary>
        /// Serves page "OAFiles". The method, page and folder all share that name.
        /// </summary>
        private static string OAFiles(string GetServerPath)
        {
            string path = Path.Combine(GetDirectoryPathOfiCastFiles(GetServerPath), @"OAFiles\");
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {
                    return "0";
                }
            }
            return path;

        }

        /// <summary>
        /// Serves page "MSDMfile". On a case-sensitive file system the lower-case "file" in the
        /// folder name must match exactly, as it does in the FTP suffix.
        /// </summary>
        private static string MSDMImageFile(string GetServerPath)
        {
            string path = Path.Combine(GetDirectoryPathOfiCastFiles(GetServerPath), @"MSDMfile\");
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {
                    return "0";
                }
            }
            return path;
        }

        /// <summary>
        /// Serves page "PurchaseItemFiles", which is also the folder name. The method name alone
        /// does not show that link.
        /// </summary>
        private static string ItemImageFile(string GetServerPath)
        {
            string path = Path.Combine(GetDirectoryPathOfiCastFiles(GetServerPath), @"PurchaseItemFiles\");
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {
                    return "0";
                }
            }
            return path;
        }

        /// <summary>
        /// Serves page "PatternFiles". Pattern inspection uploads go to the separate
        /// PatternInspectionFiles folder through PatternInspectionFile.
        /// </summary>
        private static string PatternImageFile(string GetServerPath)
        {
            string path = Path.Combine(GetDirectoryPathOfiCastFiles(GetServerPath), @"PatternFiles\");
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {
                    return "0";
                }
            }
            return path;
        }

        /// <summary>
        /// Serves page "CalibrationFiles", reached near the end of the dispatch chain.
        /// </summary>
        private static string CalibrationImageFile(string GetServerPath)
        {
            string path = Path.Combine(GetDirectoryPathOfiCastFiles(GetServerPath), @"CalibrationFiles\");
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {
                    return "0";
                }
            }
            return path;
        }

        /// <summary>
        /// Serves page "HeatTreatmentFiles". This folder is separate from the three HeatProperties
        /// folders.
        /// </summary>
        private static string HeatTreatmentImageFile(string GetServerPath)
        {
            string path = Path.Combine(GetDirectoryPathOfiCastFiles(GetServerPath), @"HeatTreatmentFiles\");
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {
                    return "0";
                }
            }
            return path;
        }

        /// <summary>
        /// Serves page "InspectionFiles". Sample and mechanical inspection pages each get their own
        /// folder, SampleInspectionFiles and MechanicalInspectionFiles.
        /// </summary>
        private static string InspectionImageFile(string GetServerPath)
        {
            string path = Path.Combine(GetDirectoryPathOfiCastFiles(GetServerPath), @"InspectionFiles\");
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {
                    return "0";
                }
            }
            return path;
        }

        /// <summary>
        /// Serves page "EmployeeFiles". Payroll uploads use the separate PayrollFiles folder.
        /// </summary>
        private static string EmployeeImageFile(string GetServerPath)
        {
            string path = Path.Combine(GetDirectoryPathOfiCastFiles(GetServerPath), @"EmployeeFiles\");
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {
                    return "0";
                }
            }
            return path;
        }

        /// <summary>
        /// Serves page "HeatPropertiesFile", singular. The mechanical and chemical variants that
        /// follow use plural ...Files names, and each of the three has its own folder.
        /// </summary>
        private static string HeatPropertiesImageFile(string GetServerPath)
        {
            string path = Path.Combine(GetDirectoryPathOfiCastFiles(GetServerPath), @"HeatPropertiesFile\");
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {
                    return "0";
                }
            }
            return path;
        }
        /// <summary>
        /// Serves page "HeatPropertiesMechanicalFiles", a different folder from
        /// MechanicalInspectionFiles.
        /// </summary>
        private static string HeatPropertiesMechanicalImageFile(string GetServerPath)
        {
            string path = Path.Combine(GetDirectoryPathOfiCastFiles(GetServerPath), @"HeatPropertiesMechanicalFiles\");
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {
                    return "0";
                }
            }
            return path;
        }
        /// <summary>
        /// Serves page "HeatPropertiesChemicalFiles".
        /// </summary>
        private static string HeatPropertiesChemicalImageFile(string GetServerPath)
        {
            string path = Path.Combine(GetDirectoryPathOfiCastFiles(GetServerPath), @"HeatPropertiesChemicalFiles\");
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {
                    return "0";
                }
            }
            return path;
        }
        /// <summary>
        /// Serves page "MechanicalInspectionFiles", the last name the dispatch chain tests.
        /// </summary>
        private static string MechanicalInspectionFiles(string GetServerPath)
        {
            string path = Path.Combine(GetDirectoryPathOfiCastFiles(GetServerPath), @"MechanicalInspectionFiles\");
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {
                    return "0";
                }
            }
            return path;
        }

        /// <summary>
        /// Serves page "UpdatedRDLC". The helper only prepares the folder and does nothing with the
        /// files placed in it.
        /// </summary>
        private static string UpdatedRDLCFile(string GetServerPath)
        {
            string path = Path.Combine(GetDirectoryPathOfiCastFiles(GetServerPath), @"UpdatedRDLC\");
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {
                    return "0";
                }
            }
            return path;
        }

        /// <summary>
        /// Serves page "EquipmentEntry", the first name the dispatch chain tests. The folder keeps
        /// the page name without a Files suffix.
        /// </summary>
        private static string EquipmentImageFile(string GetServerPath)
        {
            string path = Path.Combine(GetDirectoryPathOfiCastFiles(GetServerPath), @"EquipmentEntry\");
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {
                    return "0";
                }
            }
            return path;
        }

        /// <summary>
        /// Serves page "BreakDown" with a capital D. "BreakdownResolveFiles" is a different name
        /// and uses its own folder through BreakdownResolveFile.
        /// </summary>
        private static string BreakDownImageFile(string GetServerPath)
        {
            string path = Path.Combine(GetDirectoryPathOfiCastFiles(GetServerPath), @"BreakDown\");
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {
                    return "0";
                }
            }
            return path;
        }

        /// <summary>
        /// Serves page "Quotation". Page "QuotationFiles" goes to QuotationFile and a separate
        /// QuotationFiles folder.
        /// </summary>
        private static string QuotationEntryImageFile(string GetServerPath)
        {
            string path = Path.Combine(GetDirectoryPathOfiCastFiles(GetServerPath), @"Quotation\");
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {
                    return "0";
                }
            }
            return path;
        }

        /// <summary>
        /// Reached only through page "DispatchFiles"; no page has this method's name.
        /// GetFolderSuffixForPage maps that page to the same folder name for FTP.
        /// </summary>
        private static string DOCVerifyRequireFile(string GetServerPath)
        {
            string path = Path.Combine(GetDirectoryPathOfiCastFiles(GetServerPath), @"DOCVerifyRequireFile\");
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {
                    return "0";
                }
            }
            return path;
        }

        /// <summary>
        /// Serves page "SampleInspectionFiles". The method name has an extra Material prefix that
        /// the folder name lacks.
        /// </summary>
        private static string MaterialSampleInspectionFiles(string GetServerPath)
        {
            string path = Path.Combine(GetDirectoryPathOfiCastFiles(GetServerPath), @"SampleInspectionFiles\");
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {
                    return "0";
                }
            }
            return path;
        }

        /// <summary>
        /// Serves page "SupplierApprovalFiles". Supplier invoices and general supplier files each
        /// use separate folders.
        /// </summary>
        private static string SupplierApprovalFiles(string GetServerPath)
        {
            string path = Path.Combine(GetDirectoryPathOfiCastFiles(GetServerPath), @"SupplierApprovalFiles\");
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {
                    return "0";
                }
            }
            return path;
        }

        /// <summary>
        /// Serves page "CustomerTDCFiles". General customer uploads go to CustomerFiles through
        /// CustomerFiles.
        /// </summary>
        private static string CustomerTDCImageFile(string GetServerPath)
        {
            string path = Path.Combine(GetDirectoryPathOfiCastFiles(GetServerPath), @"CustomerTDCFiles\");
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {
                    return "0";
                }
            }
            return path;

        }

        /// <summary>
        /// Serves page "ISODocumentFiles".
        /// </summary>
        private static string ISODocumentImageFile(string GetServerPath)
        {
            string path = Path.Combine(GetDirectoryPathOfiCastFiles(GetServerPath), @"ISODocumentFiles\");
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {
                    return "0";
                }
            }
            return path;
        }
        /// <summary>
        /// Serves page "MeltAndPourPlanningFiles". Melting and pouring pages use the separate
        /// MeltingFiles and PouringFiles folders.
        /// </summary>
        private static string MeltAndPourPlanningFiles(string GetServerPath)
        {
            string path = Path.Combine(GetDirectoryPathOfiCastFiles(GetServerPath), @"MeltAndPourPlanningFiles\");
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {
                    return "0";
                }
            }
            return path;
        }


        /// <summary>
        /// Serves page "InquiryFiles". The folder carries the Files suffix that the method name
        /// lacks.
        /// </summary>
        private static string Inquiry(string GetServerPath)
        {
            string path = Path.Combine(GetDirectoryPathOfiCastFiles(GetServerPath), @"InquiryFiles\");
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {
                    return "0";
                }
            }
            return path;
        }

        /// <summary>
        /// Serves page "QuotationFiles", kept apart from the "Quotation" page's folder.
        /// </summary>
        private static string QuotationFile(string GetServerPath)
        {
            string path = Path.Combine(GetDirectoryPathOfiCastFiles(GetServerPath), @"QuotationFiles\");
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {
                    return "0";
                }
            }
            return path;
        }

        /// <summary>
        /// Serves page "POFiles".
        /// </summary>
        private static string POFile(string GetServerPath)
        {
            string path = Path.Combine(GetDirectoryPathOfiCastFiles(GetServerPath), @"POFiles\");
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {
                    return "0";
                }
            }
            return path;
        }

        /// <summary>
        /// Serves page "RMIFiles".
        /// </summary>
        private static string RMIFile(string GetServerPath)
        {
            string path = Path.Combine(GetDirectoryPathOfiCastFiles(GetServerPath), @"RMIFiles\");
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {
                    return "0";
                }
            }
            return path;
        }

        /// <summary>
        /// Serves page "MeltingFiles".
        /// </summary>
        private static string MeltingFiles(string GetServerPath)
        {
            string path = Path.Combine(GetDirectoryPathOfiCastFiles(GetServerPath), @"MeltingFiles\");
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {
                    return "0";
                }
            }
            return path;
        }

        /// <summary>
        /// Serves page "SupplierInvocieFiles". The folder name must stay character-for-character
        /// equal to that page name and to the FTP suffix, or local and FTP storage use different
        /// folder names.
        /// </summary>
        private static string SupplierInvocieFile(string GetServerPath)
        {
            string path = Path.Combine(GetDirectoryPathOfiCastFiles(GetServerPath), @"SupplierInvocieFiles\");
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {
                    return "0";
                }
            }
            return path;
        }

        /// <summary>
        /// Serves page "PatternInspectionFiles".
        /// </summary>
        private static string PatternInspectionFile(string GetServerPath)
        {
            string path = Path.Combine(GetDirectoryPathOfiCastFiles(GetServerPath), @"PatternInspectionFiles\");
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {
                    return "0";
                }
            }
            return path;
        }

        /// <summary>
        /// Serves page "JobReturnFiles".
        /// </summary>
        private static string JobReturnFile(string GetServerPath)
        {
            string path = Path.Combine(GetDirectoryPathOfiCastFiles(GetServerPath), @"JobReturnFiles\");
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {
                    return "0";
                }
            }
            return path;
        }

        /// <summary>
        /// Serves page "ServiceEntryFiles".
        /// </summary>
        private static string ServiceEntryFile(string GetServerPath)
        {
            string path = Path.Combine(GetDirectoryPathOfiCastFiles(GetServerPath), @"ServiceEntryFiles\");
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {
                    return "0";
                }
            }
            return path;
        }

        /// <summary>
        /// Serves page "RejectionMasterFiles".
        /// </summary>
        private static string RejectionMasterFile(string GetServerPath)
        {
            string path = Path.Combine(GetDirectoryPathOfiCastFiles(GetServerPath), @"RejectionMasterFiles\");
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {
                    return "0";
                }
            }
            return path;
        }

        /// <summary>
        /// Serves page "BreakdownResolveFiles".
        /// </summary>
        private static string BreakdownResolveFile(string GetServerPath)
        {
            string path = Path.Combine(GetDirectoryPathOfiCastFiles(GetServerPath), @"BreakdownResolveFiles\");
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {
                    return "0";
                }
            }
            return path;
        }

        /// <summary>
        /// Serves page "SalesInvoiceFiles".
        /// </summary>
        private static string SalesInvoiceFile(string GetServerPath)
        {
            string path = Path.Combine(GetDirectoryPathOfiCastFiles(GetServerPath), @"SalesInvoiceFiles\");
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {
                    return "0";
                }
            }
            return path;
        }

        /// <summary>
        /// Serves page "PouringFiles".
        /// </summary>
        private static string PouringFiles(string GetServerPath)
        {
            string path = Path.Combine(GetDirectoryPathOfiCastFiles(GetServerPath), @"PouringFiles\");
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {
                    return "0";
                }
            }
            return path;
        }

        /// <summary>
        /// Serves page "ProductionFiles". Mold production uses the separate MoldProdutionFiles
        /// folder.
        /// </summary>
        private static string ProductionFiles(string GetServerPath)
        {
            string path = Path.Combine(GetDirectoryPathOfiCastFiles(GetServerPath), @"ProductionFiles\");
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {
                    return "0";
                }
            }
            return path;
        }
        /// <summary>
        /// Serves page "MoldProdutionFiles". The folder, page name and FTP suffix share this exact
        /// spelling and must change together.
        /// </summary>
        private static string MoldProdutionFiles(string GetServerPath)
        {
            string path = Path.Combine(GetDirectoryPathOfiCastFiles(GetServerPath), @"MoldProdutionFiles\");
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {
                    return "0";
                }
            }
            return path;
        }

        /// <summary>
        /// Serves page "DMEntryFiles".
        /// </summary>
        private static string DMEntryFiles(string GetServerPath)
        {
            string path = Path.Combine(GetDirectoryPathOfiCastFiles(GetServerPath), @"DMEntryFiles\");
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {
                    return "0";
                }
            }
            return path;
        }

        /// <summary>
        /// Serves page "PayrollFiles".
        /// </summary>
        private static string PayrollFiles(string GetServerPath)
        {
            string path = Path.Combine(GetDirectoryPathOfiCastFiles(GetServerPath), @"PayrollFiles\");
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {
                    return "0";
                }
            }
            return path;
        }

        /// <summary>
        /// Serves page "CustomerFiles".
        /// </summary>
        private static string CustomerFiles(string GetServerPath)
        {
            string path = Path.Combine(GetDirectoryPathOfiCastFiles(GetServerPath), @"CustomerFiles\");
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {
                    return "0";
                }
            }
            return path;
        }
        /// <summary>
        /// Serves page "SupplierFiles".
        /// </summary>
        private static string SupplierFiles(string GetServerPath)
        {
            string path = Path.Combine(GetDirectoryPathOfiCastFiles(GetServerPath), @"SupplierFiles\");
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {
                    return "0";
                }
            }
            return path;
        }

        /// <summary>
        /// Serves page "CompanyFiles". Like every server helper, it builds its path from
        /// GetDirectoryPathOfiCastFiles outside the try.
        /// </summary>
        private static string CompanyImageFile(string GetServerPath)
        {
            string path = Path.Combine(GetDirectoryPathOfiCastFiles(GetServerPath), @"CompanyFiles\");
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {
                    return "0";
                }
            }
            return path;
        }
        #endregion

        #endregion

    }
}
