/*
 * Serves interplant mold queries for the inward and transfer registers, sand type lists and sand
 * consumption, plus a pattern code list drawn from a second source. Most methods pass an
 * InterplantMoldInwardRequestContext untouched to one InterplantMoldInwardRegisterDataProvider
 * method and await it. They return the output of
 * GlobleFunctionsHelper.ConvertDataTableToDynamicList. PatternCodeGetData instead calls
 * PatternDataProvider synchronously, with fixed arguments plus two values taken from the context.
 * Both providers come from the constructor and are the only state shared across calls, which need
 * no particular order.
 */
using AutoMapper;
using DAL;
using synoNor.Common.Extension;
using synoNor.Common.Helper;
using synoNor.Servicie.Interface;
using System.Collections.Generic;
using System;
using System.Threading.Tasks;
using synoNor.Db;
using DAL.Models.Request;
using DAL.Models;

namespace synoNor.Servicie.Concrete
{
    public class InterplantMoldInwardRegisterServiceAsync : ServiceBase, IInterplantMoldInwardRegisterServiceAsync
    {
        private InterplantMoldInwardRegisterDataProvider _interplantMoldInwardRegisterDataProvider;
        /// <summary>
        /// Read only by PatternCodeGetData. The other methods use the inward register provider.
        /// </summary>
        private PatternDataProvider _patternDataProvider;
        public InterplantMoldInwardRegisterServiceAsync(IMapper mapper, InterplantMoldInwardRegisterDataProvider interplantMoldInwardRegisterDataProvide, PatternDataProvider patternDataProvider)
            : base(mapper)
        {
            _interplantMoldInwardRegisterDataProvider = interplantMoldInwardRegisterDataProvide;
            _patternDataProvider = patternDataProvider;
        }

        public async Task<IEnumerable<object>> GetMoldInwardInwardNo(InterplantMoldInwardRequestContext obj)
        {
            var dt = await _interplantMoldInwardRegisterDataProvider.GetMoldInwardInwardNo(obj);

            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// GetBlockPattern is called without await, so it runs on the caller's thread and finishes
        /// before the method's only await. Because the method is async, an exception thrown there
        /// still surfaces through the returned task.
        /// </summary>
        public async Task<IEnumerable<object>> PatternCodeGetData(InterplantMoldInwardRequestContext obj)
        {
            // Only obj.EntityID and obj.PlantIdString come from the request. The two Guid
            // arguments are new Guid() values, the next argument is null, the four numeric
            // arguments are 0 and the flag is false. Changing what this lookup selects therefore
            // means editing these literals.
            var dt = _patternDataProvider.GetBlockPattern(new Guid(), null, new Guid(), obj.EntityID, obj.PlantIdString, 0, 0, 0, 0, false);

            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetSandTypeList(InterplantMoldInwardRequestContext obj)
        {
            var dt = await _interplantMoldInwardRegisterDataProvider.GetSandTypeList(obj);

            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetMoldInwardGrid(InterplantMoldInwardRequestContext obj)
        {
            var dt = await _interplantMoldInwardRegisterDataProvider.GetMoldInwardGrid(obj);

            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetMoldInwardGRNSlip(InterplantMoldInwardRequestContext obj)
        {
            var dt = await _interplantMoldInwardRegisterDataProvider.GetMoldInwardGRNSlip(obj);

            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetMoldInwardReport(InterplantMoldInwardRequestContext obj)
        {
            var dt = await _interplantMoldInwardRegisterDataProvider.GetMoldInwardReport(obj);

            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }


        /// <summary>
        /// The transfer grid, challan number, slip and report queries also go through the inward
        /// register provider, since this class holds no other mold provider.
        /// </summary>
        public async Task<IEnumerable<object>> GetMoldTransferGrid(InterplantMoldInwardRequestContext obj)
        {
            var dt = await _interplantMoldInwardRegisterDataProvider.GetMoldTransferGrid(obj);

            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetMoldTransferChallanNo(InterplantMoldInwardRequestContext obj)
        {
            var dt = await _interplantMoldInwardRegisterDataProvider.GetMoldTransferChallanNo(obj);

            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetMoldTransferSlip(InterplantMoldInwardRequestContext obj)
        {
            var dt = await _interplantMoldInwardRegisterDataProvider.GetMoldTransferSlip(obj);

            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetMoldTransferReport(InterplantMoldInwardRequestContext obj)
        {
            var dt = await _interplantMoldInwardRegisterDataProvider.GetMoldTransferReport(obj);

            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// The public name and the provider call differ: this forwards to
        /// FetchSandDensityAndConsumption, so callers get whatever columns that query returns.
        /// </summary>
        public async Task<IEnumerable<object>> FetchSandConsumption(InterplantMoldInwardRequestContext obj)
        {
            var dt = await _interplantMoldInwardRegisterDataProvider.FetchSandDensityAndConsumption(obj);

            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
    }
}
