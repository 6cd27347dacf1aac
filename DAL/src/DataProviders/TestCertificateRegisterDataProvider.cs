/*
 * Gives TestCertificateRegisterDataProvider its DataProviderBase parent and a constructor that
 * passes the connection string provider to it.
 */
namespace DAL
{
    public partial class TestCertificateRegisterDataProvider : DataProviderBase
    {
        public TestCertificateRegisterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
