/*
 * Binds the gate pass register provider to DataProviderBase with its connection string provider.
 */
namespace DAL
{
    public partial class GetpassRegisterDataProvider : DataProviderBase
    {
        public GetpassRegisterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
