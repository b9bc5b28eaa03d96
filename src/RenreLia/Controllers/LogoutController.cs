/*
 * Ends a session for the employee named in the empid header by calling DeleteByUserId with that
 * id, answering 200 when it returns true and 404 otherwise. A helper hidden from routing reads the
 * user id that BasicAuthenticationAttribute stores on the current principal.
 */
using IxtelinEntities.Entities.Response;
using IxtelinServices.IServices;
using System;
using System.Linq;
using System.Net.Http;
using System.Web.Http;

namespace RenreLia.Controllers
{
    public class LogoutController : ApiController
    {
        private ILoginServices service;
        public LogoutController(ILoginServices _service)
        {
            service = _service;
        }

        /// <summary>
        /// With no verb attribute, Web API's naming convention binds this Get method to HTTP GET.
        /// </summary>
        [Route("logout")]
        public IHttpActionResult Get() 
        {
            try
            {
                // A missing header gives 0. A non-numeric value, or one outside the Int16 range
                // such as 40000, throws, and the catch rethrows it.
                var empid = Request.Headers.Contains("empid") ? Convert.ToInt16(Request.Headers.GetValues("empid").FirstOrDefault()) : 0;

                if (service.DeleteByUserId(empid))
                {
                    BaseResponse response = new BaseResponse()
                    {
                        code = 200,
                        message = "Logged out Successfully"
                    };
                    return Ok(response);
                }
                else
                {
                    return NotFound();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [NonAction]
        public int GetUserIdFromIdentity()
        {
            try
            {
                // An unauthenticated principal, or one whose identity is not a
                // BasicAuthenticationIdentity, yields 0.
                if (System.Threading.Thread.CurrentPrincipal != null && System.Threading.Thread.CurrentPrincipal.Identity.IsAuthenticated)
                {
                    var basicAuthenticationIdentity = System.Threading.Thread.CurrentPrincipal.Identity as CustomFilters.BasicAuthenticationIdentity;
                    if (basicAuthenticationIdentity != null)
                    {
                        return basicAuthenticationIdentity.UserId;
                    }
                }
                return 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
