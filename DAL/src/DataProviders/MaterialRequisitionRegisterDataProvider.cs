/*
 * Sets the base class and passes the connection string provider to its constructor.
 */
namespace DAL
{
    public partial class MaterialRequisitionRegisterDataProvider : DataProviderBase
    {
        public MaterialRequisitionRegisterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
