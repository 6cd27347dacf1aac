/*
 * Declares asynchronous rejection reports and charts. Most return string-keyed dictionary rows,
 * some return dynamic rows, and FetchComponent returns typed SetFetchComponent rows. Several
 * reports share one request type, so one populated request object can drive each of them.
 */
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IRejectionReportsServiceAsync
    {
        /// <summary>
        /// All 18 scalar arguments are positional; IsProductionDate, isInhouse, isQtywise and
        /// BatchId are ints, while IsCastingWise is a bool.
        /// </summary>
        Task<IEnumerable<Dictionary<string, dynamic>>> ReasonwiseRejectionParetoChart(int IsProductionDate, Guid CastingId, string Furnace, long MetalID, Guid CustomerId, string StartDate, string EndDate, long EntityID, string PlantId, string CastingName, string Shift, string MetalType, Guid ComponentId, bool IsCastingWise, string HeatCode, int BatchId, int isInhouse, int isQtywise);

        /// <summary>
        /// Takes no arguments, so the caller cannot narrow the component list.
        /// </summary>
        Task<IEnumerable<SetFetchComponent>> FetchComponent();
        Task<IEnumerable<Dictionary<string, dynamic>>> FetchPlantDataForCastingWiseRejection(FetchPlantDataForCastingWiseRejection fetchPlantDataForCastingWiseRejection);
        Task<IEnumerable<Dictionary<string, dynamic>>> GetCoreRejReport(GetCoreRejReport getCoreRejReport);



        Task<IEnumerable<Dictionary<string, dynamic>>> GetCustomerRejectionReport(GetCustomerRejectionReport getCustomerRejectionReport);
        Task<IEnumerable<Dictionary<string, dynamic>>> GetJobWorkRejectionItemWise(GetJobWorkRejectionItemWise getJobWorkRejectionItemWise);





        /// <summary>
        /// GetRejectionWithOnHoldReasonReport is the request type for six members here; this one
        /// and three others return dictionaries, while GetProcessWiseRejectionReport and
        /// GetSandTypeWiseReport return dynamic rows.
        /// </summary>
        Task<IEnumerable<Dictionary<string, dynamic>>> GetRejectionWithOnHoldReasonReport(GetRejectionWithOnHoldReasonReport getRejectionWithOnHoldReasonReport);
        Task<IEnumerable<dynamic>> GetProcessWiseRejectionReport(GetRejectionWithOnHoldReasonReport getRejectionWithOnHoldReasonReport);


        Task<IEnumerable<Dictionary<string, dynamic>>> GetReasonWiseRejectionReport(GetRejectionWithOnHoldReasonReport getRejectionWithOnHoldReasonReport);


        Task<IEnumerable<Dictionary<string, dynamic>>> GetRejectionParetoChart(GetRejectionWithOnHoldReasonReport getRejectionWithOnHoldReasonReport);


        Task<IEnumerable<Dictionary<string, dynamic>>> GetItemWiseRejectionReport(GetRejectionWithOnHoldReasonReport getRejectionWithOnHoldReasonReport);

        /// <summary>
        /// Shares the GetRejectionReport request type with GetAllRejectionReport, which returns
        /// dictionaries instead of dynamic rows.
        /// </summary>
        Task<IEnumerable<dynamic>> GetRejectionReport(GetRejectionReport getRejectionReport);

        Task<IEnumerable<dynamic>> GetSandTypeWiseReport(GetRejectionWithOnHoldReasonReport getRejectionWithOnHoldReasonReport);

        Task<IEnumerable<Dictionary<string, dynamic>>> GetAllRejectionReport(GetRejectionReport getRejectionReport);


    }
}
