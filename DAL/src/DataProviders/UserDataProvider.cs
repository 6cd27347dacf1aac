/*
 * Gives UserDataProvider its DataProviderBase parent and a connection-provider constructor.
 */
namespace DAL
{
    public partial class UserDataProvider : DataProviderBase
    {
        public UserDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
