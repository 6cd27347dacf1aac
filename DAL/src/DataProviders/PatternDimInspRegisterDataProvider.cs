namespace DAL
{
    public partial class PatternDimInspRegisterDataProvider : DataProviderBase
    {
        /// <summary>
        /// Only hands the connection string provider to DataProviderBase.
        /// </summary>
        public PatternDimInspRegisterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
