/*
 * Binds the heat treatment register provider to DataProviderBase with its connection string
 * provider.
 */
namespace DAL
{
    public partial class HeatTratmentRegisterDataProvider : DataProviderBase
    {
        public HeatTratmentRegisterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
