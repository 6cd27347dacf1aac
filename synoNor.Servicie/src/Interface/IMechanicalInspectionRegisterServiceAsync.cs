/*
 * Declares six asynchronous operations that share MechanicalInspectionRequestContext. Four return
 * untyped object sequences, and GetTotalRecords and CheckPouringExists return a single int.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IMechanicalInspectionRegisterServiceAsync
    {

        Task<IEnumerable<object>> GetDataForRegister(MechanicalInspectionRequestContext obj);
        Task<int> GetTotalRecords(MechanicalInspectionRequestContext obj);
        Task<IEnumerable<object>> GetHeatCode(MechanicalInspectionRequestContext obj);
        Task<IEnumerable<object>> GetHeatNo(MechanicalInspectionRequestContext obj);
        Task<IEnumerable<object>> GetCastingDetail(MechanicalInspectionRequestContext obj);
        /// <summary>
        /// Returns an int instead of rows, so its result has to be read as a number.
        /// </summary>
        Task<int> CheckPouringExists(MechanicalInspectionRequestContext obj);
    }
}
