/*
 * Hands the ConnectionStringProvider to DataProviderBase.
 */
namespace DAL
{
    public partial class ChargeDataProvider : DataProviderBase
    {
        public ChargeDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
