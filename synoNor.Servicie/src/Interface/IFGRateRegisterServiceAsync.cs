/*
 * Declares three casting-rate reads with one shared signature, each taking a GetCastingDetail and
 * yielding untyped rows, so only the implementation tells them apart.
 */
using synoNor.Common.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IFGRateRegisterServiceAsync
    {
        Task<IEnumerable<object>> GetCastingRateHistory(GetCastingDetail obj);
        Task<IEnumerable<object>> GetCastingRateHistorySub(GetCastingDetail obj);
        Task<IEnumerable<object>> GetCastingRateHistoryViewReport(GetCastingDetail obj);
    }
}
