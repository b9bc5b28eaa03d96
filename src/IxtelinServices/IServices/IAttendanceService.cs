/*
 * Contract for recording an attendance mark, reading an employee's marks, and listing the
 * registered Wi-Fi routers.
 */
using System.Collections.Generic;
using IxtelinEntities.Entities.Request;
using IxtelinEntities.Entities.Response;
using IxtelinEntities.Entities.Response.WifiRouter;

namespace IxtelinServices.IServices
{
    public interface IAttendanceService
    {
        void InsertAttendance(AttendanceRequest request);
        AttendanceResponse GetAttendance(BaseRequest request);
        IEnumerable<WifiRouterResponse> GetRouterDetails();
    }
}
