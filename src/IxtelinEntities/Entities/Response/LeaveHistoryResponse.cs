/*
 * Wraps one page of leaves, latest start date first.
 */
using System.Collections.Generic;

namespace IxtelinEntities.Entities.Response
{
    public class LeaveHistoryResponse
    {
        public List<Leave> leaveList { get; set; }
    }
}
