/*
 * Exposes employee (HRIS) operations under the "HRIS" route prefix: paged listing, details by id,
 * create, edit, filter, filter options, search and listing by manager. Every action forwards to
 * the injected IHRISService and, except Post, wraps the result in a BaseResponse with code 200. An
 * empty or null result becomes 404, and any exception becomes a bodiless 500. Post instead returns
 * a raw int from the service, with 0 for a missing body or a failure.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using IxtelinEntities.Entities;
using IxtelinEntities.Entities.Request;
using IxtelinEntities.Entities.Response;
using IxtelinServices.IServices;
using RenreLia.CustomFilters;

namespace RenreLia.Controllers
{
    /// <summary>
    /// controller for HRIS routes
    /// </summary>
    [RoutePrefix("HRIS")]
    public class HRISController : ApiController
    {
        /// <summary>
        /// Supplied by the Unity container configured in Bootstrapper and used by every action.
        /// </summary>
        private IHRISService service;
        public HRISController(IHRISService _service)
        {
            service = _service;
        }

        /// <summary>
        /// The get method.
        /// </summary>
        /// <param name="request">page request.</param>
        /// <returns>List of Employee</returns>
        [Route("hrisList")]
        [HttpPost]
        public IHttpActionResult Get(Page request)
        {
            // The catch below swallows any exception from the service and returns a 500 with no
            // body, so the exception detail never reaches the client.
            try
            {
                HRISResponse responseEmployee = service.GetAll(request);
                // An empty employeeList gives 404 rather than 200 with an empty list; a null
                // response or a null list makes this line throw, which the catch turns into 500.
                if (responseEmployee.employeeList.Any())
                {
                    // BaseResponse is the envelope shared by these actions: code repeats the HTTP
                    // status, message is a fixed label and data carries the service result.
                    BaseResponse response = new BaseResponse()
                    {
                        code = 200,
                        message = "HRIS List",
                        data = responseEmployee
                    };
                    return Ok(response);
                }
                else
                {
                    return NotFound();
                }
            }
            catch (Exception)
            {
                return InternalServerError();
            }
        }

        /// <summary>
        /// Gets employee data.
        /// </summary>
        /// <param name="empId">employee id.</param>
        /// <returns>respone</returns>
        [Route("hrisDetails")]
        public IHttpActionResult Get(int empId)
        {
            try
            {
                // No verb attribute is present, so Web API infers GET from the "Get" name prefix;
                // empId is a simple type and is bound from the query string, as in
                // HRIS/hrisDetails?empId=5.
                HRISResponse responseEmployee = service.GetById(empId);
                if (responseEmployee != null)
                {
                    BaseResponse response = new BaseResponse()
                    {
                        code = 200,
                        message = "HRIS Details",
                        data = responseEmployee
                    };
                    return Ok(response);
                }
                else
                {
                    return NotFound();
                }
            }
            catch (Exception)
            {
                return InternalServerError();
            }
        }

        /// <summary>
        /// Post method to insert Employee data
        /// </summary>
        /// <param name="request">employee object</param>
        /// <returns>Response of insertion</returns>
        [Route("insertEmployee")]
        [HttpPost]
        public int Post([FromBody]RequestEmployee request)
        {
            try
            {
                // The return value is the plain int from the service with HTTP 200; a missing body
                // and a thrown exception both give 0, so callers cannot tell those two cases
                // apart.
                if (request != null)
                {
                    return service.Create(request);
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception)
            {
                return 0;
            }
        }


        /// <summary>
        /// The update method.
        /// </summary>
        /// <param name="request">employee editable data</param>
        /// <returns>response</returns>
        [Route("editProfile")]
        [HttpPut]
        public IHttpActionResult Put([FromBody] RequestEmployee request)
        {
            try
            {
                if (request != null)
                {
                    // The key passed to Update is the EmpId carried inside the body itself, so the
                    // request body has to include the id of the employee being edited.
                    var responseEmployee = service.Update(request.EmpId, request);
                    if (responseEmployee != null)
                    {
                        BaseResponse response = new BaseResponse()
                        {
                            code=200,
                            message= "Employee Record edited successfully",
                            data = responseEmployee
                        };
                        return Ok(response);
                    }
                    else
                    {
                        // A null result from Update is reported as 404.
                        return NotFound();
                    }
                }
                else
                {
                    return NotFound();
                }
            }
            catch (Exception)
            {
                return InternalServerError();
            }
        }


        /// <summary>
        /// The Filter method.
        /// </summary>
        /// <param name="request">employee filter data</param>
        /// <returns>response</returns>
        [Route("filter")]
        public IHttpActionResult FilterEmployee(RequestEmployee request)
        {
            try
            {
                // Neither a verb attribute nor a verb name prefix is present, so Web API accepts
                // this action only for POST, and RequestEmployee is read from the body.
                if (request != null)
                {
                    var responseFilter = service.Filter(request);
                    if (responseFilter != null)
                    {
                        BaseResponse response = new BaseResponse()
                        {
                            code = 200,
                            message = "HRIS List",
                            data = responseFilter
                        };
                        return Ok(response);
                    }
                    else
                    {
                        return NotFound();
                    }
                }
                else
                {
                    return NotFound();
                }
            }
            catch (Exception)
            {
                return InternalServerError();
            }
        }
        /// <summary>
        /// The Filter Option method.
        /// </summary>
        /// <param name="filterOptionName"></param>
        /// <returns></returns>
        [HttpGet]
        [Route("filterOptions")]
        public IHttpActionResult FilterOptions(string filterOptionName)
        {
            try
            {
                // filterOptionName comes from the query string and is passed to the service
                // unchanged; only a null result leads to 404.
                var responseFilterOptions = service.FilterOptions(filterOptionName);
                if (responseFilterOptions != null)
                {
                    BaseResponse response = new BaseResponse()
                    {
                        code = 200,
                        message = "HRIS List",
                        data = responseFilterOptions
                    };
                    return Ok(response);
                }
                else
                {
                    return NotFound();
                }
            }
            catch (Exception)
            {
                return InternalServerError();
            }
        }

        /// <summary>
        /// Get Search method
        /// </summary>
        /// <param name="searchTerm">Employee Name</param>
        /// <returns>List of Employee</returns>
        [Route("search")]
        [HttpGet]
        public IHttpActionResult Search(string searchTerm)
        {
            try
            {
                // searchTerm is taken from the query string, for example
                // HRIS/search?searchTerm=ann, and is passed to the service unchanged.
                HRISResponse responseEmployee = service.Search(searchTerm);
                // As in Get(Page), an empty result list gives 404, and a null list surfaces as 500
                // through the catch.
                if (responseEmployee.employeeList.Any())
                {

                    BaseResponse response = new BaseResponse()
                    {
                        code = 200,
                        message = "Search Result",
                        data = responseEmployee
                    };
                    return Ok(response);
                }
                else
                {
                    return NotFound();
                }
            }
            catch (Exception)
            {
                return InternalServerError();
            }
        }

        /// <summary>
        /// The get method.
        /// </summary>
        /// <param name="request">page request.</param>
        /// <returns>List of Employee</returns>
        [Route("hrisList/ManagerId")]
        [HttpPost]
        public IHttpActionResult GetByManagerId(Page request)
        {
            try
            {
                // A missing body gives 404 here, unlike Get(Page), which passes a null page
                // straight to the service.
                if (request != null)
                {

                    HRISResponse responseEmployee = service.GetByManagerId(request);
                    if (responseEmployee.employeeList.Any())
                    {
                        BaseResponse response = new BaseResponse()
                        {
                            code = 200,
                            message = "HRIS List",
                            data = responseEmployee
                        };
                        return Ok(response);
                    }
                    else
                    {
                        return NotFound();
                    }
                }
                else
                {
                    return NotFound();
                }

            }
            catch (Exception)
            {
                return InternalServerError();
            }
        }
    }
}
