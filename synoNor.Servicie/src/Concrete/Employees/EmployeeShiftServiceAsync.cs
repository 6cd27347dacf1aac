/*
 * Validates a request to create an employee shift and, only when every check passes, maps it to a
 * database request that it hands to the employee data provider. Each check runs in turn and adds
 * to one error list rather than stopping at the first failure. Two of the checks query the data
 * provider, one for the shift name and one for the short code. Selected process identifiers travel
 * to the database as a single XML string. The caller gets a CommonResponse carrying either the
 * collected ErrorDetails or Data set to "1".
 */
using AutoMapper;
using DAL;
using DAL.Models.Request.Employee;
using synoNor.Common.Models;
using synoNor.Common.Models.Request.EmployeeShift;
using synoNor.Common.Models.Response;
using CommonResponse = synoNor.Common.Models.Response.CommonResponse;
using synoNor.Repository.Interface;
using synoNor.Servicie.Interface;
using synoNor.Servicie.Interface.Employees;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Xml;

namespace synoNor.Servicie.Concrete.Employees
{
    public class EmployeeShiftServiceAsync : ServiceBase, IEmployeeShiftServiceAsync
    {
        private IGenericQueryServiceAsync _QueryService;
        /// <summary>
        /// The only data source this service uses; each read and the insert go through it.
        /// </summary>
        private EmployeeDataProvider _employeeDataProvider;
        public EmployeeShiftServiceAsync(IMapper mapper, EmployeeDataProvider employeeDataProvider)
            : base(mapper)
        {
            _employeeDataProvider = employeeDataProvider;

        }

        public async Task<CommonResponse> InsertEmployeeShiftDetails(EmployeeShiftCreateRequest requestModel)
        {
            List<ErrorDetail> errorDetails = new List<ErrorDetail>();

            // IsNullOrEmpty does not catch whitespace, so a name of three spaces gets past this
            // check and trims to length 0 below.
            if (!string.IsNullOrEmpty(requestModel.ShiftName))
            {
                // Length is measured after trimming, so a 52-character name with one space at each
                // end counts as 50 and passes, while the untrimmed name is what gets stored.
                if (requestModel.ShiftName.Trim().Length > 50)
                {
                    errorDetails.Add(new ErrorDetail
                    {
                        FieldName = nameof(requestModel.ShiftName),
                        Message = "Shift name should be less than 50 character only"
                    });
                }
                // The query receives both ShiftType and ShiftTypeNew, but the loop below only
                // matches rows whose ShiftType equals ShiftTypeNew, so rows of any other type are
                // ignored.
                var dtResult = await _employeeDataProvider.FetchEmployeeShiftDetails(requestModel.ShiftType, requestModel.ShiftTypeNew, requestModel.EntityId);
                foreach (DataRow row in dtResult.Rows)
                {
                    // Names are compared ignoring case, so "Night" collides with an existing
                    // "NIGHT". Neither side is trimmed, so "Night " does not match "Night".
                    if (Convert.ToInt32(row["ShiftType"].ToString()) == requestModel.ShiftTypeNew && string.Equals(row["ShiftName"].ToString(), requestModel.ShiftName, StringComparison.OrdinalIgnoreCase))
                    {
                        errorDetails.Add(new ErrorDetail
                        {
                            FieldName = nameof(requestModel.ShiftName),
                            Message = $"{requestModel.ShiftName} Is Already Exist."
                        });
                        // One duplicate is enough to reject the name, so the scan stops at the
                        // first match.
                        break;
                    }
                }
            }
            else
            {
                errorDetails.Add(new ErrorDetail
                {
                    FieldName = nameof(requestModel.ShiftName),
                    Message = "ShiftName can not be empty"
                });
            }
            // Zero and negative capacities are both rejected.
            if (requestModel.Capacity < 1)
            {
                errorDetails.Add(new ErrorDetail
                {
                    FieldName = nameof(requestModel.Capacity),
                    Message = "Please enter Capacity or more than 0"
                });
            }
            if (!string.IsNullOrEmpty(requestModel.ShortCode))
            {
                // The short code is trimmed before the lookup, and only a result of exactly 1
                // counts as taken. Any other returned value lets the request continue.
                var check_heatNo = await _employeeDataProvider.CheckShortCodeEmployeeShift(requestModel.ShiftTypeNew, requestModel.ShiftId, requestModel.EntityId, requestModel.ShortCode.Trim());
                if (check_heatNo == 1)
                {
                    errorDetails.Add(new ErrorDetail
                    {
                        FieldName = nameof(requestModel.ShortCode),
                        Message = $"Short Code already exist."
                    });
                }
            }
            else
            {
                errorDetails.Add(new ErrorDetail
                {
                    FieldName = nameof(requestModel.ShortCode),
                    Message = "ShortCode can not be null or empty"
                });
            }
            // Every check has already run, so the caller sees all failing fields at once,
            // including both database-backed checks.
            if (errorDetails.Any())
            {
                return new CommonResponse { ErrorDetails = errorDetails };
            }

            // ShiftTypeNew is stored as the shift type, and EntityId is stored as EntityIdShift.
            DBEmployeeShiftCreateRequest dbRequest = new DBEmployeeShiftCreateRequest()
            {
                ShiftName = requestModel.ShiftName,
                StartTime = requestModel.StartTime,
                EndTime = requestModel.EndTime,
                ShortCode = requestModel.ShortCode,
                EntityIdShift = requestModel.EntityId,
                Isdelete = requestModel.Isdelete,
                ShiftType = requestModel.ShiftTypeNew,
                Capacity = requestModel.Capacity

            };
            // With no process ids, ProcessDetail is left unset on the database request.
            if (requestModel.ProcessIds != null && requestModel.ProcessIds.Any())
            {
                string xmlString = ConvertProcessDetailsListToXml(requestModel.ProcessIds);
                if (!string.IsNullOrEmpty(xmlString))
                {
                    dbRequest.ProcessDetail = xmlString;
                }
            }
            try
            {
                // The provider's return value is not inspected. Success is reported whenever the
                // insert returns without throwing.
                var dtResult = await _employeeDataProvider.InsertEmployeeShiftDetails(dbRequest);
                return new CommonResponse
                {
                    Data = "1",
                    ErrorDetails = null
                };
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// For ["P1","P2"] this produces
        /// &lt;ProcessDetail&gt;&lt;Item&gt;P1&lt;/Item&gt;&lt;Item&gt;P2&lt;/Item&gt;&lt;/ProcessDetail&gt;,
        /// with no XML declaration because WriteStartDocument is never called, and with reserved
        /// characters in items escaped by the writer.
        /// </summary>
        private string ConvertProcessDetailsListToXml(List<string> processDetailsList)
        {
            if (processDetailsList == null || processDetailsList.Count == 0)
                return string.Empty;
            var xmlBuilder = new StringBuilder();
            using (var writer = new XmlTextWriter(new StringWriter(xmlBuilder)))
            {
                writer.WriteStartElement("ProcessDetail");

                foreach (var item in processDetailsList)
                {
                    writer.WriteElementString("Item", item);
                }

                writer.WriteEndElement();
            }
            // The builder is read only after the using block has disposed the writer, which
            // flushes all buffered output into it.
            return xmlBuilder.ToString();
        }


    }
}
