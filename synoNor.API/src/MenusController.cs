/*
 * Exposes menu lookups over HTTP. Each action reads ids and a user type from the request and
 * awaits the injected asynchronous menu service. It wraps the result in a success response built
 * by the base class's GetHttpResponse, or returns a warning response when a check fails. GetMenus,
 * GetSubMenus and GetMenuParameters validate their input first, while the web and sidebar actions
 * pass values through unchecked. Each sidebar action calls the same service method as its web
 * counterpart, so the two return the same data.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using synoNor.API.CustomAuthorization;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
using System.Web;

using synoNor.Common;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// The {namespace} route segment is part of every path, so with the segment set to v1 this
    /// action set is reached under api/v1/Menus/…; the authorization filter applies to every action
    /// in the class.
    /// </summary>
    [RoutePrefix("api/{namespace}/Menus")]
    [CustomAuthorizationFilter]
    public class MenusController : ControllerBase
    {
        /// <summary>
        /// Set once by constructor injection and shared by every action; no action checks it for
        /// null.
        /// </summary>
        private IMenuServiceAsync _MenuService;
        public MenusController(IMenuServiceAsync menuService)
        {
            _MenuService = menuService;
        }

        [HttpPost, Route("GetMenus")]
        public async Task<HttpResponseMessage> GetMenus([FromBody] Menu menu)
        {
            try
            {
                // Only negative ids are rejected, so a UserId of 0 reaches the service; checks run
                // in order and the first failing one returns its warning.
                if (menu.UserId < 0)
                    return GetHttpResponse(ResponseStatus.Warning, "Invalid user id");

                if (menu.UserType.IsNullOrEmpty())
                    return GetHttpResponse(ResponseStatus.Warning, "User type is required");

                // ConfigureAwait(false) lets the continuation run without the request context,
                // which is fine here because the response is built only from the returned value.
                var menus = await _MenuService.GetMenus(menu.UserId, menu.UserType).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, menus);

            }
            catch (Exception ex)
            {
                // The catch adds no handling of its own; the exception is rethrown to the Web API
                // pipeline.
                throw ex;
            }
        }

        [HttpPost, Route("GetSubMenus")]
        public async Task<HttpResponseMessage> GetSubMenus([FromBody] Menu menu)
        {
            try
            {
                // Validation order decides which warning a caller sees: a body with MenuId -1 and
                // an empty UserType gets only "Invalid menu id".
                if (menu.MenuId < 0)
                    return GetHttpResponse(ResponseStatus.Warning, "Invalid menu id");

                if (menu.UserId < 0)
                    return GetHttpResponse(ResponseStatus.Warning, "Invalid user id");

                if (menu.UserType.IsNullOrEmpty())
                    return GetHttpResponse(ResponseStatus.Warning, "User type is required");

                // The menu id is the first service argument here, whereas GetWebSubMenus passes it
                // last.
                var menus = await _MenuService.GetSubMenus(menu.MenuId, menu.UserId, menu.UserType).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, menus);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }




        /// <summary>
        /// Unlike the other actions, the menu id comes from the URL path rather than a JSON body;
        /// as elsewhere, 0 is accepted and only negatives are refused.
        /// </summary>
        [HttpGet]
        [Route("GetMenuParameters/{menuId}")]
        public async Task<HttpResponseMessage> GetMenuParameters(int menuId)
        {
            try
            {
                if (menuId < 0)
                    return GetHttpResponse(ResponseStatus.Warning, "Invalid menu id");

                var menuParameters = await _MenuService.GetMenuParameters(menuId).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, menuParameters);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost, Route("GetWebMenus")]
        public async Task<HttpResponseMessage> GetWebMenus([FromBody] Menu menu)
        {
            try
            {
                // No validation here: negative ids and an empty user type go straight to the
                // service.
                var menus = await _MenuService.GetWebMenus(menu.UserId, menu.UserType).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, menus);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //Purpose Get Parent Menu for Side bar Navigation

        [HttpPost, Route("GetSidebarParentMenus")]
        public async Task<HttpResponseMessage> GetSidebarParentMenus([FromBody] Menu menu)
        {
            try
            {
                // Same service call as GetWebMenus, so both routes return identical data for the
                // same request body.
                var menus = await _MenuService.GetWebMenus(menu.UserId, menu.UserType).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, menus);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost, Route("GetWebSubMenus")]
        public async Task<HttpResponseMessage> GetWebSubMenus([FromBody] Menu menu)
        {
            try
            {
                // Service argument order is user id, user type, then menu id.
                var menus = await _MenuService.GetWebSubMenus(menu.UserId, menu.UserType, menu.MenuId).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, menus);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //Purpose Get Child Menu for Side bar Navigation

        [HttpPost, Route("GetSidebarChildMenus")]
        public async Task<HttpResponseMessage> GetSidebarChildMenus([FromBody] Menu menu)
        {
            try
            {
                // Identical to GetWebSubMenus; the two routes stay in step only while both call
                // the same service method.
                var menus = await _MenuService.GetWebSubMenus(menu.UserId, menu.UserType, menu.MenuId).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, menus);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
