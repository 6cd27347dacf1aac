/*
 * Sets the base class and hands the connection string provider to its constructor.
 */
namespace DAL
{
    public partial class MaterialReturnRegisterDataProvider : DataProviderBase
    {
        public MaterialReturnRegisterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
