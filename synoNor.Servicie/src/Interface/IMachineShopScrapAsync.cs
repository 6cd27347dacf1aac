/*
 * Declares two asynchronous queries that share MachineShopScrapRequestContext and return untyped
 * object sequences.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IMachineShopScrapAsync
    {
        Task<IEnumerable<object>> GetChargingRRItem(MachineShopScrapRequestContext obj);
        Task<IEnumerable<object>> GetMachineScrapForRegister(MachineShopScrapRequestContext obj);
    }
}
