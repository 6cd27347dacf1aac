namespace DAL
{
    public partial class SupplierApprovalRegisterDataProvider : DataProviderBase
    {
        /// <summary>
        /// Builds the supplier approval register provider by passing its connection string provider
        /// to DataProviderBase.
        /// </summary>
        public SupplierApprovalRegisterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
