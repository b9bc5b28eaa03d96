/*
 * The yearly allowance, the days counted this year, and allowance minus days; it can go below
 * zero.
 */
namespace IxtelinEntities.Entities.Response
{
    public class LeaveResponse
    {
        public int totalLeaves { get; set; }
        public int leavesTaken { get; set; }
        public int leavesLeft { get; set; }
    }
}
