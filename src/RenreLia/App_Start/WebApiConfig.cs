/*
 * Sets up Web API routing, JSON-only output, open CORS and a global authorization filter for every
 * controller.
 */
using System.Net.Http.Headers;
using System.Web.Http;
using System.Web.Http.Cors;

namespace RenreLia
{
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
            // Web API configuration and services

            // Web API routes
            config.MapHttpAttributeRoutes();
            // Convention routes are tried in the order they are registered, so a two-segment path
            // like api/x/y matches ControllerAndAction, with y as the action, before DefaultApi is
            // considered.
            config.Routes.MapHttpRoute("ControllerOnly", "api/{controller}");
            config.Routes.MapHttpRoute("ControllerAndAction", "api/{controller}/{action}");
            config.Routes.MapHttpRoute(
                name: "DefaultApi",
                routeTemplate: "api/{controller}/{id}",
                defaults: new { id = RouteParameter.Optional}
            );
            // With the XML formatter removed, responses are serialized as JSON even when a client
            // asks for XML.
            config.Formatters.Remove(config.Formatters.XmlFormatter);
            // The three wildcards allow any origin, any request header and any HTTP method.
            var cors = new EnableCorsAttribute("*", "*", "*");
            config.EnableCors(cors);
            // As a global filter this applies to every controller unless a controller opts out, as
            // LoginController does with OverrideActionFilters.
            config.Filters.Add(new ActionFilters.AuthorizationRequiredAttribute());
        }
    }
}
