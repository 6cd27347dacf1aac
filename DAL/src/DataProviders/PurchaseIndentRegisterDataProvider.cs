/*
 * Empty provider; the constructor forwards connection settings to the base class only.
 */
namespace DAL
{
    public partial class PurchaseIndentRegisterDataProvider : DataProviderBase
    {
        public PurchaseIndentRegisterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
