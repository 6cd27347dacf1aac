namespace DAL
{
    public partial class PurchaseItemRegisterDataProvider : DataProviderBase
    {
        /// <summary>
        /// Connection strings come from the provider passed to the base class.
        /// </summary>
        public PurchaseItemRegisterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
