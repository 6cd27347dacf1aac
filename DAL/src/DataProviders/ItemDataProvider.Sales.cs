using System.Data;

namespace DAL
{
    public partial class ItemDataProvider
    {
        /// <summary>The next evaluation sheet number.</summary>
        public DataTable GetEvaluationNumber() => GetDataTable("GetEvaluationNumber");
    }
}
