/*
 * Declares async reads for a sample material inspection register. All four members, including the
 * image lookup, take the same SampleMaterialInspectionRegisterRequestContext and return untyped
 * rows, so one filled request object can be reused across them.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface ISampleMaterialInspectionRegisterServiceAsync
    {
        Task<IEnumerable<object>> GetOnlySampleItemNameCode(SampleMaterialInspectionRegisterRequestContext obj);
        Task<IEnumerable<object>> GetGRNNo(SampleMaterialInspectionRegisterRequestContext obj);
        Task<IEnumerable<object>> GetMaterialSampleInspectionDetail(SampleMaterialInspectionRegisterRequestContext obj);
        Task<IEnumerable<object>> GetImage(SampleMaterialInspectionRegisterRequestContext obj);
    }
}
