using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using IxtelinEntities.Entities;
using Newtonsoft.Json.Linq;
using Xunit;

namespace RenreLia.Tests
{
    [Collection("api")]
    public class LeaveTests
    {
        private readonly ApiFixture api;

        public LeaveTests(ApiFixture api)
        {
            this.api = api;
        }

        private void Apply(int empId, DateTime from, DateTime to)
        {
            Assert.Equal(HttpStatusCode.OK, api.Send(HttpMethod.Post, "leaves/applyLeave", new { EmpId = empId, FromDate = from, ToDate = to, LeaveType = "Casual", Reason = "Family" }).StatusCode);
        }

        private JToken History(int empId)
        {
            return ApiFixture.Data(api.Send(HttpMethod.Post, "leaves/leaveHistory", new { EmpId = empId, PageNumber = 1, PageSize = 10 }))["leaveList"];
        }

        private JToken Details(int empId)
        {
            return ApiFixture.Data(api.Send(HttpMethod.Post, "leaves/leaveDetails", new { EmpId = empId }));
        }

        [Fact]
        public void HolidayListAnswersTheHolidaysOfTheYearByDate()
        {
            ApiFixture.Add(new Holiday { Date = new DateTime(2030, 8, 15), Name = "Independence Day" });
            ApiFixture.Add(new Holiday { Date = new DateTime(2031, 1, 1), Name = "New Year" });
            ApiFixture.Add(new Holiday { Date = new DateTime(2030, 1, 26), Name = "Republic Day" });

            JToken holidays = ApiFixture.Data(api.Send(HttpMethod.Post, "leaves/holidayList", new { Year = 2030 }))["holidayList"];

            Assert.Equal(new[] { "Republic Day", "Independence Day" }, holidays.Select(h => (string)h["Name"]));
        }

        [Fact]
        public void ApplyLeaveThenDetailsCountsTheDaysFromToInclusive()
        {
            int empId = ApiFixture.Add(new Employee { Name = "Leave Taker", LeaveAllowance = 20 }).EmpId;
            int year = DateTime.Now.Year;

            Apply(empId, new DateTime(year, 1, 10), new DateTime(year, 1, 12));
            Apply(empId, new DateTime(year, 2, 3), new DateTime(year, 2, 3));
            Apply(empId, new DateTime(year - 1, 3, 1), new DateTime(year - 1, 3, 5));

            JToken details = Details(empId);
            Assert.Equal(new[] { 20, 4, 16 }, new[] { (int)details["totalLeaves"], (int)details["leavesTaken"], (int)details["leavesLeft"] });
            Assert.Equal("Applied", (string)History(empId)[0]["Status"]);
        }

        [Fact]
        public void CancelApproveAndRejectSetTheStatusAndOnlyAppliedAndApprovedLeavesCount()
        {
            int empId = ApiFixture.Add(new Employee { Name = "Status Changer", LeaveAllowance = 10 }).EmpId;
            int year = DateTime.Now.Year;
            Apply(empId, new DateTime(year, 3, 1), new DateTime(year, 3, 1));
            Apply(empId, new DateTime(year, 3, 2), new DateTime(year, 3, 3));
            Apply(empId, new DateTime(year, 3, 4), new DateTime(year, 3, 6));
            int[] ids = History(empId).Select(l => (int)l["LeaveId"]).ToArray();

            api.Send(HttpMethod.Post, "leaves/cancelLeave", new { LeaveId = ids[0] });
            api.Send(HttpMethod.Post, "leaves/approveLeave", new { LeaveId = ids[1] });
            api.Send(HttpMethod.Post, "leaves/rejectLeave", new { LeaveId = ids[2] });

            Assert.Equal(new[] { "Cancelled", "Approved", "Rejected" }, History(empId).Select(l => (string)l["Status"]));
            Assert.Equal(2, (int)Details(empId)["leavesTaken"]);
        }

        [Fact]
        public void HistoryIsNewestFirstByPageAndTheManagerSeesTheLeavesOfHisReports()
        {
            int manager = ApiFixture.Add(new Employee { Name = "Leave Manager" }).EmpId;
            int report = ApiFixture.Add(new Employee { Name = "Leave Report", ManagerId = manager }).EmpId;
            int other = ApiFixture.Add(new Employee { Name = "Other Team" }).EmpId;
            Apply(report, new DateTime(2030, 5, 1), new DateTime(2030, 5, 2));
            Apply(report, new DateTime(2030, 6, 1), new DateTime(2030, 6, 2));
            Apply(other, new DateTime(2030, 7, 1), new DateTime(2030, 7, 2));

            JToken secondPage = ApiFixture.Data(api.Send(HttpMethod.Post, "leaves/leaveHistory", new { EmpId = report, PageNumber = 2, PageSize = 1 }))["leaveList"];
            JToken team = ApiFixture.Data(api.Send(HttpMethod.Post, "leaves/EmployeeLeaves", new { EmpId = manager, PageNumber = 1, PageSize = 10 }))["leaveList"];

            Assert.Equal(new DateTime(2030, 5, 1), (DateTime)secondPage.Single()["FromDate"]);
            Assert.Equal(new[] { new DateTime(2030, 6, 1), new DateTime(2030, 5, 1) }, team.Select(l => (DateTime)l["FromDate"]));
        }

        [Fact]
        public void AnUnknownLeaveIdAnswers500()
        {
            Assert.Equal(HttpStatusCode.InternalServerError, api.Send(HttpMethod.Post, "leaves/approveLeave", new { LeaveId = 99999 }).StatusCode);
        }
    }
}
