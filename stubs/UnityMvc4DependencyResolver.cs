// Stand-in for the Unity.Mvc4 package, which no registry here serves: MVC's dependency resolver
// over a Unity container, resolving as the Web API one does.
namespace Unity.Mvc4
{
    public class UnityDependencyResolver : WebApi.UnityDependencyResolver, System.Web.Mvc.IDependencyResolver
    {
        public UnityDependencyResolver(IUnityContainer container) : base(container)
        {
        }
    }
}
