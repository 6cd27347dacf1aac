/*
 * Roots the partial inquiry provider in DataProviderBase, forwarding the connection string
 * provider.
 */
namespace DAL
{
    public partial class InquiryDataProvider : DataProviderBase
    {
        public InquiryDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
