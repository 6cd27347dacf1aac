/*
 * Messaging-related reads, most scoped to one entity through ForEntity, which runs the named
 * command with @EntityId and wraps the table in Task.FromResult. The production, dispatch,
 * rejection, sales and pending reports differ only in the command they name. GetUserList and
 * PendingJobWorkStatus add their own parameters, so they call GetDataTable directly and send Guid
 * customer ids in string form.
 */
using System;
using System.Data;
using System.Threading.Tasks;

namespace DAL
{
    public partial class WhatsappAPIDataProvider
    {
        private Task<DataTable> ForEntity(string procedureName, int entityId) =>
            Task.FromResult(GetDataTable(procedureName, p => p.AddWithValue("@EntityId", entityId)));

        /// <summary>
        /// The entity's messaging licence key, in the column LicenceKey.
        /// </summary>
        public Task<DataTable> GetCount(int entityId) => ForEntity("GetWhatsappLicence", entityId);

        /// <summary>
        /// The contacts of a messaging configuration, narrowed to a customer and a user when they are given.
        /// </summary>
        public Task<DataTable> GetUserList(int whatsappConfigId, Guid customerId, int userId) =>
            Task.FromResult(GetDataTable("GetWhatsappUserList", p =>
            {
                p.AddWithValue("@WhatsappConfigId", whatsappConfigId);
                // The Guid goes as text from ToString(), the hyphenated 36-character form, as it
                // does in PendingJobWorkStatus.
                p.AddWithValue("@CustomerId", customerId.ToString());
                p.AddWithValue("@UserId", userId);
            }));

        /// <summary>
        /// The entity's messaging API address, token and whether zero KPIs are sent (API, Token, KPISendwith0ValOn).
        /// </summary>
        public Task<DataTable> GetAPIData(int entityId) => ForEntity("GetWhatsappAPIData", entityId);

        public Task<DataTable> YesterdaysProduction(int entityId) => ForEntity("WhatsappYesterdaysProduction", entityId);

        public Task<DataTable> TodaysDispatch(int entityId) => ForEntity("WhatsappTodaysDispatch", entityId);

        public Task<DataTable> WeeklyRejection(int entityId) => ForEntity("WhatsappWeeklyRejection", entityId);

        public Task<DataTable> SalesPerfomance(int entityId) => ForEntity("WhatsappSalesPerfomance", entityId);

        public Task<DataTable> PendingOrder(int entityId) => ForEntity("WhatsappPendingOrder", entityId);

        /// <summary>
        /// PendingInwardSupplier and PendingInwardSupp run different commands despite their similar
        /// names.
        /// </summary>
        public Task<DataTable> PendingInwardSupplier(int entityId) => ForEntity("WhatsappPendingInwardSupplier", entityId);

        public Task<DataTable> PendingInwardSupp(int entityId) => ForEntity("WhatsappPendingInward", entityId);

        public Task<DataTable> PendingJobWorkStatus(int entityId, Guid customerId) =>
            Task.FromResult(GetDataTable("WhatsappPendingJobWorkStatus", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@CustomerId", customerId.ToString()); }));

        /// <summary>
        /// Keyed on a user rather than an entity, so it bypasses ForEntity.
        /// </summary>
        public Task<DataTable> GetContactDetailsUserForMessage(int userId) =>
            Task.FromResult(GetDataTable("GetContactDetailsUserForMessage", p => p.AddWithValue("@UserId", userId)));

        public Task<DataTable> GetWhatsappLogDetails(int entityId) => ForEntity("GetWhatsappLogDetails", entityId);
    }
}
