/*
 * Declares three asynchronous queries over MaterialForwadingNoteRegisterRequestContext. Two return
 * untyped object sequences and GetTotalRecords returns a single int.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IMaterialForwadingNoteRegisterServiceAsync
    {

        Task<IEnumerable<object>> GetItemCodeItemNameMaterialIssue(MaterialForwadingNoteRegisterRequestContext obj);
        Task<IEnumerable<object>> GetAllDataMaterialIssue(MaterialForwadingNoteRegisterRequestContext obj);
        Task<int> GetTotalRecords(MaterialForwadingNoteRegisterRequestContext obj);

    }
}
