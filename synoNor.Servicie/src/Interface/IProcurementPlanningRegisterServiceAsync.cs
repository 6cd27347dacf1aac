/*
 * Asynchronous contract for the procurement planning register. The queries and the delete take a
 * ProcurementPlanningRegister, while ProcurementPlanningDownload also needs the entity id and a
 * letter-head image string and returns a string.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;
namespace synoNor.Servicie.Interface
{
    public interface IProcurementPlanningRegisterServiceAsync
    {
        Task<IEnumerable<dynamic>> GetProcurementRegisterData(ProcurementPlanningRegister obj);
        Task<IEnumerable<dynamic>> GetProcurementDownloadData(ProcurementPlanningRegister obj);
        Task<string> ProcurementPlanningDownload(ProcurementPlanningRegister request, long entityId, string letterHeadImage);
        Task<int> DeleteProcurementData(ProcurementPlanningRegister obj);
    }
}
