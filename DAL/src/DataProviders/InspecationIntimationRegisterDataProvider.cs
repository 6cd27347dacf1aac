/*
 * Roots the partial inspection intimation provider in DataProviderBase, passing on the connection
 * string provider.
 */
namespace DAL
{
    public partial class InspecationIntimationRegisterDataProvider : DataProviderBase
    {
        public InspecationIntimationRegisterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
