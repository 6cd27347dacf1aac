/*
 * Heat-treatment register contract of ten members; nine take a
 * HeatPropertiesRegisterRequestContext, GetCycleNo takes nothing, and GetTotalRecords alone
 * returns an int.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IHeatTratmentRegisterServiceAsync
    {
        Task<IEnumerable<object>> GetDataForRegister(HeatPropertiesRegisterRequestContext obj);
        /// <summary>
        /// Shares its request type with GetDataForRegister and GetDataForDownload, so one request
        /// object can feed both the row calls and this count call.
        /// </summary>
        Task<int> GetTotalRecords(HeatPropertiesRegisterRequestContext obj);
        Task<IEnumerable<object>> GetCycleType(HeatPropertiesRegisterRequestContext obj);
        Task<IEnumerable<object>> GetCycleNo();
        Task<IEnumerable<object>> GetCastingHTDetail(HeatPropertiesRegisterRequestContext obj);
        Task<IEnumerable<object>> GetHeatTreatmentLogSheet(HeatPropertiesRegisterRequestContext obj);
        Task<IEnumerable<object>> GetTimeDetails(HeatPropertiesRegisterRequestContext obj);
        Task<IEnumerable<object>> GetEditLogHeatTreatment(HeatPropertiesRegisterRequestContext obj);
        Task<IEnumerable<object>> GetDataForDownload(HeatPropertiesRegisterRequestContext obj);
        Task<IEnumerable<object>> GetHeatNo(HeatPropertiesRegisterRequestContext obj);
    }
}
