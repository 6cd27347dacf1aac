/*
 * Interplant casting inward register contract of six reads, all taking an
 * InterplantCastingInwardRegisterRequestContext and returning untyped rows; none returns a scalar.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IInterplantCastingInwardRegisterServiceAsync
    {
        Task<IEnumerable<object>> RegisterInwardData(InterplantCastingInwardRegisterRequestContext obj);
        /// <summary>
        /// Returns rows, not a bool or int, so any check result comes back inside the sequence.
        /// </summary>
        Task<IEnumerable<object>> CheckstockInwardData(InterplantCastingInwardRegisterRequestContext obj);
        Task<IEnumerable<object>> RegisterInwardDownloadData(InterplantCastingInwardRegisterRequestContext obj);
        Task<IEnumerable<object>> GetInwardData(InterplantCastingInwardRegisterRequestContext obj);
        Task<IEnumerable<object>> GetCastingInwardDetailById(InterplantCastingInwardRegisterRequestContext obj);
        Task<IEnumerable<object>> InterPlant_HeatNo_HeatCode(InterplantCastingInwardRegisterRequestContext obj);
    }
}
