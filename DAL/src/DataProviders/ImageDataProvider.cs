/*
 * Binds the image provider to DataProviderBase with its connection string provider.
 */
namespace DAL
{
    public partial class ImageDataProvider : DataProviderBase
    {
        public ImageDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
