/*
 * Binds the gate in/out register provider to DataProviderBase with its connection string provider.
 */
namespace DAL
{
    public partial class GateInOutRegisterDataProvider : DataProviderBase
    {
        public GateInOutRegisterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
