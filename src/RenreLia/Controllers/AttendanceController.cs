/*
 * Exposes three attendance endpoints under the attendance prefix that pass their work to an
 * injected IAttendanceService and wrap results in a BaseResponse with code 200. Insert and list
 * use POST, and router details use GET. Every action turns any exception into an empty 500
 * response.
 */
using IxtelinEntities.Entities.Request;
using IxtelinEntities.Entities.Response;
using IxtelinServices.IServices;
using System;
using System.Web.Http;
using System.Web.Http.Description;

namespace RenreLia.Controllers
{
    [RoutePrefix("attendance")]
    public class AttendanceController : ApiController
    {
        private  IAttendanceService service;
        /// <summary>
        /// The service is supplied through the Web API dependency resolver that UnityConfig
        /// installs.
        /// </summary>
        public AttendanceController(IAttendanceService _service)
        {
            service = _service;
        }

        [ResponseType(typeof(BaseResponse))]
        [Route("Insert")]
        [HttpPost]
        public IHttpActionResult InsertAttendance(AttendanceRequest request)
        {
            try
            {
                // An absent body arrives as null and yields 400 without calling the service.
                if (request != null)
                {
                    service.InsertAttendance(request);

                    BaseResponse response = new BaseResponse()
                    {
                        code = 200,
                        message = "Attendance tracked successfully"
                    };
                    return Ok(response);
                }
                else
                {
                    return BadRequest();
                }
            }
            catch (Exception)
            {
                // The exception is discarded, so the client gets a 500 with no detail.
                return InternalServerError();
            }
        }

        [ResponseType(typeof(BaseResponse))]
        [Route("list")]
        [HttpPost]
        public IHttpActionResult GetAttendance(BaseRequest request)
        {
            try
            {

                // The request goes to the service as received, null included, and the result is
                // returned in the data field.
                AttendanceResponse response = service.GetAttendance(request); 
                BaseResponse baseResponse = new BaseResponse()
                {
                    code = 200,
                    message = "Attendance List",
                    data = response
                };
                return Ok(baseResponse);
            }
            catch (Exception)
            {
                return InternalServerError();
            }
        }
        /// <summary>
        /// These two overrides clear the authentication and authorization filters set at controller
        /// or global scope, so this action runs without them.
        /// </summary>
        [System.Web.Http.OverrideAuthentication]
        [System.Web.Http.OverrideAuthorization]
        [ResponseType(typeof(BaseResponse))]
        [Route("routers")]
        [HttpGet]
        public IHttpActionResult GetRouterDetails()
        {
            try
            {

                var response = service.GetRouterDetails();
                BaseResponse baseResponse = new BaseResponse()
                {
                    code = 200,
                    message = "Router Details",
                    data = response
                };
                return Ok(baseResponse);
            }
            catch (Exception)
            {
                return InternalServerError();
            }
        }
    }
}
