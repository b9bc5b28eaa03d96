using System.Linq;
using System.Net;
using System.Net.Http;
using IxtelinDataModel;
using IxtelinEntities.Entities;
using Newtonsoft.Json.Linq;
using Xunit;

namespace RenreLia.Tests
{
    [Collection("api")]
    public class HRISTests
    {
        private readonly ApiFixture api;

        public HRISTests(ApiFixture api)
        {
            this.api = api;
        }

        private static int[] EmpIds(HttpResponseMessage response)
        {
            return ApiFixture.Data(response)["employeeList"].Select(e => (int)e["EmpId"]).ToArray();
        }

        [Fact]
        public void HrisListAnswersOnePageOfAllEmployeesByEmpId()
        {
            ApiFixture.Add(new Employee { Name = "Page One" });
            ApiFixture.Add(new Employee { Name = "Page Two" });

            int[] first = EmpIds(api.Send(HttpMethod.Post, "HRIS/hrisList", new { PageNumber = 1, PageSize = 2 }));
            int[] second = EmpIds(api.Send(HttpMethod.Post, "HRIS/hrisList", new { PageNumber = 2, PageSize = 1 }));

            Assert.Equal(2, first.Length);
            Assert.True(first[0] < first[1]);
            Assert.Equal(first[1], second.Single());
            Assert.Equal(HttpStatusCode.NotFound, api.Send(HttpMethod.Post, "HRIS/hrisList", new { PageNumber = 1000, PageSize = 10 }).StatusCode);
        }

        [Fact]
        public void HrisDetailsAnswersTheEmployeeOr404()
        {
            Assert.Equal("Asha Rao", (string)ApiFixture.Data(api.Send(HttpMethod.Get, "HRIS/hrisDetails?empId=" + api.EmpId))["employeeList"][0]["Name"]);
            Assert.Equal(HttpStatusCode.NotFound, api.Send(HttpMethod.Get, "HRIS/hrisDetails?empId=99999").StatusCode);
        }

        [Fact]
        public void InsertThenEditProfile()
        {
            int empId = api.Send(HttpMethod.Post, "HRIS/insertEmployee", new { Name = "New Hire", UserName = "hire", Password = "pw", LeaveAllowance = 12 })
                .Content.ReadAsAsync<int>().Result;

            HttpResponseMessage edited = api.Send(HttpMethod.Put, "HRIS/editProfile", new { EmpId = empId, Name = "New Hire II", UserName = "hire", Password = "pw2", DepartmentId = 3 });

            Assert.True(empId > 0);
            Assert.Equal("New Hire II", (string)ApiFixture.Data(edited)["employeeList"][0]["Name"]);
            Assert.Equal(3, (int)ApiFixture.Data(api.Send(HttpMethod.Get, "HRIS/hrisDetails?empId=" + empId))["employeeList"][0]["DepartmentId"]);
            Assert.Equal(HttpStatusCode.OK, api.Login("hire", "pw2").StatusCode);
            using (var context = new IxtelinDbContext())
            {
                Assert.NotEqual("pw2", context.Employees.Find(empId).Password);
            }
            api.Send(HttpMethod.Put, "HRIS/editProfile", new { EmpId = empId, Name = "New Hire III", UserName = "hire" });
            Assert.Equal(HttpStatusCode.OK, api.Login("hire", "pw2").StatusCode);
            Assert.Equal(HttpStatusCode.NotFound, api.Send(HttpMethod.Put, "HRIS/editProfile", new { EmpId = 99999, Name = "Nobody" }).StatusCode);
        }

        [Fact]
        public void FilterMatchesEveryAttributeTheRequestSets()
        {
            int both = ApiFixture.Add(new Employee { Name = "Both", DepartmentId = 901, SkillsId = 902 }).EmpId;
            int departmentOnly = ApiFixture.Add(new Employee { Name = "Department only", DepartmentId = 901, SkillsId = 903 }).EmpId;

            Assert.Equal(new[] { both, departmentOnly }, EmpIds(api.Send(HttpMethod.Post, "HRIS/filter", new { DepartmentId = 901 })));
            Assert.Equal(new[] { both }, EmpIds(api.Send(HttpMethod.Post, "HRIS/filter", new { DepartmentId = 901, SkillsId = 902 })));
        }

        [Fact]
        public void FilterOptionsAnswersTheMasterListOfTheAttribute()
        {
            ApiFixture.Add(new Skill { Name = "C#" });

            JToken options = ApiFixture.Data(api.Send(HttpMethod.Get, "HRIS/filterOptions?filterOptionName=skills"));

            Assert.Contains("C#", options.Select(o => (string)o["Name"]));
            Assert.Equal(HttpStatusCode.NotFound, api.Send(HttpMethod.Get, "HRIS/filterOptions?filterOptionName=shoeSize").StatusCode);
        }

        [Fact]
        public void SearchFindsNamesContainingTheTermIgnoringCase()
        {
            int empId = ApiFixture.Add(new Employee { Name = "Zubin Kapadia" }).EmpId;

            Assert.Equal(new[] { empId }, EmpIds(api.Send(HttpMethod.Get, "HRIS/search?searchTerm=KAPAD")));
            Assert.Equal(HttpStatusCode.NotFound, api.Send(HttpMethod.Get, "HRIS/search?searchTerm=nobody-by-this-name").StatusCode);
        }

        [Fact]
        public void ManagerViewListsTheEmployeesWhoReportToTheManager()
        {
            int manager = ApiFixture.Add(new Employee { Name = "Manager" }).EmpId;
            int report = ApiFixture.Add(new Employee { Name = "Report", ManagerId = manager }).EmpId;

            Assert.Equal(new[] { report }, EmpIds(api.Send(HttpMethod.Post, "HRIS/hrisList/ManagerId", new { EmpId = manager, PageNumber = 1, PageSize = 10 })));
        }

        [Fact]
        public void MasterListsAnswerTheRowsOfTheirOwnTables()
        {
            Assert.Equal(HttpStatusCode.NotFound, api.Send(HttpMethod.Get, "master/experience").StatusCode);
            ApiFixture.Add(new BillingStatus { Name = "Billable" });
            ApiFixture.Add(new Department { Name = "Engineering" });
            ApiFixture.Add(new Designation { Name = "Engineer" });
            ApiFixture.Add(new EmploymentStatus { Name = "Confirmed" });
            ApiFixture.Add(new EmploymentType { Name = "Full time" });
            ApiFixture.Add(new Experience { Name = "0-2 years" });
            ApiFixture.Add(new Skill { Name = "SQL" });
            ApiFixture.Add(new UserRole { Name = "Manager" });

            foreach (var list in new[] { "billingStatus Billable", "department Engineering", "designation Engineer", "employmentStatus Confirmed",
                "employmentType Full time", "experience 0-2 years", "skills SQL", "userRoles Manager" })
            {
                string[] routeAndName = list.Split(new[] { ' ' }, 2);
                Assert.Contains(routeAndName[1], ApiFixture.Data(api.Send(HttpMethod.Get, "master/" + routeAndName[0])).Select(m => (string)m["Name"]));
            }
        }
    }
}
