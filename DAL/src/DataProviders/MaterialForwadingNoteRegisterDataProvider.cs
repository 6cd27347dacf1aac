/*
 * Sets the base class and hands the connection string provider to its constructor.
 */
namespace DAL
{
    public partial class MaterialForwadingNoteRegisterDataProvider : DataProviderBase
    {
        public MaterialForwadingNoteRegisterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
