/*
 * Manages Wi-Fi router records under the wifiRouter prefix by forwarding each request to
 * IWifiRouterService. Insert and the MAC-ID lookup take a WifiRouterRequest by POST, getAll
 * answers GET, and update takes a list by PUT. Results are wrapped in a BaseResponse with code
 * 200, empty lookups give 404, and exceptions are rethrown unchanged.
 */
using IxtelinEntities.Entities.Request.WifiRouter;
using IxtelinEntities.Entities.Response;
using IxtelinEntities.Entities.Response.WifiRouter;
using IxtelinServices.IServices;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Http;

namespace RenreLia.Controllers
{
    [RoutePrefix("wifiRouter")]
    public class WifiRouterController : ApiController
    {
        private IWifiRouterService service;
        public WifiRouterController(IWifiRouterService _service)
        {
            service = _service;
        }

        [Route("insert")]
        [HttpPost]
        public IHttpActionResult Insert(WifiRouterRequest request)
        {
            try
            {
                int result = service.Insert(request);
                // A result of 0 is treated as failure and answered with a 400 that has no body,
                // while any other value is echoed back as data.
                if (result == 0)
                    return BadRequest();
                BaseResponse baseResponse = new BaseResponse() { code = (long)System.Net.HttpStatusCode.OK, message = "Wifi Router Inserted successfully", data = result };
                return Ok(baseResponse);
            }
            catch (Exception) { throw; }
        }

        [Route("getAll")]
        public IHttpActionResult GetAll()
        {
            try
            {
                IEnumerable<WifiRouterResponse> routers = service.GetAll();
                if (routers.Any())
                {
                    BaseResponse baseResponse = new BaseResponse() { code = (long)System.Net.HttpStatusCode.OK, message = "Router List", data = routers };
                    return Ok(baseResponse);
                }
                return NotFound();
            }
            catch (Exception) { throw; }
        }

        [Route("getByMACID")]
        [HttpPost]
        public IHttpActionResult GetByMACID(WifiRouterRequest request)
        {
            try
            {
                // A missing body skips the service and falls through to a 404, the same answer as
                // a lookup that matches nothing.
                if (request != null)
                {
                    IEnumerable<WifiRouterResponse> routers = service.GetByMACID(request);
                    if (routers.Any())
                    {
                        BaseResponse baseResponse = new BaseResponse() { code = (long)System.Net.HttpStatusCode.OK, message = "Router Details", data = routers };
                        return Ok(baseResponse);
                    }
                }
                return NotFound();
            }
            catch (Exception) { throw; }
        }

        [Route("update")]
        [HttpPut]
        public void Put(List<WifiRouterRequest> request)
        {
            if (request != null)
            {
                service.UpdateByCondition(request);
            }
        }
    }
}
