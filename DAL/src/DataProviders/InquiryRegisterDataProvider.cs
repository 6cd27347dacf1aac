/*
 * Roots the partial inquiry register provider in DataProviderBase with the given connection string
 * provider.
 */
namespace DAL
{
    public partial class InquiryRegisterDataProvider : DataProviderBase
    {
        public InquiryRegisterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
