namespace DAL
{
    public partial class SupplierQuotationRegisterDataProvider : DataProviderBase
    {
        /// <summary>
        /// Builds the supplier quotation register provider by passing its connection string
        /// provider to DataProviderBase.
        /// </summary>
        public SupplierQuotationRegisterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
