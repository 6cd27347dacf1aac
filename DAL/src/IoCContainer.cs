using System;
using Unity;
using Unity.Lifetime;

namespace DAL
{
    public enum DependencyInjectionLifetimeType
    {
        Transient,
        PerResolve,
        Singleton
    }

    /// <summary>
    /// Wraps the application's container for the data layer; types it registers get the default
    /// lifetime given here.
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

        public T Resolve<T>()
        {
            if (!_Container.IsRegistered<T>() && !typeof(T).IsAbstract)
                _Container.RegisterType<T>(CreateLifetimeManager());
            return _Container.Resolve<T>();
        }

        private ITypeLifetimeManager CreateLifetimeManager()
        {
            switch (DefaultLifetime)
            {
                case DependencyInjectionLifetimeType.Singleton:
                    return new ContainerControlledLifetimeManager();
                case DependencyInjectionLifetimeType.PerResolve:
                    return new PerResolveLifetimeManager();
                default:
                    return new TransientLifetimeManager();
            }
        }
    }
}
