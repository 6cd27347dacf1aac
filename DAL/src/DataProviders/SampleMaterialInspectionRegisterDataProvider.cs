/*
 * Builds the sample inspection provider, passing the connection string provider to
 * DataProviderBase for its query helpers.
 */
namespace DAL
{
    public partial class SampleMaterialInspectionRegisterDataProvider : DataProviderBase
    {
        public SampleMaterialInspectionRegisterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
