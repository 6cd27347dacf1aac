/*
 * Declares a single asynchronous query that takes a GetItemwiseProduction request and returns a
 * Task of typed SetItemwiseProduction rows.
 */
using AutoMapper;
using DAL.Models;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.Db;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IProductionService
    {
        Task<IEnumerable<SetItemwiseProduction>> GetItemWiseProduction(GetItemwiseProduction getItemwiseProduction);
    }
}
