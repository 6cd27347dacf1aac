using AutoMapper;

namespace synoNor.Servicie
{
    /// <summary>
    /// Base of the services: holds the application's mapper.
    /// </summary>
    public abstract partial class ServiceBase
    {
        protected IMapper Mapper { get; private set; }

        protected ServiceBase(IMapper mapper)
        {
            Mapper = mapper;
        }
    }
}
