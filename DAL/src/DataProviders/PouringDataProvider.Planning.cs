using System;
using System.Threading.Tasks;
using DAL.Models.Request;

namespace DAL.DataProviders.ProductionModule
{
    public partial class PouringDataProvider
    {
        /// <summary>The pattern's make-up (PatternType: 1 loose, 2 mounted, 3 assembled); 0 for an unknown pattern.</summary>
        public Task<int> CheckPatternIsLooseOrNotAsync(PouringRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("CheckPatternIsLooseOrNot", p => p.AddWithValue("@PatternId", obj.PatternId)) ?? 0));
    }
}
