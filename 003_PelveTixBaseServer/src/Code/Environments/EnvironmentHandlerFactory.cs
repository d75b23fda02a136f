/*
 * Builds the environment handler from the web host environment through a static method, so callers
 * need no factory instance.
 */
using Microsoft.AspNetCore.Hosting;
using PelveTix.Shared.Core.Configuration;

namespace PelveTix.Base.Server.Code.Environments;

public class EnvironmentHandlerFactory
{
    public static IEnvironmentHandler Create(IWebHostEnvironment hostingEnvironment)
    {
        return new EnvironmentHandler(hostingEnvironment);
    }
}
