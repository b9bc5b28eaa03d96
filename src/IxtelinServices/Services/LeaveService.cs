/*
 * The leave and holiday service, working over the shared UnitOfWork. Leave statuses are plain
 * strings held in the constants below. ApplyLeave stores Applied, and SetStatus writes Cancelled,
 * Approved or Rejected. GetLeaveDetails counts the days of Applied and Approved leaves against the
 * employee's LeaveAllowance. Both history queries share NewestFirst for ordering and paging.
 */
using System;
using System.Linq;
using IxtelinDataModel.UnitOfWork;
using IxtelinEntities.Entities;
using IxtelinEntities.Entities.Request;
using IxtelinEntities.Entities.Response;
using IxtelinServices.Common.Utils;
using IxtelinServices.IServices;

namespace IxtelinServices.Services
{
    public class LeaveService : ILeaveService
    {
        /// <summary>
        /// These exact strings are stored in Leave.Status and compared by GetLeaveDetails. Changing
        /// one changes which stored rows count toward the balance.
        /// </summary>
        private const string Applied = "Applied";
        private const string Cancelled = "Cancelled";
        private const string Approved = "Approved";
        private const string Rejected = "Rejected";

        private readonly UnitOfWork unitOfWork;

        public LeaveService(UnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public HolidayResponse GetHolidays(HolidayRequest request)
        {
            // Holidays whose date falls in the requested year, earliest first.
            return new HolidayResponse { holidayList = unitOfWork.Repository<Holiday>().GetMany(h => h.Date.Year == request.Year).OrderBy(h => h.Date).ToList() };
        }

        /// <returns>the yearly allowance, the days of this year's applied and approved leaves (from-to inclusive) and the days left</returns>
        public LeaveResponse GetLeaveDetails(BaseRequest request)
        {
            Employee employee = unitOfWork.Repository<Employee>().GetByID(request.EmpId);
            // The year comes from the server clock, so only leaves starting in the current
            // calendar year count. A leave from 30 December to 2 January counts all four days that
            // year.
            int year = DateTime.Now.Year;
            // ToList loads the matching leaves so the day count runs in memory. Each leave counts
            // its whole days plus one, after .Date drops the time parts: 10 to 12 March gives 2 +
            // 1 = 3. Weekends and holidays inside a range are counted too.
            int taken = unitOfWork.Repository<Leave>()
                .GetMany(l => l.EmpId == request.EmpId && l.FromDate.Year == year && (l.Status == Applied || l.Status == Approved))
                .ToList().Sum(l => (l.ToDate.Date - l.FromDate.Date).Days + 1);
            // leavesLeft is not clamped: an allowance of 20 with 23 days taken gives -3.
            return new LeaveResponse { totalLeaves = employee.LeaveAllowance, leavesTaken = taken, leavesLeft = employee.LeaveAllowance - taken };
        }

        public void ApplyLeave(LeaveRequest request)
        {
            // A new leave starts as Applied, so it counts toward the balance at once.
            unitOfWork.Repository<Leave>().Insert(new Leave { EmpId = request.EmpId, FromDate = request.FromDate, ToDate = request.ToDate, LeaveType = request.LeaveType, Reason = request.Reason, Status = Applied });
            unitOfWork.Save();
        }

        public void CancelLeave(CancelLeaveRequest request)
        {
            SetStatus(request, Cancelled);
        }

        public void ApproveLeave(CancelLeaveRequest request)
        {
            SetStatus(request, Approved);
        }

        public void RejectLeave(CancelLeaveRequest request)
        {
            SetStatus(request, Rejected);
        }

        /// <summary>
        /// Sets the status of the named leave; an unknown leave id throws.
        /// </summary>
        private void SetStatus(CancelLeaveRequest request, string status)
        {
            unitOfWork.Repository<Leave>().GetByID(request.LeaveId).Status = status;
            unitOfWork.Save();
        }

        public LeaveHistoryResponse GetLeaveHistory(Page request)
        {
            // The request's EmpId is the employee whose own leaves are listed.
            return NewestFirst(unitOfWork.Repository<Leave>().GetMany(l => l.EmpId == request.EmpId), request);
        }

        /// <returns>the leaves of the employees who report to the manager whose EmpId the request holds</returns>
        public LeaveHistoryResponse GetEmployeeLeaves(Page request)
        {
            // Kept as an IQueryable, so team.Contains becomes a subquery, and both run as one
            // database query when NewestFirst loads the page.
            IQueryable<int> team = unitOfWork.Repository<Employee>().GetMany(e => e.ManagerId == request.EmpId).Select(e => e.EmpId);
            return NewestFirst(unitOfWork.Repository<Leave>().GetMany(l => team.Contains(l.EmpId)), request);
        }

        private static LeaveHistoryResponse NewestFirst(IQueryable<Leave> leaves, Page request)
        {
            // Latest start date first, with LeaveId breaking ties so pages stay stable; then the
            // query is cut to the requested page and loaded.
            return new LeaveHistoryResponse { leaveList = leaves.OrderByDescending(l => l.FromDate).ThenByDescending(l => l.LeaveId).ToPage(request).ToList() };
        }
    }
}
