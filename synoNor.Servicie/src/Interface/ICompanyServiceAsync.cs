/*
 * Declares asynchronous insert, update and delete of a company, each taking one
 * CompanyRequestContext and resolving to an int.
 */
using DAL.Models;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface ICompanyServiceAsync
    {
        Task<int> InsertDataAsync(CompanyRequestContext obj);
        Task<int> UpdateDataAsync(CompanyRequestContext obj);
        Task<int> DeleteCompanyAsync(CompanyRequestContext obj);
    }
}
