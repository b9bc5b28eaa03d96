using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Net.Http.Headers;
using System.Text;
using System.Web.Http;
using IxtelinDataModel;
using IxtelinEntities.Entities;
using Newtonsoft.Json.Linq;
using Unity;
using Unity.WebApi;
using Xunit;

namespace RenreLia.Tests
{
    /// <summary>
    /// The service in-process as Global.asax joins it, on a test database made anew, signed in as one employee.
    /// </summary>
    public class ApiFixture
    {
        public readonly HttpClient Client;
        public readonly int EmpId;
        public readonly string Token;

        public ApiFixture()
        {
            using (var context = new IxtelinDbContext())
            {
                context.Database.EnsureDeleted();
                context.Database.EnsureCreated();
            }
            var config = new HttpConfiguration();
            WebApiConfig.Register(config);
            var container = new UnityContainer();
            Bootstrapper.RegisterTypes(container);
            config.DependencyResolver = new UnityDependencyResolver(container);
            Client = new HttpClient(new HttpServer(config)) { BaseAddress = new Uri("http://localhost/") };
            EmpId = Add(new Employee { Name = "Asha Rao", UserName = "asha", Password = BCrypt.Net.BCrypt.HashPassword("secret"), LeaveAllowance = 20 }).EmpId;
            Token = Login("asha", "secret").Headers.GetValues("Token").Single();
        }

        public static T Add<T>(T entity) where T : class
        {
            using (var context = new IxtelinDbContext())
            {
                context.Add(entity);
                context.SaveChanges();
            }
            return entity;
        }

        public HttpResponseMessage Login(string userName, string password)
        {
            var request = new HttpRequestMessage(HttpMethod.Post, "login");
            request.Headers.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(userName + ":" + password)));
            return Client.SendAsync(request).Result;
        }

        /// <summary>
        /// Sends a request with the Token and Empid headers, by default those of the fixture's employee.
        /// </summary>
        public HttpResponseMessage Send(HttpMethod method, string url, object body = null, string token = null, int? empId = null)
        {
            var request = new HttpRequestMessage(method, url);
            if (body != null)
            {
                request.Content = new ObjectContent<object>(body, new JsonMediaTypeFormatter());
            }
            request.Headers.Add("Token", token ?? Token);
            request.Headers.Add("Empid", (empId ?? EmpId).ToString());
            return Client.SendAsync(request).Result;
        }

        public static JToken Data(HttpResponseMessage response)
        {
            return JObject.Parse(response.Content.ReadAsStringAsync().Result)["data"];
        }
    }

    [CollectionDefinition("api")]
    public class ApiCollection : ICollectionFixture<ApiFixture>
    {
    }
}
