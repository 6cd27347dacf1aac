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
    /// The wrapper UnityContainerConfiguration builds for DataProviderFactory; it keeps nothing.
    /// </summary>
    public class IoCContainer
    {
        public IoCContainer(DependencyInjectionLifetimeType defaultLifetime, IUnityContainer container)
        {
        }
    }
}
