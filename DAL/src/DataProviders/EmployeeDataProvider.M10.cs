using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using DAL.Models;
using DAL.Models.Request;
using DAL.Entities;

namespace DAL
{
    public partial class EmployeeDataProvider
    {
        public DataTable GetContractor() =>
            GetDataTable("GetContractor");
    }
}
