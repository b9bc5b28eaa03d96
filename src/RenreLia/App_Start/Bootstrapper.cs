/*
 * Builds one Unity container and installs it as the dependency resolver for both MVC and Web API,
 * so controllers such as HRISController and LoginController get their service interfaces through
 * constructor injection. BuildUnityContainer creates the container and hands it to RegisterTypes.
 * RegisterTypes maps each service interface to its implementation and also registers the concrete
 * UnitOfWork and IxtelinDbContext types that those services can be built from. Only controllers
 * resolved after Initialise has run get these registrations.
 */
using System.Web.Http;
using System.Web.Mvc;
using IxtelinDataModel;
using IxtelinDataModel.Repository;
using IxtelinDataModel.UnitOfWork;
using IxtelinServices.IServices;
using IxtelinServices.Services;
using Unity;
using Unity.Mvc4;
using Unity.WebApi;

namespace RenreLia
{
    public static class Bootstrapper
    {
        public static IUnityContainer Initialise()
        {
            var container = BuildUnityContainer();
            // MVC and Web API keep separate resolver hooks, so MVC controllers would not see this
            // container without this line.
            DependencyResolver.SetResolver(new Unity.Mvc4.UnityDependencyResolver(container));
            // Web API controllers such as HRISController are resolved through this resolver;
            // without it their parameterised constructors could not be satisfied.
            GlobalConfiguration.Configuration.DependencyResolver = new Unity.WebApi.UnityDependencyResolver(container);
            return container;
        }
        private static IUnityContainer BuildUnityContainer()
        {

            var container = new UnityContainer();
            RegisterTypes(container);
            return container;
        }

        public static void RegisterTypes(IUnityContainer container)
        {
            // Each RegisterType returns the container, which allows the chaining; the
            // registrations name no lifetime manager, so Unity builds a new instance on every
            // resolve.
            container.RegisterType<IHRISService, HRISService>().RegisterType<UnitOfWork>().RegisterType<IxtelinDbContext>();
            container.RegisterType<ILeaveService, LeaveService>().RegisterType<UnitOfWork>().RegisterType<IxtelinDbContext>();
            container.RegisterType<ILoginServices, LoginServices>().RegisterType<UnitOfWork>().RegisterType<IxtelinDbContext>();
            container.RegisterType<IUserServices, UserServices>().RegisterType<UnitOfWork>().RegisterType<IxtelinDbContext>();
            container.RegisterType<IAttendanceService, AttendanceService>().RegisterType<UnitOfWork>().RegisterType<IxtelinDbContext>();
            container.RegisterType<ILoginServices, LoginServices>().RegisterType<UnitOfWork>().RegisterType<IxtelinDbContext>();
            container.RegisterType<IMasterDataServices, MasterDataServices>().RegisterType<UnitOfWork>().RegisterType<IxtelinDbContext>();
            container.RegisterType<IWifiRouterService, WifiRouterService>().RegisterType<UnitOfWork>().RegisterType<IxtelinDbContext>();

        }
    }
}
