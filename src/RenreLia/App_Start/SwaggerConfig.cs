/*
 * Turns on Swagger document generation and the Swagger UI for the Web API configuration, under a
 * single API version "v1", with descriptions taken from the build's XML documentation file.
 */
using System.Web.Http;
using RenreLia;
using Swashbuckle.Application;
using System;
using System.Reflection;

namespace RenreLia
{
    public class SwaggerConfig
    {
        private static string GetXmlCommentsPath()
        {
            // The XML file is looked up under the bin folder of the application's base directory,
            // so it has to be produced there at build time.
            return string.Format(@"{0}bin\RenreLia.XML", AppDomain.CurrentDomain.BaseDirectory);
        }
        public static void Register()
        {
            var thisAssembly = typeof(SwaggerConfig).Assembly;
            GlobalConfiguration.Configuration
               .EnableSwagger(c =>
               {
                   c.SingleApiVersion("v1", "RenreLia").Description("Ixtelin API")
               .TermsOfService("Ixtelin Terms & Conditions Apply")
               .Contact(cc => cc
                   .Name("Ixtelin"));

                   // This is the source of the summary and param text shown in Swagger, such as
                   // the doc comments on HRISController.
                   c.IncludeXmlComments(GetXmlCommentsPath());
               }
               )
               .EnableSwaggerUi(c =>
               {
               }
               );
        }
    }
}
