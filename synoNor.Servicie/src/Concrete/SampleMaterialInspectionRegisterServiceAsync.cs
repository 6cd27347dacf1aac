/*
 * Serves sample material inspection register queries and an image lookup. Three methods pass a
 * SampleMaterialInspectionRegisterRequestContext to SampleMaterialInspectionRegisterDataProvider,
 * await it, and return the result of GlobleFunctionsHelper.ConvertDataTableToDynamicList. GetImage
 * uses InquiryDataProvider instead, and its result goes through the same conversion. Both
 * providers are set in the constructor and shared across calls, which are independent of one
 * another.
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
    public class SampleMaterialInspectionRegisterServiceAsync : ServiceBase, ISampleMaterialInspectionRegisterServiceAsync
    {
        private SampleMaterialInspectionRegisterDataProvider _SampleMaterialInspectionRegisterDataProvider;
        /// <summary>
        /// Read only by GetImage.
        /// </summary>
        private InquiryDataProvider _InquiryDataProvider;
        public SampleMaterialInspectionRegisterServiceAsync(IMapper mapper, SampleMaterialInspectionRegisterDataProvider sampleMaterialInspectionRegisterDataProvider, InquiryDataProvider inquiryDataProvider)
            : base(mapper)
        {
            _SampleMaterialInspectionRegisterDataProvider = sampleMaterialInspectionRegisterDataProvider;
            _InquiryDataProvider = inquiryDataProvider;
        }

        /// <summary>
        /// Forwards obj untouched, so which sample items come back is decided by the provider
        /// query.
        /// </summary>
        public async Task<IEnumerable<object>> GetOnlySampleItemNameCode(SampleMaterialInspectionRegisterRequestContext obj)
        {
            var dt = await _SampleMaterialInspectionRegisterDataProvider.GetOnlySampleItemNameCode(obj);

            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetGRNNo(SampleMaterialInspectionRegisterRequestContext obj)
        {
            var dt = await _SampleMaterialInspectionRegisterDataProvider.GetGRNNo(obj);

            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetMaterialSampleInspectionDetail(SampleMaterialInspectionRegisterRequestContext obj)
        {
            var dt = await _SampleMaterialInspectionRegisterDataProvider.GetMaterialSampleInspectionDetail(obj);

            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Only obj.ImagePathId reaches the provider. GetImage is called without await, so it runs
        /// synchronously before the method's single await.
        /// </summary>
        public async Task<IEnumerable<object>> GetImage(SampleMaterialInspectionRegisterRequestContext obj)
        {
            var dt = _InquiryDataProvider.GetImage(obj.ImagePathId);

            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
    }
}
