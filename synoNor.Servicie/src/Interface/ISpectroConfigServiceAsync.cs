/*
 * Declares async spectro configuration: two argument-free element reads returning untyped rows,
 * and one update returning an int.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface ISpectroConfigServiceAsync
    {
        Task<IEnumerable<object>> FetchElements();
        Task<IEnumerable<object>> FetchPhysicalElements();
        Task<int> UpdateSpectroConfigAsync(SpectroConfigRequestContext obj);

    }
}
