/*
 * Wraps an employee's attendance marks, newest first.
 */
using System.Collections.Generic;

namespace IxtelinEntities.Entities.Response
{
    public class AttendanceResponse
    {
        public List<Attendance> attendanceList { get; set; }
    }
}
