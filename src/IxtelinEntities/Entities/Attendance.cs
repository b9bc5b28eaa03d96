/*
 * An attendance mark: the employee, the MAC id sent with it, and the server time it was recorded.
 */
using System;

namespace IxtelinEntities.Entities
{
    public class Attendance
    {
        public int AttendanceId { get; set; }
        public int EmpId { get; set; }
        public string MACID { get; set; }
        public DateTime RecordedOn { get; set; }
    }
}
