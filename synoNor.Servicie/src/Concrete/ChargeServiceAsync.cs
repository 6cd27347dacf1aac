/*
 * Loads charge entry rows for a metal, charge name and plant through ChargeDataProvider and
 * returns them either as typed SetChargeDetail rows or as untyped dynamic rows. The plain variant
 * converts a DataTable synchronously and wraps the list in a completed task. The plan-wise and
 * correction variants await the provider's generic async query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using CommonUtilities;
using synoNor.Common.Models.Response;
using DAL;
using synoNor.Servicie.Interface;

namespace synoNor.Servicie.Concrete
{
    public class ChargeServiceAsync : ServiceBase, IChargeServiceAsync
    {
        readonly IGenericQueryServiceAsync _QueryService;
        readonly ChargeDataProvider _chargeDataProvider;


        ///<summary>
        /// Constructor
        ///</summary>
        public ChargeServiceAsync(IMapper mapper, IGenericQueryServiceAsync QueryService, ChargeDataProvider chargeDataProvider) : base(mapper)
        {
            _QueryService = QueryService;
            _chargeDataProvider = chargeDataProvider;
        }


        public async Task<IEnumerable<SetChargeDetail>> GetChargeEntryDetails(int initialLoad, long metalId, string chargeName, int plantId, int cm)
        {
            // The provider call runs synchronously, so the caller's thread waits for the query;
            // Task.FromResult below only wraps the finished list.
            DataTable dt = _chargeDataProvider.GetChargeEntryDetails(initialLoad, metalId, chargeName, plantId, cm);
            var response = dt.ToList<SetChargeDetail>();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<SetChargeDetail>> GetPlanWiseChargeEntryDetails(int initialLoad, long metalId, string chargeName, int planMasterId, int plantId, int cm, int entityId, long BatchId)
        {
            return await _chargeDataProvider.GetPlanWiseChargeEntryDetailsAsync<SetChargeDetail>(initialLoad, metalId, chargeName, planMasterId, plantId, cm, entityId, BatchId).ConfigureAwait(false);
        }

        /// <summary>
        /// Runs the same provider query as GetPlanWiseChargeEntryDetails with identical arguments;
        /// only the row type differs, and dynamic rows mean the columns need not match
        /// SetChargeDetail.
        /// </summary>
        public async Task<IEnumerable<dynamic>> GetChargeCorrectionEntryDetails(int initialLoad, long metalId, string chargeName, int planMasterId, int plantId, int cm, int entityId, long BatchId)
        {
            return await _chargeDataProvider.GetPlanWiseChargeEntryDetailsAsync<dynamic>(initialLoad, metalId, chargeName, planMasterId, plantId, cm, entityId, BatchId).ConfigureAwait(false);
        }
    }
}
