/*
 * Empty provider that forwards connection settings to its base.
 */
namespace DAL
{
    public partial class QCDataProvider : DataProviderBase
    {
        public QCDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
