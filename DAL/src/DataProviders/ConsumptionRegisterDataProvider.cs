/*
 * Passes the ConnectionStringProvider to DataProviderBase.
 */
namespace DAL
{
    public partial class ConsumptionRegisterDataProvider : DataProviderBase
    {
        public ConsumptionRegisterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
