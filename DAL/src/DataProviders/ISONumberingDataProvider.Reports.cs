/*
 * Fetches the ISO numbering for a page code, blocking on the async list and taking its first row,
 * or the default when none.
 */
using System.Linq;
using DAL.Entities;

namespace DAL
{
    public partial class ISONumberingDataProvider
    {
        public ISONumbering GetISODetail(string pageCode) =>
            GetListAsync<ISONumbering>("GetISODetail", p => p.AddWithValue("@PageCode", pageCode)).Result.FirstOrDefault();
    }
}
