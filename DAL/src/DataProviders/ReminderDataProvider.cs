/*
 * Reminder provider; its constructor passes the connection string provider to DataProviderBase.
 */
namespace DAL
{
    public partial class ReminderDataProvider : DataProviderBase
    {
        public ReminderDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
