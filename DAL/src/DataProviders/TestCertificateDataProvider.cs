/*
 * Gives TestCertificateDataProvider its DataProviderBase parent and a constructor that passes the
 * connection string provider to it.
 */
namespace DAL
{
    public partial class TestCertificateDataProvider : DataProviderBase
    {
        public TestCertificateDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
