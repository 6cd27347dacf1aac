/*
 * Adapts a Unity container to Web API's dependency resolver. Resolution failures become a default
 * value, null or an empty list, which lets Web API fall back to its own defaults. Each BeginScope
 * wraps a new child container, and disposing a resolver disposes whatever container it wraps,
 * including the root one.
 */
using Unity;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.Http.Dependencies;

namespace synoNor.API
{
    public class DependencyResolver : IDependencyResolver, IDependencyScope, IDisposable
    {
        protected IUnityContainer Container;

        public DependencyResolver(IUnityContainer container)
        {
            // This guard is needed because every member dereferences Container without checking
            // it.
            if (container == null)
                throw new ArgumentNullException("container");
            Container = container;
        }

        public T GetService<T>()
        {
            try
            {
                return Container.Resolve<T>();
            }
            catch (ResolutionFailedException)
            {
                // For value types this is the type's default, for example 0 for int, and not null.
                return default(T);
            }
        }

        public object GetService(Type serviceType)
        {
            try
            {
                return Container.Resolve(serviceType);
            }
            catch (ResolutionFailedException)
            {
                return null;
            }

        }

        public IEnumerable<object> GetServices(Type serviceType)
        {
            try
            {
                return Container.ResolveAll(serviceType);
            }
            catch (ResolutionFailedException)
            {
                return new List<object>();
            }
        }

        public IDependencyScope BeginScope()
        {
            // Registrations made in the child stay out of the parent, and disposing the scope
            // releases only the child.
            var child = Container.CreateChildContainer();
            return new DependencyResolver(child);
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            Container.Dispose();
        }
    }
}
