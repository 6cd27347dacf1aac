/*
 * Constructs BOQConsumptionRegisterDataProvider, passing the connection string source to
 * DataProviderBase.
 */
namespace DAL
{
    public partial class BOQConsumptionRegisterDataProvider : DataProviderBase
    {
        public BOQConsumptionRegisterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
