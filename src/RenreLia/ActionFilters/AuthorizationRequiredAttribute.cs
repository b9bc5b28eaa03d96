/*
 * Web API action filter that rejects a request with 401 Unauthorized unless it carries both a
 * Token and an Empid header and the ILoginServices taken from the controller's dependency resolver
 * accepts the pair. Setting actionContext.Response before the action runs is what stops that
 * action, and the base call runs last in every branch.
 */
using IxtelinServices.IServices;
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http.Filters;

namespace RenreLia.ActionFilters
{
    public class AuthorizationRequiredAttribute : ActionFilterAttribute
    {
        public const string Token = "Token";
        public const string EmpId = "Empid";
        public override void OnActionExecuting(System.Web.Http.Controllers.HttpActionContext actionContext)
        {
            // The service is resolved per request from the configuration's resolver, and the
            // as-cast gives null when the resolver returns nothing or an object of another type.
            var Service = actionContext.ControllerContext.Configuration.DependencyResolver.GetService(typeof(ILoginServices)) as ILoginServices;
            if (actionContext.Request.Headers.Contains(Token) && actionContext.Request.Headers.Contains(EmpId))
            {
                string token = actionContext.Request.Headers.GetValues(Token).FirstOrDefault();
                // Only the first value of each header is read; a non-numeric Empid makes
                // Convert.ToInt16 throw, and a number above 32767 overflows.
                short empid = Convert.ToInt16(actionContext.Request.Headers.GetValues(EmpId).FirstOrDefault());
                //Get token validation using services
                if (Service != null && !Service.ValidateToken(token, empid))
                {
                    HttpResponseMessage response = new HttpResponseMessage(HttpStatusCode.Unauthorized) { ReasonPhrase = "Invalid Request" };
                    actionContext.Response = response;
                }
            }
            // if Token or Empid header is missing then return UnAuthorized request
            else
            {
                actionContext.Response = new HttpResponseMessage(HttpStatusCode.Unauthorized);
            }
            base.OnActionExecuting(actionContext);
        }
    }
}
