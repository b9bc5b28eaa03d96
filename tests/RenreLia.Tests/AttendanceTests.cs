using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using IxtelinEntities.Entities;
using Xunit;

namespace RenreLia.Tests
{
    [Collection("api")]
    public class AttendanceTests
    {
        private readonly ApiFixture api;

        public AttendanceTests(ApiFixture api)
        {
            this.api = api;
        }

        private int InsertRouter(string name, string macId)
        {
            return (int)ApiFixture.Data(api.Send(HttpMethod.Post, "wifiRouter/insert", new { Name = name, MACID = macId }));
        }

        private IEnumerable<string> Names(HttpResponseMessage response)
        {
            return ApiFixture.Data(response).Select(r => (string)r["Name"]);
        }

        [Fact]
        public void InsertedRoutersAreListedByGetAllAndAttendanceRouters()
        {
            int id = InsertRouter("Lobby", "AA:BB:CC:00:00:01");

            Assert.True(id > 0);
            Assert.Contains("Lobby", Names(api.Send(HttpMethod.Get, "wifiRouter/getAll")));
            Assert.Contains("Lobby", Names(api.Send(HttpMethod.Get, "attendance/routers")));
        }

        [Fact]
        public void GetByMACIDAnswersTheRoutersWithThatMacIdOr404()
        {
            InsertRouter("Floor 2", "AA:BB:CC:00:00:02");

            Assert.Equal(new[] { "Floor 2" }, Names(api.Send(HttpMethod.Post, "wifiRouter/getByMACID", new { MACID = "AA:BB:CC:00:00:02" })));
            Assert.Equal(HttpStatusCode.NotFound, api.Send(HttpMethod.Post, "wifiRouter/getByMACID", new { MACID = "00:00:00:00:00:00" }).StatusCode);
        }

        [Fact]
        public void UpdateChangesTheNameAndMacIdOfTheRoutersNamedById()
        {
            int id = InsertRouter("Floor 3", "AA:BB:CC:00:00:03");

            api.Send(HttpMethod.Put, "wifiRouter/update", new[] { new { Id = id, Name = "Floor 3 East", MACID = "AA:BB:CC:00:00:33" } });

            Assert.Equal(new[] { "Floor 3 East" }, Names(api.Send(HttpMethod.Post, "wifiRouter/getByMACID", new { MACID = "AA:BB:CC:00:00:33" })));
        }

        [Fact]
        public void EmptyInsertsAnswer400()
        {
            Assert.Equal(HttpStatusCode.BadRequest, api.Send(HttpMethod.Post, "wifiRouter/insert").StatusCode);
            Assert.Equal(HttpStatusCode.BadRequest, api.Send(HttpMethod.Post, "attendance/Insert").StatusCode);
        }

        [Fact]
        public void AttendanceInsertThenListNewestFirst()
        {
            int empId = ApiFixture.Add(new Employee { Name = "Punctual" }).EmpId;

            api.Send(HttpMethod.Post, "attendance/Insert", new { EmpId = empId, MACID = "AA:BB:CC:00:00:01" });
            api.Send(HttpMethod.Post, "attendance/Insert", new { EmpId = empId, MACID = "AA:BB:CC:00:00:02" });

            var entries = ApiFixture.Data(api.Send(HttpMethod.Post, "attendance/list", new { EmpId = empId }))["attendanceList"];
            Assert.Equal(new[] { "AA:BB:CC:00:00:02", "AA:BB:CC:00:00:01" }, entries.Select(a => (string)a["MACID"]));
        }
    }
}
