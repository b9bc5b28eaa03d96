/*
 * Exposes leave operations under the leaves route prefix as POST endpoints, each of which makes
 * one ILeaveService call and wraps the outcome in a BaseResponse with code 200. Query endpoints
 * put the service result in data, while apply, cancel, approve and reject return only a message.
 * Every action catches any exception and answers with a bare 500 that has no body. The service
 * arrives through the constructor, so it has to be registered with the dependency resolver.
 */
using IxtelinEntities.Entities.Request;
using IxtelinEntities.Entities.Response;
using IxtelinServices.IServices;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Http;
using System.Web.Http.Description;

namespace RenreLia.Controllers
{
    [RoutePrefix("leaves")]
    public class LeaveController : ApiController
    {
        /// <summary>
        /// This field is set once by the constructor and read by every action.
        /// </summary>
        private ILeaveService service;
        public LeaveController(ILeaveService _service)
        {
            service = _service;
        }

        [ResponseType(typeof(BaseResponse))]
        [Route("holidayList")]
        [HttpPost]
        public IHttpActionResult GetHolidays(HolidayRequest request)
        {
            // The try covers both the service call and the building of the response, so a failure
            // in either one becomes the 500 below.
            try
            {
                HolidayResponse holidayList = service.GetHolidays(request);
                BaseResponse baseResponse = new BaseResponse() { code = (long)System.Net.HttpStatusCode.OK, message = "Holiday List", data = holidayList };
                return Ok(baseResponse);
            }
            catch (Exception)
            {
                return InternalServerError();
            }
        }

        [ResponseType(typeof(BaseResponse))]
        [Route("leaveDetails")]
        [HttpPost]
        public IHttpActionResult GetLeaveDetails(BaseRequest request)
        {
            try
            {
                // The request is passed through as received, and the service decides what the
                // BaseRequest identifies.
                LeaveResponse leaves = service.GetLeaveDetails(request);
                BaseResponse baseResponse = new BaseResponse() { code = (long)System.Net.HttpStatusCode.OK, message = "Leaves Details", data = leaves };
                return Ok(baseResponse);
            }
            catch (Exception)
            {
                return InternalServerError();
            }
        }

        [ResponseType(typeof(BaseResponse))]
        [Route("applyLeave")]
        [HttpPost]
        public IHttpActionResult ApplyLeave(LeaveRequest request)
        {
            try
            {
                // Success is signalled only by the absence of an exception, because the service
                // call's outcome is not inspected.
                service.ApplyLeave(request);
                BaseResponse baseResponse = new BaseResponse() { code = (long)System.Net.HttpStatusCode.OK, message = "Leave applied successfully." };
                return Ok(baseResponse);
            }
            catch (Exception)
            {
                return InternalServerError();
            }
        }

        [ResponseType(typeof(BaseResponse))]
        [Route("cancelLeave")]
        [HttpPost]
        public IHttpActionResult CancelLeave(CancelLeaveRequest request)
        {
            try
            {
                // CancelLeaveRequest is also the body type for approveLeave and rejectLeave below,
                // so these three routes share one request shape.
                service.CancelLeave(request);
                BaseResponse baseResponse = new BaseResponse() { code = (long)System.Net.HttpStatusCode.OK, message = "Leave cancelled successfully." };
                return Ok(baseResponse);
            }
            catch (Exception)
            {
                return InternalServerError();
            }
        }

        [ResponseType(typeof(BaseResponse))]
        [Route("leaveHistory")]
        [HttpPost]
        public IHttpActionResult GetLeaveHistory(Page request)
        {
            try
            {
                // Both leaveHistory and EmployeeLeaves take a Page and yield a
                // LeaveHistoryResponse; they differ only in which service method runs and in the
                // message text.
                LeaveHistoryResponse leaveHistory = service.GetLeaveHistory(request);
                BaseResponse baseResponse = new BaseResponse() { code = (long)System.Net.HttpStatusCode.OK, message = "Leaves History", data = leaveHistory };
                return Ok(baseResponse);
            }
            catch (Exception)
            {
                return InternalServerError();
            }
        }

        [ResponseType(typeof(BaseResponse))]
        [Route("EmployeeLeaves")]
        [HttpPost]
        public IHttpActionResult GetEmployeeLeaves(Page request)
        {
            try
            {
                LeaveHistoryResponse leaveHistory = service.GetEmployeeLeaves(request);
                // The message marks this as the manager's view of employees' leaves, and the data
                // has the same shape as leaveHistory.
                BaseResponse baseResponse = new BaseResponse() { code = (long)System.Net.HttpStatusCode.OK, message = "Employee Leave details - Manager View", data = leaveHistory };
                return Ok(baseResponse);
            }
            catch (Exception)
            {
                return InternalServerError();
            }
        }


        [ResponseType(typeof(BaseResponse))]
        [Route("approveLeave")]
        [HttpPost]
        public IHttpActionResult ApproveLeave(CancelLeaveRequest request)
        {
            try
            {
                // As with applying and cancelling, any exception the service throws ends in a 500
                // rather than a 4xx status.
                service.ApproveLeave(request);
                BaseResponse baseResponse = new BaseResponse() { code = (long)System.Net.HttpStatusCode.OK, message = "Leave approved successfully." };
                return Ok(baseResponse);
            }
            catch (Exception)
            {
                return InternalServerError();
            }
        }

        [ResponseType(typeof(BaseResponse))]
        [Route("rejectLeave")]
        [HttpPost]
        public IHttpActionResult RejectLeave(CancelLeaveRequest request)
        {
            try
            {
                // Rejection mirrors approval, with the same request type, no data in the response,
                // and a 500 on any exception.
                service.RejectLeave(request);
                BaseResponse baseResponse = new BaseResponse() { code = (long)System.Net.HttpStatusCode.OK, message = "Leave rejected successfully." };
                return Ok(baseResponse);
            }
            catch (Exception)
            {
                return InternalServerError();
            }
        }
    }
}
