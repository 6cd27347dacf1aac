/*
 * Supplies a user's navigation menus, their sub-menus, and menu parameters. Menu and sub-menu
 * lists come from the menu data provider, mostly through its generic async methods. Parameters are
 * read as entities through the generic service and mapped with AutoMapper.
 */
using AutoMapper;
using CommonUtilities;
using synoNor.Common.Helper;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace synoNor.Servicie.Concrete
{
    public class MenuServiceAsync : ServiceBase, IMenuServiceAsync
    {
        private IGenericQueryServiceAsync _QueryService;        
        private IGenericServiceAsync<Db.Entities.MenuParameter> _MenuParameterService;
        private DAL.MenuDataProvider menuDataProvider;
        public MenuServiceAsync(IMapper mapper, IGenericServiceAsync<Db.Entities.MenuParameter> menuParameterService, IGenericQueryServiceAsync queryService, DAL.MenuDataProvider menuDataProvider) : base(mapper)
        {
            _MenuParameterService = menuParameterService;
            _QueryService = queryService;
            this.menuDataProvider = menuDataProvider;
        }

        public async Task<IEnumerable<Menu>> GetMenus(int userId, string userType)
        {
            return await menuDataProvider.GetMenusAsync<Menu>(userId, userType).ConfigureAwait(false);            
        }

        public async Task<IEnumerable<Menu>> GetSubMenus(long menuId, int userId, string userType)
        {
            // Unlike the other menu reads, this one makes a synchronous provider call and converts
            // the DataTable with ToList, so it completes before returning.
            System.Data.DataTable dt = menuDataProvider.GetSubMenus(menuId,userId,userType);
            List<Menu> response = dt.ToList<Menu>();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<Common.Models.Response.MenuParameter>> GetMenuParameters(int menuId)
        {
            // Only parameters whose MenuId equals menuId are requested; the explicit source and
            // destination types make AutoMapper map the sequence element by element with the
            // MenuParameter map.
            IEnumerable<Db.Entities.MenuParameter> menuParameters = await _MenuParameterService.GetAllAsync(x => x.MenuId == menuId).ConfigureAwait(false);
            return Mapper.Map<IEnumerable<Db.Entities.MenuParameter>, IEnumerable<Common.Models.Response.MenuParameter>>(menuParameters);
        }

        public async Task<IEnumerable<Menu>> GetWebMenus(int userId, string userType)
        {
            return await menuDataProvider.GetWebMenusAsync<Menu>(userId, userType).ConfigureAwait(false);
        }

        public async Task<IEnumerable<Menu>> GetWebSubMenus(int userId, string userType, long menuId)
        {
            // The argument order is userId, userType, menuId, whereas GetSubMenus takes menuId
            // first.
            return await menuDataProvider.GetWebSubMenusAsync<Menu>(userId, userType, menuId).ConfigureAwait(false);
        }
    }
}
