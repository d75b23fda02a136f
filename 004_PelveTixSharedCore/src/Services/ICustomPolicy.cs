using System.Collections.Generic;
using Microsoft.AspNetCore.Authorization;


namespace PelveTix.Shared.Core.Services
{
    /// <summary>
    /// An authorization policy a module adds by code, registered under Name with its
    /// requirements.
    /// </summary>
    public interface ICustomPolicy
    {
        string Name { get; }
        IList<IAuthorizationRequirement> AuthorizationRequirements { get; }
    }
}
