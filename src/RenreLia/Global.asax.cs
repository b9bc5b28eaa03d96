/*
 * Application startup: registers Web API routes, MVC filters, the Bootstrapper and Swagger, then
 * makes sure the database exists.
 */
using System.Web.Http;
using System.Web.Mvc;
using IxtelinDataModel;

namespace RenreLia
{
    public class WebApiApplication : System.Web.HttpApplication
    {
        protected void Application_Start()
        {
            GlobalConfiguration.Configure(WebApiConfig.Register);
            FilterConfig.RegisterGlobalFilters(GlobalFilters.Filters);
            Bootstrapper.Initialise();
            SwaggerConfig.Register();
            // A database that already has tables is left as it is, even when the entity model
            // differs from it.
            using (var context = new IxtelinDbContext())
            {
                // creates the database and its tables when they are missing
                context.Database.EnsureCreated();
            }
        }
    }
}
