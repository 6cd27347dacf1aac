/*
 * Constructor and two message-log calls for the messaging provider. One reads the entity's
 * sent-message count; the other records one send's template, recipient, user, status code and
 * reason phrase. Both run synchronously and return through Task.FromResult.
 */
using System.Data;
using System.Threading.Tasks;

namespace DAL
{
    public partial class WhatsappAPIDataProvider : DataProviderBase
    {
        public WhatsappAPIDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }

        /// <summary>
        /// How many messages the entity has sent, in the column Count.
        /// </summary>
        public Task<DataTable> GetCountSendMessage(int entityId)
        {
            return Task.FromResult(GetDataTable("GetCountSendMessage", p => p.AddWithValue("@EntityId", entityId)));
        }

        /// <summary>
        /// Every argument is stored as given; the result is the int from ExecuteNonQuery, not a new
        /// log id.
        /// </summary>
        public Task<int> InsertWhatsappMessage_Log(string templateName, string mobileNo, string userName, string reasonPhrase, int statusCode, int entityId, string templateId)
        {
            return Task.FromResult(ExecuteNonQuery("InsertWhatsappMessage_Log", p =>
            {
                p.AddWithValue("@TemplateName", templateName);
                p.AddWithValue("@MobileNo", mobileNo);
                p.AddWithValue("@UserName", userName);
                p.AddWithValue("@ReasonPhrase", reasonPhrase);
                p.AddWithValue("@StatusCode", statusCode);
                p.AddWithValue("@EntityId", entityId);
                p.AddWithValue("@TemplateId", templateId);
            }));
        }
    }
}
