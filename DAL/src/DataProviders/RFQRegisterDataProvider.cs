/*
 * RFQ register provider constructor, passing the connection string provider to DataProviderBase.
 */
namespace DAL
{
    public partial class RFQRegisterDataProvider : DataProviderBase
    {
        public RFQRegisterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
