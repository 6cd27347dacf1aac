/*
 * Lists all mold lines, or those of one pattern, mapping rows to the caller's type asynchronously
 * through GetListAsync.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DAL
{
    public partial class MoldLineDataProvider
    {
        public Task<IEnumerable<T>> GetMoldLineAsync<T>() => GetListAsync<T>("GetMoldLine");

        public Task<IEnumerable<T>> GetPatternMoldLine<T>(Guid patternId) =>
            GetListAsync<T>("GetPatternMoldLine", p => p.AddWithValue("@PatternId", patternId));
    }
}
