/*
 * Asynchronous contract with one member, which returns dynamic meter-reading rows for a
 * PowerConsumptionRegisterRequestContext.
 */
using DAL.Models.Request;
using synoNor.Common.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IPowerConsumptionRegisterServiceAsync
    {
        Task<IEnumerable<dynamic>> GetMeterReading(PowerConsumptionRegisterRequestContext obj);
    }
}
