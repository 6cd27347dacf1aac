/*
 * Raw material rejection register provider; the constructor only hands its connection string
 * provider to the base.
 */
namespace DAL
{
    public partial class RawMaterialRejectionRegisterDataProvider : DataProviderBase
    {
        public RawMaterialRejectionRegisterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
