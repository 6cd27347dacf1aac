/*
 * Constructor passing the connection string provider on to DataProviderBase.
 */
namespace DAL
{
    public partial class PowerConsumptionRegisterDataProvider : DataProviderBase
    {
        public PowerConsumptionRegisterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
