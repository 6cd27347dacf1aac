/*
 * Sends requests whose route data carries a namespace value to a controller looked up in a
 * dictionary built once, on first use, from every controller type the configured resolver returns;
 * all other requests go to the default selector. A route that names a namespace with no matching
 * controller ends in 404 instead of falling back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Dispatcher;
using System.Web.Http.Routing;

namespace synoNor.API
{
    /// <summary>
    /// Picks the controller of a convention route by its {namespace} and {controller} segments: "api/v1/Melting"
    /// goes to MeltingController in a namespace ending in ".v1". Attribute routes keep the default selection.
    /// </summary>
    public class NamespaceHttpControllerSelector : DefaultHttpControllerSelector
    {
        private readonly HttpConfiguration _Configuration;
        private readonly Lazy<Dictionary<string, HttpControllerDescriptor>> _Controllers;

        public NamespaceHttpControllerSelector(HttpConfiguration configuration) : base(configuration)
        {
            _Configuration = configuration;
            // Lazy delays the assembly scan until the first request that needs it, after
            // configuration is complete, and keeps one dictionary for all later requests.
            _Controllers = new Lazy<Dictionary<string, HttpControllerDescriptor>>(FindControllers);
        }

        public override HttpControllerDescriptor SelectController(HttpRequestMessage request)
        {
            IHttpRouteData routeData = request.GetRouteData();
            // Non-null sub-routes mean an attribute route matched.
            if (routeData == null || routeData.GetSubRoutes() != null || !routeData.Values.TryGetValue("namespace", out object namespaceName))
                return base.SelectController(request);

            // The base GetControllerName reads the controller route value: namespace v1 and
            // controller melting give key v1.melting, which matches the stored V1.Melting entry.
            if (_Controllers.Value.TryGetValue(namespaceName + "." + GetControllerName(request), out HttpControllerDescriptor controller))
                return controller;

            throw new HttpResponseException(request.CreateErrorResponse(HttpStatusCode.NotFound,
                string.Format("No controller '{0}' in namespace '{1}'.", GetControllerName(request), namespaceName)));
        }

        /// <summary>
        /// Every controller under the key "lastNamespaceSegment.Name" (Name without "Controller"), ignoring case.
        /// </summary>
        private Dictionary<string, HttpControllerDescriptor> FindControllers()
        {
            var controllers = new Dictionary<string, HttpControllerDescriptor>(StringComparer.OrdinalIgnoreCase);
            IAssembliesResolver assembliesResolver = _Configuration.Services.GetAssembliesResolver();
            ICollection<Type> types = _Configuration.Services.GetHttpControllerTypeResolver().GetControllerTypes(assembliesResolver);

            foreach (Type type in types)
            {
                string name = type.Name.Substring(0, type.Name.Length - ControllerSuffix.Length);
                // Only the last namespace segment counts, so MeltingController in
                // synoNor.API.Controllers.v1 gives v1.Melting; a second type with the same key
                // replaces the first.
                string key = type.Namespace.Split('.').Last() + "." + name;
                controllers[key] = new HttpControllerDescriptor(_Configuration, name, type);
            }

            return controllers;
        }
    }
}
