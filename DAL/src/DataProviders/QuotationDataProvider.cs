/*
 * Quotation provider whose constructor only passes the connection string provider to
 * DataProviderBase.
 */
namespace DAL
{
    public partial class QuotationDataProvider : DataProviderBase
    {
        public QuotationDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
