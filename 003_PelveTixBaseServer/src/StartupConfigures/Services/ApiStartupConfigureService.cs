/*
 * Registers Swagger generation for the Base module. It defines one OpenAPI document named by the
 * lowercased module name, a basic HTTP Authorization scheme required by every operation, and XML
 * comment sources. The options lambda passed to AddSwaggerGen runs when the Swagger options are
 * built, not during this call. The startup-configure and assembly lists are therefore read at that
 * later point. The sort order is 1.9.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.ApplicationModels;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.OpenApi.Models;
using Swashbuckle.AspNetCore.SwaggerGen;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Shared.Server.Code.Api;
using PelveTix.Shared.Server.StartupConfigures;

namespace PelveTix.Base.Server.StartupConfigures.Services;

public class ApiStartupConfigureService : IStartupConfigureService, IConfigSortable
{
    public string GetModuleName()
    {
        return "Base";
    }

    public string GetName()
    {
        return MethodBase.GetCurrentMethod()!.DeclaringType!.Name;
    }

    public double GetSortOrder()
    {
        return 1.9;
    }

    public void ConfigureService(StartupConfigureServiceParams startupConfigureServiceParams)
    {
        //API.
        var moduleName = this.GetModuleName();
        
        startupConfigureServiceParams.Services.AddSwaggerGen(options =>
        {
            // The document key is "base", so this is the name that appears in the generated
            // swagger/base path segment and in the UI.
            options.SwaggerDoc(moduleName.ToLower(), SwaggerHelper.GetOpenApiModuleInfo(moduleName));

            // Add basic authorization header to swagger UI. 
            options.AddSecurityDefinition("basic", new OpenApiSecurityScheme
            {
                Name = "Authorization",
                Type = SecuritySchemeType.Http,
                Scheme = "basic", // like Bearer
                In = ParameterLocation.Header,
                Description = "Basic Authorization header using the Bearer scheme."
            });

            // The requirement points to the "basic" definition by its Id, so the two strings must
            // match. The empty array is the scope list, which basic auth does not use.
            options.AddSecurityRequirement(new OpenApiSecurityRequirement
            {
                {
                    new OpenApiSecurityScheme
                    {
                        Reference = new OpenApiReference
                        {
                            Type = ReferenceType.SecurityScheme,
                            Id = "basic"
                        }
                    },
                    new string[] { }
                }
            });

            //Add XML comments
            foreach (var startupConfigure in startupConfigureServiceParams.ConfigurationItemsContainer.StartupConfigure)
            {
                startupConfigure.ApplySwaggerGenOptions(options);
            }

            foreach (var serverAssembly in startupConfigureServiceParams.ConfigurationItemsContainer.ServerAssemblies)
            {
                var assemblyName = serverAssembly.GetName().Name;
                var xmlName = $"{assemblyName}.xml";
                // XML docs are expected beside the app binaries, named after the assembly. An
                // assembly without such a file is skipped silently.
                var xmlPath = Path.Combine(AppContext.BaseDirectory, xmlName);

                if (File.Exists(xmlPath))
                {
                    // With includeControllerXmlComments false, controller summaries are not used
                    // as tag descriptions; only member comments are read.
                    options.IncludeXmlComments(xmlPath, includeControllerXmlComments: false);
                }
            }
        });
    }
}
