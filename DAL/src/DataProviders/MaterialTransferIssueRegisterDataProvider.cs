/*
 * Sets the base class and passes the connection string provider to its constructor.
 */
namespace DAL
{
    public partial class MaterialTransferIssueRegisterDataProvider : DataProviderBase
    {
        public MaterialTransferIssueRegisterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
