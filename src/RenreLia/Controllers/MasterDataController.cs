/*
 * Serves read-only lookup lists under the master route prefix, one action per list, and each
 * action calls the matching IMasterDataServices method. The action names start with Get and carry
 * no verb attribute, so Web API binds them to HTTP GET. A non-empty result goes back as data in a
 * BaseResponse with code 200 and a list-specific message, while an empty one gives 404 Not Found.
 * Exceptions are rethrown unchanged to the Web API pipeline rather than mapped to a status here,
 * and that includes the ArgumentNullException Any() raises when the service returns null.
 */
using IxtelinEntities.Entities.Response;
using IxtelinServices.IServices;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Http;

namespace RenreLia.Controllers
{
    [RoutePrefix("master")]
    public class MasterDataController : ApiController
    {
        /// <summary>
        /// Injected through the constructor and read by all eight actions.
        /// </summary>
        private IMasterDataServices service;
        public MasterDataController(IMasterDataServices _service)
        {
            service = _service;
        }

        [Route("billingStatus")]
        public IHttpActionResult GetAllBillingStatus()
        {
            try
            {
                var response = service.GetAllBillingStatus();
                // Any() only checks for at least one element. If the service returns a deferred
                // sequence, that sequence is evaluated here and again when data is serialised.
                if (response.Any())
                {
                    BaseResponse baseResponse = new BaseResponse() { code = (long)System.Net.HttpStatusCode.OK, message = "Billing Status List", data = response };
                    return Ok(baseResponse);
                }
                // NotFound carries no BaseResponse body, so clients have to check the HTTP status
                // here rather than the code field.
                return NotFound();
            }
            catch (Exception)
            {
                // The exception is rethrown as it is, so unlike in LeaveController the resulting
                // status comes from Web API's own exception handling.
                throw;
            }
        }

        [Route("department")]
        public IHttpActionResult GetAllMasterDepartment()
        {
            try
            {
                var response = service.GetAllMasterDepartment();
                if (response.Any())
                {
                    BaseResponse baseResponse = new BaseResponse() { code = (long)System.Net.HttpStatusCode.OK, message = "Department List", data = response };
                    return Ok(baseResponse);
                }
                // An empty department list is reported as 404, in the same way as a missing
                // resource.
                return NotFound();
            }
            catch (Exception)
            {
                throw;
            }
        }

        [Route("designation")]
        public IHttpActionResult GetAllMasterDesignation()
        {
            try
            {
                var response = service.GetAllMasterDesignation();
                if (response.Any())
                {
                    BaseResponse baseResponse = new BaseResponse() { code = (long)System.Net.HttpStatusCode.OK, message = "Designation List", data = response };
                    return Ok(baseResponse);
                }
                return NotFound();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Clients call the route spelling employmentStatus, not the method name, and the same
        /// holds for employmentType below.
        /// </summary>
        [Route("employmentStatus")]
        public IHttpActionResult GetAllMasterEmployementStatus()
        {
            try
            {
                var response = service.GetAllMasterEmployementStatus();
                if (response.Any())
                {
                    BaseResponse baseResponse = new BaseResponse() { code = (long)System.Net.HttpStatusCode.OK, message = "Employment Status List", data = response };
                    return Ok(baseResponse);
                }
                return NotFound();
            }
            catch (Exception)
            {
                throw;
            }
        }

        [Route("employmentType")]
        public IHttpActionResult GetAllMasterEmployementType()
        {
            try
            {
                var response = service.GetAllMasterEmployementType();
                if (response.Any())
                {
                    BaseResponse baseResponse = new BaseResponse() { code = (long)System.Net.HttpStatusCode.OK, message = "EmployementType List", data = response };
                    return Ok(baseResponse);
                }
                return NotFound();
            }
            catch (Exception)
            {
                throw;
            }
        }

        [Route("experience")]
        public IHttpActionResult GetAllMasterExperience()
        {
            try
            {
                // Experience entries follow the same rule, so an empty list gives a 404 rather
                // than an empty 200.
                var response = service.GetAllMasterExperience();
                if (response.Any())
                {
                    BaseResponse baseResponse = new BaseResponse() { code = (long)System.Net.HttpStatusCode.OK, message = "Experience List", data = response };
                    return Ok(baseResponse);
                }
                return NotFound();
            }
            catch (Exception)
            {
                throw;
            }
        }

        [Route("skills")]
        public IHttpActionResult GetAllMasterSkills()
        {
            try
            {
                var response = service.GetAllMasterSkills();
                if (response.Any())
                {
                    BaseResponse baseResponse = new BaseResponse() { code = (long)System.Net.HttpStatusCode.OK, message = "Skills List", data = response };
                    return Ok(baseResponse);
                }
                return NotFound();
            }
            catch (Exception)
            {
                throw;
            }
        }

        [Route("userRoles")]
        public IHttpActionResult GetAllMasterUserRole()
        {

            try
            {
                // userRoles is the last lookup, and like the others it passes whatever element
                // type the service yields, unchanged, inside data.
                var response = service.GetAllMasterUserRole();
                if (response.Any())
                {
                    BaseResponse baseResponse = new BaseResponse() { code = (long)System.Net.HttpStatusCode.OK, message = "User Roles List", data = response };
                    return Ok(baseResponse);
                }
                return NotFound();
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
