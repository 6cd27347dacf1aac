/*
 * Empty provider; its constructor only forwards connection settings to the base class.
 */
namespace DAL
{
    public partial class QuotationCompareRegisterDataProvider : DataProviderBase
    {
        public QuotationCompareRegisterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
