/*
 * Holds only the constructor; the planning partial files add the queries.
 */
namespace DAL
{
    public partial class PlanningDataProvider : DataProviderBase
    {
        public PlanningDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
