namespace DAL
{
    public partial class MeltingDashboardDataProvider : DataProviderBase
    {
        /// <summary>
        /// Adds nothing of its own; only hands the connection string provider to the base class.
        /// </summary>
        public MeltingDashboardDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
