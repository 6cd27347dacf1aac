/*
 * Hands the ConnectionStringProvider to DataProviderBase.
 */
namespace DAL
{
    public partial class CompanyDataProvider : DataProviderBase
    {
        public CompanyDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
