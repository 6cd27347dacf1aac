/*
 * Creates, updates and deletes company records. Insert and update share AddCompany, so both send
 * the same seven fields, and update adds EntityId in front of them.
 */
using System;
using System.Threading.Tasks;
using DAL.Models;
using MySqlConnector;

namespace DAL
{
    public partial class CompanyDataProvider
    {
        /// <summary>
        /// The new company's EntityId.
        /// </summary>
        public Task<int> InsertDataAsync(CompanyRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("InsertCompany", p => AddCompany(p, obj))));

        /// <summary>
        /// Returns the count ExecuteNonQuery gives, not an id as InsertDataAsync does.
        /// </summary>
        public Task<int> UpdateDataAsync(CompanyRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("UpdateCompany", p => { p.AddWithValue("@EntityId", obj.EntityId); AddCompany(p, obj); }));

        /// <summary>
        /// Sends UserId itself, since this call does not go through AddCompany.
        /// </summary>
        public Task<int> DeleteCompanyAsync(CompanyRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("DeleteCompany", p => { p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@UserId", obj.UserId); }));

        private static void AddCompany(MySqlParameterCollection p, CompanyRequestContext obj)
        {
            p.AddWithValue("@NameOfOrganization", obj.NameOfOrganization);
            p.AddWithValue("@CompanyCode", obj.CompanyCode);
            p.AddWithValue("@Address", obj.Address);
            p.AddWithValue("@GSTNo", obj.GSTNo);
            p.AddWithValue("@EmailId", obj.EmailId);
            p.AddWithValue("@MobileNo", obj.MobileNo);
            // UserId is part of the shared set, so every insert and update carries obj.UserId.
            p.AddWithValue("@UserId", obj.UserId);
        }
    }
}
