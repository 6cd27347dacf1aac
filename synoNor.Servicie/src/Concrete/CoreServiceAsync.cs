/*
 * Service that gets a mapper, a generic query service and a core data provider through its
 * constructor. It passes the mapper to ServiceBase and keeps the other two in private fields for
 * its members.
 */
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
using DAL;
using DAL.Models;
using DAL.Models.Request;
using AutoMapper;
using CommonUtilities;
using synoNor.Common.Models;
using static synoNor.Common.Helper.GlobleFunctionsHelper;
namespace synoNor.Servicie.Concrete
{
    public class CoreServiceAsync : ServiceBase, ICoreServiceAsync
    {
        private IGenericQueryServiceAsync _QueryService;
        private CoreDataProvider _coreDataProvider;
        public CoreServiceAsync(
             IMapper mapper,
             IGenericQueryServiceAsync QueryService,
             CoreDataProvider CoreDataProvider) : base(mapper)
        {
            _QueryService = QueryService;
            _coreDataProvider = CoreDataProvider;


        }
       
    }
}
