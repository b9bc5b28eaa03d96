// Stand-in for the Unity.WebAPI package, which no registry here serves: Web API's dependency
// resolver over a Unity container. A type the container cannot build resolves to null, so that
// Web API falls back to its own default services.
using System;
using System.Collections.Generic;
using System.Web.Http.Dependencies;

namespace Unity.WebApi
{
    public class UnityDependencyResolver : IDependencyResolver
    {
        private readonly IUnityContainer container;

        public UnityDependencyResolver(IUnityContainer container)
        {
            this.container = container;
        }

        public object GetService(Type serviceType)
        {
            try
            {
                return container.Resolve(serviceType);
            }
            catch (ResolutionFailedException)
            {
                return null;
            }
        }

        public IEnumerable<object> GetServices(Type serviceType)
        {
            return container.ResolveAll(serviceType);
        }

        public IDependencyScope BeginScope()
        {
            return new UnityDependencyResolver(container.CreateChildContainer());
        }

        public void Dispose()
        {
            container.Dispose();
        }
    }
}
