/*
 * The leave workflow: holidays by year and the yearly balance. Then applying, and cancelling,
 * approving or rejecting by leave id. Then paged histories for one employee or for a manager's
 * team.
 */
using IxtelinEntities.Entities.Request;
using IxtelinEntities.Entities.Response;

namespace IxtelinServices.IServices
{
    public interface ILeaveService
    {
        HolidayResponse GetHolidays(HolidayRequest request);
        LeaveResponse GetLeaveDetails(BaseRequest request);
        void ApplyLeave(LeaveRequest request);
        void CancelLeave(CancelLeaveRequest request);
        void ApproveLeave(CancelLeaveRequest request);
        void RejectLeave(CancelLeaveRequest request);
        LeaveHistoryResponse GetLeaveHistory(Page request);
        LeaveHistoryResponse GetEmployeeLeaves(Page request);
    }
}
