/*
 * Constructs BOMRegisterDataProvider, passing the connection string source to DataProviderBase.
 */
namespace DAL
{
    public partial class BOMRegisterDataProvider : DataProviderBase
    {
        public BOMRegisterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
