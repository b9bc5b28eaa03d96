/*
 * A leave over an inclusive date range. LeaveService keeps Status as one of Applied, Cancelled,
 * Approved or Rejected.
 */
using System;

namespace IxtelinEntities.Entities
{
    public class Leave
    {
        public int LeaveId { get; set; }
        public int EmpId { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public string LeaveType { get; set; }
        public string Reason { get; set; }
        public string Status { get; set; }
    }
}
