/*
 * Passes the connection-string provider to the base class that the register queries run through.
 */
namespace DAL
{
    public partial class ProductionRegisterDataProvider : DataProviderBase
    {
        public ProductionRegisterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
