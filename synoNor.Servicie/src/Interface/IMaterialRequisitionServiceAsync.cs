/*
 * Declares five asynchronous requisition operations. Two list methods take a
 * GetMaterialRequisitionDetail and return untyped objects, one takes a long id and returns typed
 * item records, and two take an id and a user id and return an int.
 */
using synoNor.Common;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IMaterialRequisitionServiceAsync
    {
        Task<IEnumerable<Object>> GetMaterialRequisitionRegisterList(GetMaterialRequisitionDetail getMaterialRequisitionDetail);
        Task<IEnumerable<Object>> GetDesktopMaterialRequisitionRegisterList(GetMaterialRequisitionDetail getMaterialRequisitionDetail);
        Task<IEnumerable<SetMaterialRequisitionItemList>> GetMaterialRequisitionItemList(long MRID);
        /// <summary>
        /// Takes the requisition id and user id as plain longs; DisapproveMaterialRequisition below
        /// adds a string reason.
        /// </summary>
        Task<int> ApproveMaterialRequisition(long MRID, long UserId);
        Task<int> DisapproveMaterialRequisition(long MRID, long UserId,string Reason);
    }
}
