using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DAL.Models;
using DAL.Models.Request;
using DAL.Entities;

namespace DAL
{
    public partial class ISONumberingDataProvider
    {
        public ISONumbering GetISODetail(string pageCode) =>
            GetListAsync<ISONumbering>("GetISODetail", p => p.AddWithValue("@PageCode", pageCode)).Result.FirstOrDefault();
    }
}
