/*
 * Handles breakdown maintenance: equipment lookups, entry-number generation and saving a breakdown
 * entry with its photos. The lookups map provider rows to SetEquipmentDetail.
 * InsertMaintenanceEntry first calls WriteImage, which decodes each uploaded byte array, saves it
 * as PNG or JPEG under the BreakDown files folder and returns the generated names. Those names
 * become a table, are serialised to XML and are sent to MaintenanceDataProvider with the copied
 * entry fields. GetEntryNo and the insert are separate calls, and the insert uses whatever EntryNo
 * the request carries.
 */
using AutoMapper;
using CommonUtilities;
using DAL;
using synoNor.Common;
using synoNor.Common.Helper;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading.Tasks;
using System.Web;

namespace synoNor.Servicie.Concrete
{
    public class MaintenanceServiceAsync : ServiceBase, IMaintenanceServiceAsync
    {
        private IGenericQueryServiceAsync _QueryService;
        private MaintenanceDataProvider _maintenanceDataProvider;
        private CommonDataProvider _commonDataProvider;
        private bool IsInActive = false;

        public MaintenanceServiceAsync(IMapper mapper, IGenericQueryServiceAsync QueryService, MaintenanceDataProvider maintenanceDataProvider, CommonDataProvider commonDataProvider) : base(mapper)
        {
            _QueryService = QueryService;
            _maintenanceDataProvider = maintenanceDataProvider;
            _commonDataProvider = commonDataProvider;
        }

        public async Task<IEnumerable<SetEquipmentDetail>> FetchEquipmentCode(long entityId, bool IsInActive, Guid SysDepartmentId)
        {
            var dt = _maintenanceDataProvider.FetchEquipmentCode(entityId, IsInActive, SysDepartmentId);
            var response = dt.ToList<SetEquipmentDetail>();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<SetEquipmentDetail>> FetchEquipmentName(long entityId, bool IsInActive, Guid SysDepartmentId)
        {
            var dt = _maintenanceDataProvider.FetchEquipmentName(entityId, IsInActive, SysDepartmentId);
            var response = dt.ToList<SetEquipmentDetail>();
            return await Task.FromResult(response);
        }

        public async Task<string> GetEntryNo(long entityId, int financialMonth)
        {
            // Requests a new breakdown number with edit mode and the duplicate check turned off,
            // EditIdInt set to 0, and both date fields set to the current time. Convert.ToInt32
            // throws OverflowException if entityId is outside the int range.
            DAL.Models.EntryNumber objEntryNumber = new DAL.Models.EntryNumber();
            objEntryNumber.DateOldForTC = DateTime.Now;
            objEntryNumber.EntityId = Convert.ToInt32(entityId);
            objEntryNumber.Module = "BreakDown";
            objEntryNumber.ModuleCode = "22";
            objEntryNumber.PaddingZeros = "5";
            objEntryNumber.Date = DateTime.Now;
            objEntryNumber.EditMode = false;
            objEntryNumber.EditIdInt = 0;
            objEntryNumber.Month = financialMonth;
            objEntryNumber.CheckDuplicate = false;

            var dt = await _commonDataProvider.GetEntryNumber(objEntryNumber);
            string response = "";
            // If the provider returns no rows, the method returns an empty string rather than
            // null, so callers must treat "" as no number.
            if (dt.Rows.Count > 0)
                response = dt.Rows[0]["EntryNo"].ToString();
            return await Task.FromResult(response);
        }

        public async Task<int> InsertMaintenanceEntry(InsertMaintenanceEntry insertMaintenanceEntry)
        {
            // Images are written to disk first because the XML below carries their generated file
            // names. A null ByteImageList throws in WriteImage's loop before anything is inserted.
            insertMaintenanceEntry.ImageUpload = WriteImage(insertMaintenanceEntry.ByteImageList);
            var objInsertMaintenanceEntry = new DAL.Models.InsertMaintenanceEntry();
            objInsertMaintenanceEntry.EquipmentId = insertMaintenanceEntry.EquipmentId;
            objInsertMaintenanceEntry.FromDate = insertMaintenanceEntry.FromDate;
            objInsertMaintenanceEntry.FromTime = insertMaintenanceEntry.FromTime;
            objInsertMaintenanceEntry.ToDate = insertMaintenanceEntry.ToDate;
            objInsertMaintenanceEntry.ToTime = insertMaintenanceEntry.ToTime;
            objInsertMaintenanceEntry.Reason = insertMaintenanceEntry.Reason;
            objInsertMaintenanceEntry.Details = insertMaintenanceEntry.Details;
            objInsertMaintenanceEntry.Operator = insertMaintenanceEntry.Operator;
            objInsertMaintenanceEntry.EntityID = insertMaintenanceEntry.EntityID;
            objInsertMaintenanceEntry.RepairingFlag = insertMaintenanceEntry.RepairingFlag;
            objInsertMaintenanceEntry.IsRepairing = insertMaintenanceEntry.IsRepairing;
            objInsertMaintenanceEntry.EntryNo = insertMaintenanceEntry.EntryNo;
            objInsertMaintenanceEntry.CreatedBy = insertMaintenanceEntry.CreatedBy;
            objInsertMaintenanceEntry.CreatedOn = insertMaintenanceEntry.CreatedOn;
            objInsertMaintenanceEntry.ModifiedBy = insertMaintenanceEntry.CreatedBy;
            objInsertMaintenanceEntry.ModifiedOn = insertMaintenanceEntry.ModifiedOn;

            // With no images the table is null or empty, so XMLUploadImage is left unset and the
            // entry is inserted without image rows.
            var dtFileUploadImage = ApplicationHelper.ToDataTable(insertMaintenanceEntry.ImageUpload);
            if (dtFileUploadImage != null && dtFileUploadImage.Rows.Count > 0)
            {
                string XMLUploadImage = "";
                using (var stringWriter = new StringWriter())
                {
                    // DataTable.WriteXml needs a table name, and this name becomes the element
                    // name of each row in the XML.
                    dtFileUploadImage.TableName = "ImageUpload";
                    dtFileUploadImage.WriteXml(stringWriter);
                    XMLUploadImage = stringWriter.ToString();
                }
                objInsertMaintenanceEntry.XMLUploadImage = XMLUploadImage;
            }

            var dt = _maintenanceDataProvider.InsertMaintenanceEntry(objInsertMaintenanceEntry);
            int result = await Task.FromResult(dt);
            // Any positive provider result becomes 1, and zero or a negative value becomes 0.
            return result > 0 ? 1 : 0;
        }

        /// <summary>
        /// Returns one ImageUploadcls per input array, in input order, each holding only the saved
        /// file name.
        /// </summary>
        private List<ImageUploadcls> WriteImage(List<byte[]> byteImageList)
        {
            List<ImageUploadcls> response = new List<ImageUploadcls>();
            foreach (var item in byteImageList)
            {
                // The file name is the current tick count plus a new Guid, so images handled within
                // one clock tick still get distinct names.
                string fn = string.Format("{0}_{1}.", DateTime.Now.Ticks, Guid.NewGuid().ToString("N"));
                // The MemoryStream must outlive the Image because GDI+ reads from the source
                // stream for as long as the image exists, so the inner using disposes the image
                // first.
                using (var ms = new MemoryStream(item))
                {
                    using (var bm = System.Drawing.Image.FromStream(ms))
                    {
                        System.Drawing.Imaging.ImageFormat format;
                        // Only PNG keeps its format; any other decodable input, such as GIF or
                        // BMP, is re-encoded as JPEG, so a .jpeg name does not mean the upload was
                        // JPEG. Bytes that are not an image make FromStream throw
                        // ArgumentException.
                        if (System.Drawing.Imaging.ImageFormat.Png.Equals(bm.RawFormat))
                        {
                            fn += "png";
                            format = System.Drawing.Imaging.ImageFormat.Png;
                        }
                        else
                        {
                            fn += "jpeg";
                            format = System.Drawing.Imaging.ImageFormat.Jpeg;
                        }

                        response.Add(new ImageUploadcls { Photo = fn });
                        // A resulting name looks like <ticks>_<32 hex digits>.png, because Guid
                        // format N gives 32 hex digits with no hyphens. It is placed in the folder
                        // that ~/synoNorFiles/BreakDown/ maps to.
                        string path = System.Web.Hosting.HostingEnvironment.MapPath("~/synoNorFiles/BreakDown/") + fn;
                        bm.Save(path, format);
                    }
                }

            }
            return response;
        }

    }
}
