/*
 * Attendance to record for the employee in EmpId, with its MAC id.
 */
namespace IxtelinEntities.Entities.Request
{
    public class AttendanceRequest : BaseRequest
    {
        public string MACID { get; set; }
    }
}
