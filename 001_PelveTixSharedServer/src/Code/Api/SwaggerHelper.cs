/*
 * Builds OpenAPI document info for one module from its name, with fixed contact details.
 */
using System;
using Microsoft.OpenApi.Models;

namespace PelveTix.Shared.Server.Code.Api
{
    public class SwaggerHelper
    {
        public static OpenApiInfo GetOpenApiModuleInfo(string moduleName)
        {
            var result = new OpenApiInfo
            {
                Version = moduleName.ToLower(),
                Title = $"PelveTix5 {moduleName} API",
                Description = $"PelveTix5 {moduleName} ASP.NET Core Web API",
                Contact = new OpenApiContact
                {
                    Name = "PelveTix Contact",
                    Email = "contact@vendor.example",
                    Url = new Uri("https://vendor.example/contact"),
                }
            };

            return result;
        }
    }
}
