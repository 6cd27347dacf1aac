/*
 * Gives TransferToMachineShopDepartmentDataProvider its DataProviderBase parent and a constructor
 * that passes the connection string provider to it.
 */
namespace DAL
{
    public partial class TransferToMachineShopDepartmentDataProvider : DataProviderBase
    {
        public TransferToMachineShopDepartmentDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
