/*
 * Builds a Unity container, lets Bootstrapper register the type mappings, and installs it as Web
 * API's dependency resolver for controllers and filters.
 */
using IxtelinDataModel.UnitOfWork;
using IxtelinServices.IServices;
using IxtelinServices.Services;
using Unity;
using System.Web.Http;
using Unity.WebApi;

namespace RenreLia
{
    public static class UnityConfig
    {
        public static void RegisterComponents()
        {
            var container = new UnityContainer();
            Bootstrapper.RegisterTypes(container);

            GlobalConfiguration.Configuration.DependencyResolver = new UnityDependencyResolver(container);
        }
    }
}
