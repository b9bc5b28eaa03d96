/*
 * A new leave application; both FromDate and ToDate count as leave days.
 */
using System;

namespace IxtelinEntities.Entities.Request
{
    public class LeaveRequest : BaseRequest
    {
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public string LeaveType { get; set; }
        public string Reason { get; set; }
    }
}
