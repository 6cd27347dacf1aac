/*
 * Sets the base class and hands the connection string provider to its constructor.
 */
namespace DAL
{
    public partial class MechanicalInspectionProvider : DataProviderBase
    {
        public MechanicalInspectionProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
