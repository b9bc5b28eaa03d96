/*
 * Authorizes Web API requests from the Authorization header. The parameter is Base64-decoded as
 * UTF-8, split at colons into user name and password, and checked by IHRISService, which returns a
 * user id. A positive id puts a GenericPrincipal carrying that id on Thread.CurrentPrincipal,
 * where LogoutController.GetUserIdFromIdentity can read it. A missing header or a non-positive id
 * sets a 401 response, and setting that response stops the action from running.
 */
using IxtelinServices.IServices;
using System;
using System.Net;
using System.Net.Http;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;

namespace RenreLia.CustomFilters
{
    public class BasicAuthenticationAttribute : AuthorizationFilterAttribute
    {

        public override void OnAuthorization(HttpActionContext actionContext)
        {
            try
            {
                if (actionContext.Request.Headers.Authorization == null)
                {
                    actionContext.Response = actionContext.Request.CreateResponse(HttpStatusCode.Unauthorized);
                }
                else
                {
                    string authenticationToken = actionContext.Request.Headers.Authorization.Parameter;
                    string decodedAuthenticationToken = Encoding.UTF8.GetString(Convert.FromBase64String(authenticationToken));
                    // Only the first two pieces are used, so for "bob:a:b" the password becomes
                    // "a". A token with no colon makes index 1 throw, and the catch rethrows it.
                    string[] usernamePasswordArray = decodedAuthenticationToken.Split(':');
                    int userId = GetUserId(usernamePasswordArray[0], usernamePasswordArray[1], actionContext);
                    if (userId > 0)
                    {
                        var identity = new BasicAuthenticationIdentity(usernamePasswordArray[0], usernamePasswordArray[1]);
                        if (identity != null)
                        {
                            identity.UserId = userId;
                            // Roles are null, so the principal belongs to no role.
                            Thread.CurrentPrincipal = new GenericPrincipal(identity, null);
                        }
                        else
                        {
                            actionContext.Response = actionContext.Request.CreateResponse(HttpStatusCode.Unauthorized);
                        }
                    }
                    else
                    {
                        actionContext.Response = actionContext.Request.CreateResponse(HttpStatusCode.Unauthorized);
                    }
                }
                base.OnAuthorization(actionContext);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <param name="userName">username</param>
        /// <param name="password">password</param>
        /// <param name="actionContext">actionContext</param>
        /// <returns>userid</returns>
        public int GetUserId(string userName, string password, HttpActionContext actionContext)
        {
            // The service comes from the same dependency resolver as the controllers. If none is
            // registered the method returns 0, which the caller treats as a failed login.
            var service = actionContext.ControllerContext.Configuration.DependencyResolver.GetService(typeof(IHRISService)) as IHRISService;
            if (service != null)
            {
                return service.Authenticate(userName, password);
            }
            return 0;
        }
    }


}
