/*
 * Records and reads attendance marks through the shared UnitOfWork, and passes router listing
 * through to IWifiRouterService. InsertAttendance stamps each mark with the server's local time
 * and saves at once. GetAttendance returns all of an employee's marks, unpaged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IxtelinDataModel.UnitOfWork;
using IxtelinEntities.Entities;
using IxtelinEntities.Entities.Request;
using IxtelinEntities.Entities.Response;
using IxtelinEntities.Entities.Response.WifiRouter;
using IxtelinServices.IServices;

namespace IxtelinServices.Services
{
    public class AttendanceService : IAttendanceService
    {
        private readonly UnitOfWork unitOfWork;
        private readonly IWifiRouterService wifiRouterService;

        public AttendanceService(UnitOfWork unitOfWork, IWifiRouterService wifiRouterService)
        {
            this.unitOfWork = unitOfWork;
            this.wifiRouterService = wifiRouterService;
        }

        public void InsertAttendance(AttendanceRequest request)
        {
            // The time comes from the server clock; the request carries only the employee and the
            // MAC id.
            unitOfWork.Repository<Attendance>().Insert(new Attendance { EmpId = request.EmpId, MACID = request.MACID, RecordedOn = DateTime.Now });
            unitOfWork.Save();
        }

        public AttendanceResponse GetAttendance(BaseRequest request)
        {
            // Newest first; AttendanceId breaks ties between marks recorded at the same instant.
            return new AttendanceResponse
            {
                attendanceList = unitOfWork.Repository<Attendance>().GetMany(a => a.EmpId == request.EmpId)
                    .OrderByDescending(a => a.RecordedOn).ThenByDescending(a => a.AttendanceId).ToList()
            };
        }

        public IEnumerable<WifiRouterResponse> GetRouterDetails()
        {
            return wifiRouterService.GetAll();
        }
    }
}
