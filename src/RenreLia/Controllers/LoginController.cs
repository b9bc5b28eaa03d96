/*
 * Issues a login token. The BasicAuthentication filter runs before the action and sets the thread
 * principal. AuthenticateUser reads the user id from that principal through GetUserIdFromIdentity,
 * asks ILoginServices for a token and IHRISService for the employee record, and returns the record
 * in a BaseResponse with the token and its expiry in response headers.
 */
using IxtelinEntities.Entities;
using IxtelinEntities.Entities.Response;
using IxtelinServices.Common.Utils;
using IxtelinServices.IServices;
using RenreLia.CustomFilters;
using System;
using System.Configuration;
using System.Net;
using System.Net.Http;
using System.Web.Http;

namespace RenreLia.Controllers
{
    /// <summary>
    /// OverrideActionFilters keeps action filters registered globally, such as the one added in
    /// WebApiConfig, from running on this controller, so login is reachable before a token exists.
    /// </summary>
    [BasicAuthentication]
    [OverrideActionFilters]
    public class LoginController : ApiController
    {
        private ILoginServices service;
        private IHRISService hrisService;
        public LoginController(ILoginServices _service, IHRISService _hrisService)
        {
            service = _service;
            hrisService = _hrisService;

        }
        /// <summary>
        /// Gets the authentication details .
        /// </summary>
        /// <returns>details</returns>
        [Route("login")]
        [HttpPost]
        public HttpResponseMessage AuthenticateUser()
        {
            try
            {
                // Resolves to 0 when no authenticated basic identity is present, and 0 is still
                // passed on to both services.
                int userId = GetUserIdFromIdentity();

                Login loginDetails = service.GenerateToken(userId);
                HRISResponse employeeDetails = hrisService.GetById(userId);
                // Both the token and the employee record must be present; if either is null, no OK
                // response is built.
                if (loginDetails != null && employeeDetails != null)
                {
                    BaseResponse response = new BaseResponse()
                    {   code = 200,
                        message = "Logged In Successfully",
                        data = employeeDetails
                    };
                    var resMsg = Request.CreateResponse<BaseResponse>(HttpStatusCode.OK, response);
                    resMsg.Headers.Add("Token", loginDetails.Token);
                    // The expiry is sent as the raw string stored in appSettings under the key
                    // named by the enum member.
                    resMsg.Headers.Add("TokenExpiry", ConfigurationManager.AppSettings[enumWebConfigAppSettings.TokenExpiryMins.ToString()]);
                    // Browsers under CORS hide custom response headers from script unless they are
                    // listed here, so without this the client could not read Token or TokenExpiry.
                    resMsg.Headers.Add("Access-Control-Expose-Headers", "Token,TokenExpiry");
                    return resMsg;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
       /// <summary>
       /// NonAction keeps this public method from being routed as an endpoint.
       /// </summary>
       [NonAction]
        public int GetUserIdFromIdentity()
        {
            try
            {
                if (System.Threading.Thread.CurrentPrincipal != null && System.Threading.Thread.CurrentPrincipal.Identity.IsAuthenticated)
                {
                    // The cast yields null for any other identity type, and then the method falls
                    // through to return 0.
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
