/*
 * Passes shift-master requests straight to ShiftMasterDataProvider. Query methods turn the
 * returned DataTable into a list of dynamic row objects through GlobleFunctionsHelper. Insert,
 * update, delete and short-code checks return the provider's int unchanged, so any meaning of that
 * number is set by the provider. No method adds validation or state of its own.
 */
using AutoMapper;
using DAL;
using DAL.Models.Request;
using synoNor.Common.Helper;
using synoNor.Servicie.Interface;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

namespace synoNor.Servicie.Concrete
{
    public class ShiftMasterServiceAsync: ServiceBase, IShiftMasterServiceAsync
    {
        /// <summary>
        /// Set once by the constructor and shared by every method.
        /// </summary>
        private ShiftMasterDataProvider ShiftMasterDataProvider;
        public ShiftMasterServiceAsync(IMapper mapper, ShiftMasterDataProvider _ShiftMasterDataProvider) : base(mapper)
        {
            this.ShiftMasterDataProvider = _ShiftMasterDataProvider;
        }

        public async Task<IEnumerable<object>> FetchShift(ShiftMasterRequestContext obj)
        {
            DataTable dt = await this.ShiftMasterDataProvider.FetchShift(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<int> InsertShiftDetails(ShiftMasterRequestContext obj)
        {
            return await this.ShiftMasterDataProvider.InsertShiftDetails(obj);
        }
        public async Task<int> UpdateShiftDetails(ShiftMasterRequestContext obj)
        {
            return await this.ShiftMasterDataProvider.UpdateShiftDetails(obj);
        }
        public async Task<IEnumerable<object>> ShiftProcess(ShiftMasterRequestContext obj)
        {
            DataTable dt = await this.ShiftMasterDataProvider.ShiftProcess(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<int> DeleteShift(ShiftMasterRequestContext obj)
        {
            return await this.ShiftMasterDataProvider.DeleteShift(obj);
        }
        /// <summary>
        /// The only method with no request argument, so the provider decides the full result set.
        /// </summary>
        public async Task<IEnumerable<object>> ProcessNameForShiftPlanning()
        {
            DataTable dt = await this.ShiftMasterDataProvider.ProcessNameForShiftPlanning();
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        } 
        /// <summary>
        /// Like the write methods, the int is returned as-is; the service gives no meaning to
        /// particular values.
        /// </summary>
        public async Task<int> CheckShortCode(ShiftMasterRequestContext obj)
        {
            return await this.ShiftMasterDataProvider.CheckShortCode(obj);
        }
    }
}
