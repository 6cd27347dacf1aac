/*
 * Sets the base class and passes the connection string provider to its constructor.
 */
namespace DAL
{
    public partial class MaterialDataProvider : DataProviderBase
    {
        public MaterialDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
