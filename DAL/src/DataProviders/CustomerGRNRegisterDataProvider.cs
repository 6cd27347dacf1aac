/*
 * Builds the customer GRN register's data provider by passing the connection string provider to
 * DataProviderBase.
 */
namespace DAL
{
    public partial class CustomerGRNRegisterDataProvider : DataProviderBase
    {
        public CustomerGRNRegisterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
