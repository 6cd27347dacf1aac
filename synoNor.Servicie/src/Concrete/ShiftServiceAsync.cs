/*
 * Lists an entity's shifts by reading the shift master table from the data provider and mapping
 * each row to a ShiftMaster entity. The read is synchronous, and its result is only wrapped in a
 * completed task.
 */
using AutoMapper;
using DAL;
using synoNor.Db.Entities;
using synoNor.Servicie.Interface;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Concrete
{
    /// <summary>
    /// Typed shift reads, in the style of FurnaceServiceAsync.
    /// </summary>
    public class ShiftServiceAsync : ServiceBase, IShiftServiceAsync
    {
        private ShiftMasterDataProvider _ShiftMasterDataProvider;

        public ShiftServiceAsync(IMapper mapper, ShiftMasterDataProvider shiftMasterDataProvider) : base(mapper)
        {
            _ShiftMasterDataProvider = shiftMasterDataProvider;
        }

        /// <summary>
        /// EntityId is the only filter passed to the provider.
        /// </summary>
        public async Task<IEnumerable<ShiftMaster>> GetShiftList(long EntityId)
        {
            var dt = _ShiftMasterDataProvider.GetShiftList(EntityId);
            var response = dt.ToList<ShiftMaster>();
            return await Task.FromResult(response);
        }
    }
}
