/*
 * Forwards company insert, update and delete requests to CompanyDataProvider and returns the
 * provider's integer result unchanged. Each method awaits with ConfigureAwait(false), so the
 * continuation need not return to the caller's synchronization context. Any exception from the
 * provider is rethrown to the caller.
 */
using DAL;
using DAL.Models;
using synoNor.Servicie.Interface;
using System;
using System.Threading.Tasks;

namespace synoNor.Servicie.Concrete
{
    public class CompanyServiceAsync : ICompanyServiceAsync
    {
        /// <summary>
        /// Set only by the constructor and shared by all three methods.
        /// </summary>
        private readonly CompanyDataProvider _companyDataProvider;

        public CompanyServiceAsync(CompanyDataProvider companyDataProvider)
        {
            _companyDataProvider = companyDataProvider;
        }

  


        public async Task<int> InsertDataAsync(CompanyRequestContext obj)
        {
            try
            {
                // The integer comes straight from the provider, which decides its meaning.
                return await _companyDataProvider.InsertDataAsync(obj).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



        public async Task<int> UpdateDataAsync(CompanyRequestContext obj)
        {
            try
            {
                return await _companyDataProvider.UpdateDataAsync(obj).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }




        public async Task<int> DeleteCompanyAsync(CompanyRequestContext obj)
        {
            try
            {
                return await _companyDataProvider.DeleteCompanyAsync(obj).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
