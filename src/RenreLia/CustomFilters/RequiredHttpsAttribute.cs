/*
 * Redirects plain-HTTP Web API requests with 302 Found to the same URL on HTTPS at port 100,
 * keeping path and query through UriBuilder. HTTPS requests pass on to the base authorization
 * behavior.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;

namespace RenreLia.CustomFilters
{
    public class RequiredHttpsAttribute : AuthorizationFilterAttribute
    {

        public override void OnAuthorization(HttpActionContext actionContext)
        {
            try
            {
                if (actionContext.Request.RequestUri.Scheme == Uri.UriSchemeHttp)
                {
                    // Setting Response here stops the action from running. Location is filled in
                    // after the builder rewrites the scheme and port.
                    actionContext.Response = actionContext.Request.CreateResponse(HttpStatusCode.Found);

                    var uriBuilder = new UriBuilder(actionContext.Request.RequestUri);
                    uriBuilder.Scheme = Uri.UriSchemeHttps;
                    uriBuilder.Port = 100;

                    actionContext.Response.Headers.Location = uriBuilder.Uri;
                }
                else
                {
                    base.OnAuthorization(actionContext);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }

}
