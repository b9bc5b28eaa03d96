using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http.Controllers;
using IxtelinDataModel;
using IxtelinEntities.Entities;
using RenreLia.CustomFilters;
using Xunit;

namespace RenreLia.Tests
{
    /// <summary>
    /// Tests in this collection share one ApiFixture and do not run in parallel.
    /// </summary>
    [Collection("api")]
    public class SignInTests
    {
        private readonly ApiFixture api;

        public SignInTests(ApiFixture api)
        {
            this.api = api;
        }

        [Fact]
        public void LoginAnswersTheTokenAndTheEmployee()
        {
            HttpResponseMessage response = api.Login("asha", "secret");

            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.NotEmpty(response.Headers.GetValues("Token").Single());
            // The lifetime is given in minutes; the expiry test relies on this 30.
            Assert.Equal("30", response.Headers.GetValues("TokenExpiry").Single());
            Assert.Equal("Asha Rao", (string)ApiFixture.Data(response)["employeeList"][0]["Name"]);
            // The stored password must never be returned with the employee.
            Assert.Null(ApiFixture.Data(response)["employeeList"][0]["Password"]);
        }

        [Fact]
        public void LoginRefusesAWrongPasswordAndAMissingAuthorization()
        {
            Assert.Equal(HttpStatusCode.Unauthorized, api.Login("asha", "wrong").StatusCode);
            // No body and no Authorization header.
            Assert.Equal(HttpStatusCode.Unauthorized, api.Client.PostAsync("login", null).Result.StatusCode);
        }

        [Fact]
        public void TheTokenCheckPassesAValidTokenAndRefusesMissingHeaders()
        {
            Assert.Equal(HttpStatusCode.OK, api.Send(HttpMethod.Get, "HRIS/hrisDetails?empId=" + api.EmpId).StatusCode);
            // Same request as above, but without the token headers.
            Assert.Equal(HttpStatusCode.Unauthorized, api.Client.GetAsync("HRIS/hrisDetails?empId=" + api.EmpId).Result.StatusCode);
        }

        [Fact]
        public void ATokenExpiresUnlessUsedAndEachUsePushesItsExpiryOn()
        {
            // Use a separate employee, so expiring or deleting its tokens leaves the fixture's own
            // login working for other tests.
            int empId = ApiFixture.Add(new Employee { Name = "Ravi", UserName = "ravi", Password = BCrypt.Net.BCrypt.HashPassword("pw") }).EmpId;
            string token = api.Login("ravi", "pw").Headers.GetValues("Token").Single();
            // A minute ahead is well short of the 30-minute lifetime, so an expiry over 29 minutes
            // out afterwards can only come from the request pushing it on.
            SetExpiry(token, DateTime.Now.AddMinutes(1));

            Assert.Equal(HttpStatusCode.OK, api.Send(HttpMethod.Get, "HRIS/hrisDetails?empId=" + empId, token: token, empId: empId).StatusCode);
            using (var context = new IxtelinDbContext())
            {
                Assert.True(context.Logins.Single(l => l.Token == token).ExpiresOn > DateTime.Now.AddMinutes(29));
            }
            // Setting the expiry in the past must make the same token fail without logging out.
            SetExpiry(token, DateTime.Now.AddMinutes(-1));
            Assert.Equal(HttpStatusCode.Unauthorized, api.Send(HttpMethod.Get, "HRIS/hrisDetails?empId=" + empId, token: token, empId: empId).StatusCode);
        }

        [Fact]
        public void LogoutDeletesTheTokensOfTheEmployee()
        {
            int empId = ApiFixture.Add(new Employee { Name = "Meera", UserName = "meera", Password = BCrypt.Net.BCrypt.HashPassword("pw") }).EmpId;
            string token = api.Login("meera", "pw").Headers.GetValues("Token").Single();

            HttpResponseMessage response = api.Send(HttpMethod.Get, "logout", token: token, empId: empId);

            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Equal(HttpStatusCode.Unauthorized, api.Send(HttpMethod.Get, "HRIS/hrisDetails?empId=" + empId, token: token, empId: empId).StatusCode);
        }

        [Fact]
        public void RequiredHttpsRedirectsPlainHttp()
        {
            var context = new HttpActionContext { ControllerContext = new HttpControllerContext { Request = new HttpRequestMessage(HttpMethod.Get, "http://localhost/HRIS/hrisList") } };

            new RequiredHttpsAttribute().OnAuthorization(context);

            Assert.Equal(HttpStatusCode.Found, context.Response.StatusCode);
            // The redirect keeps the host and path but switches the scheme and uses port 100.
            Assert.Equal("https://localhost:100/HRIS/hrisList", context.Response.Headers.Location.ToString());
        }

        private static void SetExpiry(string token, DateTime expiresOn)
        {
            using (var context = new IxtelinDbContext())
            {
                context.Logins.Single(l => l.Token == token).ExpiresOn = expiresOn;
                context.SaveChanges();
            }
        }
    }
}
