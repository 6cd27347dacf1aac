/*
 * Binds the gate pass in/out register provider to DataProviderBase with its connection string
 * provider.
 */
namespace DAL
{
    public partial class GatepassInOutRegisterDataProvider : DataProviderBase
    {
        public GatepassInOutRegisterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
