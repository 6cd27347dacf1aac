/*
 * Handles data access for customers and suppliers. It covers lookups filtered by entity, plant,
 * user and flags, validation counts for names and codes, web user maintenance, two bulk saves and
 * GRN entry. Most methods build their parameters in a lambda and call GetDataTable, GetDataSet,
 * ExecuteScalar or ExecuteNonQuery from DataProviderBase. Scalar answers pass through
 * Convert.ToInt32, which turns a null result into 0. The two bulk methods turn a whole DataTable
 * into one XML string through TableXml, send it as a single parameter, and wrap the finished
 * result in Task.FromResult.
 */
using System;
using System.Data;
using System.IO;
using System.Threading.Tasks;

namespace DAL
{
    public partial class CustomerDataProvider
    {
        public DataTable GetAllCustomers(string customerFlag, long entityId, string plantId, int userId, int printCustomerCode) =>
            GetDataTable("GetAllCustomers", p => { p.AddWithValue("@Customer_flag", customerFlag); p.AddWithValue("@EntityID", entityId); p.AddWithValue("@PlantId", plantId); p.AddWithValue("@UserId", userId); p.AddWithValue("@PrintCustomerCode", printCustomerCode); });

        public DataTable GetCustomerNameOrCode(int entityId, string plantId, string customerFlag, bool codeOrName, int isAllCustomers, int ifActive, Guid? customerId = null) =>
            GetDataTable("GetCustomerNameOrCode", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); p.AddWithValue("@CustomerFlag", customerFlag); p.AddWithValue("@CodeOrName", codeOrName); p.AddWithValue("@IsAllCustomers", isAllCustomers); p.AddWithValue("@IfActive", ifActive); p.AddWithValue("@CustomerId", customerId); });

        public DataTable GetPendingInvoiceSupplier(int entityId) =>
            GetDataTable("GetPendingInvoiceSupplier", p => p.AddWithValue("@EntityId", entityId));

        /// <summary>
        /// Each Validate method returns the procedure's scalar as an int, with a null result giving
        /// 0. Callers read the number themselves, unlike CheckGRNNoExists, which reduces it to a
        /// bool.
        /// </summary>
        public int ValidateEntityName(string entityName) =>
            Convert.ToInt32(ExecuteScalar("ValidateEntityName", p => p.AddWithValue("@EntityName", entityName)));

        public int ValidatePlantName(string plantName) =>
            Convert.ToInt32(ExecuteScalar("ValidatePlantName", p => p.AddWithValue("@PlantName", plantName)));

        public int ValidateCity(string cityName) =>
            Convert.ToInt32(ExecuteScalar("ValidateCity", p => p.AddWithValue("@CityName", cityName)));

        public int ValidateCompanyCode(string companyCode) =>
            Convert.ToInt32(ExecuteScalar("ValidateCompanyCode", p => p.AddWithValue("@CompanyCode", companyCode)));

        public int ValidatePlantCode(string plantCode) =>
            Convert.ToInt32(ExecuteScalar("ValidatePlantCode", p => p.AddWithValue("@PlantCode", plantCode)));

        /// <summary>Tables in order: masters, addresses, contacts, banks.</summary>
        public DataSet GetCustomers(long entityId, string flagType) =>
            GetDataSet("GetCustomers", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@CustomerFlag", flagType); });

        public DataTable GetAllDispatchCustomers(long userId, long entityId, string plantId) =>
            GetDataTable("GetAllDispatchCustomers", p => { p.AddWithValue("@UserId", userId); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        public DataTable GetCustomersName(int userId, int printCustomerCode) =>
            GetDataTable("GetCustomersName", p => { p.AddWithValue("@UserId", userId); p.AddWithValue("@PrintCustomerCode", printCustomerCode); });

        /// <summary>The rows travel as the XML of the table (MariaDB has no table-valued parameters).</summary>
        public Task<DataTable> BulkInsertCustomerSupplier(DataTable customers) =>
            Task.FromResult(GetDataTable("BulkInsertCustomerSupplier", p => p.AddWithValue("@Customers", TableXml(customers, "Customers"))));

        public DataTable GetWebUser(long userId, Guid partyId) =>
            GetDataTable("GetWebUser", p => { p.AddWithValue("@UserID", userId); p.AddWithValue("@PartyId", partyId); });

        /// <summary>
        /// Save_UpdateWebUser and BlockUnBlockWebUser send the same four parameters, so only the
        /// procedure name separates a save from a block. Each returns the count from
        /// ExecuteNonQuery.
        /// </summary>
        public int Save_UpdateWebUser(long userId, Guid customerId, string webUserName, string webPassword) =>
            ExecuteNonQuery("Save_UpdateWebUser", p => { p.AddWithValue("@UserID", userId); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@WebUserName", webUserName); p.AddWithValue("@WebPassword", webPassword); });

        public int BlockUnBlockWebUser(long userId, Guid customerId, string webUserName, string webPassword) =>
            ExecuteNonQuery("BlockUnBlockWebUser", p => { p.AddWithValue("@UserID", userId); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@WebUserName", webUserName); p.AddWithValue("@WebPassword", webPassword); });

        /// <summary>
        /// Follows the same XML path as BulkInsertCustomerSupplier, with the table renamed to
        /// ReportList before it is written.
        /// </summary>
        public Task<DataTable> Save_AccessReportList(DataTable reportList) =>
            Task.FromResult(GetDataTable("Save_AccessReportList", p => p.AddWithValue("@ReportList", TableXml(reportList, "ReportList"))));

        public DataTable GetCustomerGroupDetails(int entityId) =>
            GetDataTable("GetCustomerGroupDetails", p => p.AddWithValue("@EntityId", entityId));

        public DataTable GetCustomerCodeActive(int userId, int entityId, string plantId, string customerFlag, bool isPrintCustomerCode, int ifActive) =>
            GetDataTable("GetCustomerCodeActive", p => { p.AddWithValue("@UserId", userId); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); p.AddWithValue("@CustomerFlag", customerFlag); p.AddWithValue("@IsPrintCustomerCode", isPrintCustomerCode); p.AddWithValue("@IfActive", ifActive); });

        public DataTable GetPendingReportSupplier(bool active) =>
            GetDataTable("GetPendingReportSupplier", p => p.AddWithValue("@Active", active));

        /// <summary>
        /// Calls the procedure with no parameters, as GetCustomerCode does.
        /// </summary>
        public DataTable GetPendingReportISSueNo() => GetDataTable("GetPendingReportISSueNo");

        public DataTable GetCustomerNameForRateContract(string customerFlag, int entityId, int pageType) =>
            GetDataTable("GetCustomerNameForRateContract", p => { p.AddWithValue("@CustomerFlag", customerFlag); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PageType", pageType); });

        public DataTable GetCustomerCode() => GetDataTable("GetCustomerCode");

        public DataTable GetCustomerTypeDetails(int entityId) =>
            GetDataTable("GetCustomerTypeDetails", p => p.AddWithValue("@EntityId", entityId));

        public DataTable GetCustomerCategoryDetails(int entityId) =>
            GetDataTable("GetCustomerCategoryDetails", p => p.AddWithValue("@EntityId", entityId));

        /// <summary>
        /// Records a method name, status and reason, and returns the count from ExecuteNonQuery.
        /// </summary>
        public int InsertAPILog(string methodName, string status, string reason) =>
            ExecuteNonQuery("InsertAPILog", p => { p.AddWithValue("@MethodName", methodName); p.AddWithValue("@Status", status); p.AddWithValue("@Reason", reason); });

        /// <summary>
        /// Any count of 1 or more gives true. A null result converts to 0 and gives false.
        /// </summary>
        public bool CheckGRNNoExists(string grnNo, string itemCode, int entityId) =>
            Convert.ToInt32(ExecuteScalar("CheckGRNNoExists", p => { p.AddWithValue("@GRNNo", grnNo); p.AddWithValue("@ItemCode", itemCode); p.AddWithValue("@EntityId", entityId); })) > 0;

        public DataTable GetSupplierByNameAndCode(string supplierName, string venderCode, int entityId) =>
            GetDataTable("GetSupplierByNameAndCode", p => { p.AddWithValue("@SupplierName", supplierName); p.AddWithValue("@VenderCode", venderCode); p.AddWithValue("@EntityId", entityId); });

        /// <summary>Answers 1 when stored, -3 when the entity has no GRN series.</summary>
        public int InsertGRN(Guid customerId, Guid materialTypeId, string itemCode, DateTime transactionDate, decimal transactionQuantity,
            Guid transactionUnitOfMeasurementId, decimal rate, string invoiceNumber, int entityId, int plantId, int updatedBy) =>
            Convert.ToInt32(ExecuteScalar("InsertGRN", p =>
            {
                // Sends eleven parameters. plantId is an int here, while most other methods in
                // this class pass the plant id as a string.
                p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@MaterialTypeId", materialTypeId); p.AddWithValue("@ItemCode", itemCode);
                p.AddWithValue("@TransactionDate", transactionDate); p.AddWithValue("@TransactionQuantity", transactionQuantity);
                p.AddWithValue("@TransactionUnitOfMeasurementId", transactionUnitOfMeasurementId); p.AddWithValue("@Rate", rate);
                p.AddWithValue("@InvoiceNumber", invoiceNumber); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); p.AddWithValue("@UpdatedBy", updatedBy);
            }));

        /// <summary>
        /// Returns the rows of a DataTable as one XML string so a whole table can travel as a
        /// single parameter.
        /// </summary>
        private static string TableXml(DataTable table, string name)
        {
            using (var sw = new StringWriter())
            {
                // Renames the caller's own table, and the new name stays after the call. WriteXml
                // needs a table name, and it uses that name for each row element, so rows of the
                // customers table are written as Customers elements.
                table.TableName = name;
                // The overload that takes only a TextWriter writes the data without an inline
                // schema.
                table.WriteXml(sw);
                return sw.ToString();
            }
        }
    }
}
