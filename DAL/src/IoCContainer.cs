using System;
using Unity;

namespace DAL
{
    public enum DependencyInjectionLifetimeType
    {
        Transient,
        PerResolve,
        Singleton
    }

    /// <summary>
    /// Wraps the application's container for the data layer, with the lifetime its types default to.
    /// </summary>
    public class IoCContainer
    {
        private readonly IUnityContainer _Container;

        public IoCContainer(DependencyInjectionLifetimeType defaultLifetime, IUnityContainer container)
        {
            DefaultLifetime = defaultLifetime;
            _Container = container ?? throw new ArgumentNullException(nameof(container));
        }

        public DependencyInjectionLifetimeType DefaultLifetime { get; }
    }
}
