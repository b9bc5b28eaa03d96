// Stand-in for Swashbuckle.Core, which no registry here serves: the members SwaggerConfig calls.
// GET swagger/docs/{apiVersion} answers a Swagger 2.0 document with the info SwaggerConfig sets and one
// entry per route of the ApiExplorer; GET swagger/ui/index answers a plain HTML page that links it.
// IncludeXmlComments is accepted and ignored: this stand-in reads no XML comments.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;

namespace Swashbuckle.Application
{
    public static class HttpConfigurationExtensions
    {
        public static SwaggerEnabledConfiguration EnableSwagger(this HttpConfiguration httpConfig, Action<SwaggerDocsConfig> configure)
        {
            var docsConfig = new SwaggerDocsConfig();
            configure(docsConfig);
            httpConfig.Routes.MapHttpRoute("swagger_docs", "swagger/docs/{apiVersion}", null, null,
                new SwaggerHandler(request => new HttpResponseMessage { Content = new ObjectContent<object>(docsConfig.Document(httpConfig), new JsonMediaTypeFormatter()) }));
            return new SwaggerEnabledConfiguration(httpConfig);
        }
    }

    public class SwaggerDocsConfig
    {
        private InfoBuilder info;

        public InfoBuilder SingleApiVersion(string version, string title)
        {
            info = new InfoBuilder(version, title);
            return info;
        }

        public void IncludeXmlComments(string xmlCommentsPath)
        {
        }

        internal object Document(HttpConfiguration httpConfig)
        {
            var paths = new SortedDictionary<string, Dictionary<string, object>>();
            foreach (var api in httpConfig.Services.GetApiExplorer().ApiDescriptions)
            {
                string path = "/" + api.RelativePath.Split('?')[0];
                if (!paths.ContainsKey(path))
                {
                    paths[path] = new Dictionary<string, object>();
                }
                // Every parameter not bound from the body is listed as a query parameter, route
                // segments included, and no types or schemas are given. Swashbuckle lists
                // route-template parameters as path parameters and describes their types.
                paths[path][api.HttpMethod.Method.ToLower()] = new
                {
                    tags = new[] { api.ActionDescriptor.ControllerDescriptor.ControllerName },
                    parameters = api.ParameterDescriptions.Select(p => new
                    {
                        name = p.Name,
                        @in = p.Source == System.Web.Http.Description.ApiParameterSource.FromBody ? "body" : "query",
                        required = !p.ParameterDescriptor.IsOptional
                    }),
                    responses = new Dictionary<string, object> { { "200", new { description = "OK" } } }
                };
            }
            // The document holds only swagger, info and paths. Swashbuckle also writes host,
            // basePath, schemes and definitions.
            return new { swagger = "2.0", info = info.Info, paths };
        }
    }

    public class InfoBuilder
    {
        internal readonly Dictionary<string, object> Info = new Dictionary<string, object>();

        public InfoBuilder(string version, string title)
        {
            Info["version"] = version;
            Info["title"] = title;
        }

        public InfoBuilder Description(string description)
        {
            Info["description"] = description;
            return this;
        }

        public InfoBuilder TermsOfService(string termsOfService)
        {
            Info["termsOfService"] = termsOfService;
            return this;
        }

        public InfoBuilder Contact(Action<ContactBuilder> contact)
        {
            var builder = new ContactBuilder();
            contact(builder);
            Info["contact"] = builder.Contact;
            return this;
        }
    }

    public class ContactBuilder
    {
        internal readonly Dictionary<string, string> Contact = new Dictionary<string, string>();

        public ContactBuilder Name(string name)
        {
            Contact["name"] = name;
            return this;
        }
    }

    public class SwaggerUiConfig
    {
    }

    public class SwaggerEnabledConfiguration
    {
        private readonly HttpConfiguration httpConfig;

        public SwaggerEnabledConfiguration(HttpConfiguration httpConfig)
        {
            this.httpConfig = httpConfig;
        }

        public void EnableSwaggerUi(Action<SwaggerUiConfig> configure)
        {
            configure(new SwaggerUiConfig());
            httpConfig.Routes.MapHttpRoute("swagger_ui", "swagger/ui/index", null, null, new SwaggerHandler(request => new HttpResponseMessage
            {
                Content = new StringContent("<!DOCTYPE html><html><head><title>RenreLia API</title></head><body><h1>RenreLia API</h1>"
                    + "<p><a href=\"../docs/v1\">Swagger 2.0 document (v1)</a></p></body></html>", Encoding.UTF8, "text/html")
            }));
        }
    }

    internal class SwaggerHandler : HttpMessageHandler
    {
        private readonly Func<HttpRequestMessage, HttpResponseMessage> answer;

        public SwaggerHandler(Func<HttpRequestMessage, HttpResponseMessage> answer)
        {
            this.answer = answer;
        }

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            return Task.FromResult(answer(request));
        }
    }
}
