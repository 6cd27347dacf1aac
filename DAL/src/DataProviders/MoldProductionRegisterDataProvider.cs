/*
 * Hands its connection string provider to DataProviderBase and adds nothing else of its own.
 */
namespace DAL
{
    public partial class MoldProductionRegisterDataProvider : DataProviderBase
    {
        public MoldProductionRegisterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
