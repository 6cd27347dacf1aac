/*
 * Lists companies with no filter, mapped to the caller's type T.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DAL
{
    public partial class CompanyDataProvider
    {
        public Task<IEnumerable<T>> GetAllCompany<T>() => GetListAsync<T>("GetAllCompany");
    }
}
