/*
 * Inventory register contract of four reads, each taking an InventoryRegisterRequestContext and
 * returning untyped rows, in core and molding pairs.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IInventoryRegisterServiceAsync
    {
        Task<IEnumerable<object>> GetCoreInventoryData(InventoryRegisterRequestContext obj);
        Task<IEnumerable<object>> GetCoreInventoryByPlantId(InventoryRegisterRequestContext obj);
        Task<IEnumerable<object>> GetMoldingInventoryData(InventoryRegisterRequestContext obj);
        Task<IEnumerable<object>> GetMoldInventoryByPlantId(InventoryRegisterRequestContext obj);
    }
}
