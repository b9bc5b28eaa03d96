/*
 * Names a leave by id; approve and reject use it too.
 */
namespace IxtelinEntities.Entities.Request
{
    public class CancelLeaveRequest : BaseRequest
    {
        public int LeaveId { get; set; }
    }
}
