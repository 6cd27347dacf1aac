/*
 * Furnace master contract: five members take a FuranceMasterRequestContext, with SaveFurnacemaster
 * and DeleteFurnace returning an int and the other three untyped rows, while GetFurnace takes only
 * an int entityId.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IFuranceMasterServiceAsync
    {
        Task<IEnumerable<object>> GetDuplicateFurnace(FuranceMasterRequestContext obj);
        Task<IEnumerable<object>> FurnaceUsed(FuranceMasterRequestContext obj);
        Task<IEnumerable<object>> GetDuplicateShortCode(FuranceMasterRequestContext obj);
        Task<int> SaveFurnacemaster(FuranceMasterRequestContext obj);
        Task<int> DeleteFurnace(FuranceMasterRequestContext obj);
        Task<IEnumerable<object>> GetFurnace(int entityId);
    }
}
