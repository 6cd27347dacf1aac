/*
 * Builds the custom label data provider over DataProviderBase using the given connection string
 * provider.
 */
namespace DAL
{
    public partial class CustomLabelDataProvider : DataProviderBase
    {
        public CustomLabelDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
